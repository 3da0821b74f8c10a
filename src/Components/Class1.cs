using System;

namespace Last_Move.Components
{
    // Use events anda a reference call back each time the animation comletes
    public delegate void AnimationCompleted(object sender, EventArgs e);
}
