namespace Last_Move.Components
{
    /// <summary>
    /// Per-frame easing over a number of steps. Each GetEasing call gives the fraction of the
    /// remaining gap to close this frame, so a value moved by it eases out and lands exactly on its
    /// target at the last step, where the fraction is 1; later calls keep giving 1.
    /// </summary>
    class Easing
    {
        private readonly int steps;

        private int step;

        public Easing(int steps)
        {
            this.steps = steps;
        }

        public float GetEasing()
        {
            if (this.step >= this.steps - 1)
            {
                this.step = this.steps;
                return 1f;
            }

            // Quadratic ease-out: after k of n steps, 1 - (1 - k/n)^2 of the way is covered, so step
            // k closes 1 - ((n - k - 1) / (n - k))^2 of what remains.
            float kept = (float)(this.steps - this.step - 1) / (this.steps - this.step);
            this.step++;
            return 1 - (kept * kept);
        }
    }
}
