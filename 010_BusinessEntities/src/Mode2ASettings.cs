/*
 * Holds the three Mode2A settings, mode, duration and temperature, as plain integers with no range
 * checks.
 */
using System;

namespace Business.Entities
{
    [Serializable]
    public class Mode2ASettings
    {
        private int _mode;
        private int _duration;
        private int _tempertaure;

        /// <summary>
        /// The defaults are mode 0, duration 5 and temperature 25; no units are defined for them.
        /// </summary>
        public Mode2ASettings()
        {
            _mode = 0;
            _duration = 5;
            _tempertaure = 25;
        }

        public int Mode
        {
            get
            {
                return _mode;
            }
            set
            {
                _mode = value;
            }
        }

        public int Duration
        {
            get
            {
                return _duration;
            }
            set
            {
                _duration = value;
            }
        }

        public int Temperature
        {
            get
            {
                return _tempertaure;
            }
            set
            {
                _tempertaure = value;
            }
        }
    }
}
