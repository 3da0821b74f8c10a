/*
 * Pairs a level's start and end markers under one shared id, with each constructor filling the id
 * and at most one of the two markers. The other marker stays unset until it is assigned through
 * its property.
 */
using WaveEngine.Framework.Services;

namespace Last_Move.LevelItems
{
    public class Gem
    {
        private int id;
        private GemStart start;
        private GemEnd end;

        public int Id
        {
            get
            {
                return this.id;
            }

            set
            {
                this.id = value;
            }
        }

        public GemStart Start
        {
            get
            {
                return this.start;
            }
            set
            {
                this.start = value;
            }
        }

        public GemEnd End
        {
            get
            {
                return this.end;
            }
            set
            {
                this.end = value;
            }
        }

        /// <summary>
        /// Leaves both markers unset, so Start and End must be assigned before use.
        /// </summary>
        public Gem(int id)
        {
            this.id = id;
        }

        public Gem(GemStart start)
        {
            // The id is copied once, so a later Id change does not alter the marker's own id.
            this.id = start.Id;
            this.start = start;
        }

        public Gem(GemEnd end)
        {
            this.id = end.Id;
            this.end = end;
        }
    }
}
