/*
 * Keeps the simulator's window and view options: the project file and path, the window location,
 * size and maximized state, and switches that hide info or error entries or show columns, names,
 * only changed entries and the ODX test. Setting Location, Size or Maximized also raises the
 * matching Stored flag. A reader can then tell an assigned value from the default Point and Size
 * of a window that was never saved. All state lives in private fields, which binary serialization
 * reads and writes directly.
 */
using System;
using System.Drawing;

namespace Business.Entities
{
	[Serializable]
    public class SimulatorUserSettings
    {
        private string _projectFile;
        private string _projectPath;
        private bool _locationStored;
        private bool _sizeStored;
        private bool _windowStateStored;
        private Point _location;
        private Size _size;
        private bool _maximized;
        private bool _ignoreInfoEntries;
        private bool _ignoreErrorEntries;
        /// <summary>
        /// Columns and names are shown by default in a new instance.
        /// </summary>
        private bool _showColumns = true;
        private bool _showNames = true;
        private bool _showOnlyChangedEntries;
        /// <summary>
        /// OptionalField lets older serialized data without this field deserialize without error.
        /// In that case the field stays false, because field initializers do not run during binary
        /// deserialization.
        /// </summary>
        [System.Runtime.Serialization.OptionalField]
        private bool _showODXTest = true;

        public bool ShowColumns
        {
            get
            {
                return this._showColumns;
            }
            set
            {
                this._showColumns = value;
            }
        }
        public bool ShowNames
        {
            get
            {
                return this._showNames;
            }
            set
            {
                this._showNames = value;
            }
        }
        public bool ShowODXTest
        {
            get
            {
                return this._showODXTest;
            }
            set
            {
                this._showODXTest = value;
            }
        }
        
        
        public string ProjectFile
        {
            get
            {
                return _projectFile;
            }
            set
            {
                _projectFile = value;
            }
        }
        public string ProjectPath
        {
            get
            {
                return _projectPath;
            }
            set
            {
                _projectPath = value;
            }
        }

        public bool LocationStored
        {
            get
            {
                return _locationStored;
            }
            // Setting the flag directly leaves the stored location untouched, so clearing the flag
            // keeps the last location in the field.
            set
            {
                _locationStored = value;
            }
        }

        public bool SizeStored
        {
            get
            {
                return _sizeStored;
            }
            set
            {
                _sizeStored = value;
            }
        }

        public bool WindowStateStored
        {
            get
            {
                return _windowStateStored;
            }
            set
            {
                _windowStateStored = value;
            }
        }

        public Point Location
        {
            get
            {
                return _location;
            }
            set
            {
                _location = value;
                // Any assignment, Point.Empty included, counts as stored.
                _locationStored = true;
            }
        }

        public Size Size
        {
            get
            {
                return _size;
            }
            set
            {
                _size = value;
                // As with Location, any assigned size, even an empty one, raises the flag.
                _sizeStored = true;
            }
        }

        public bool Maximized
        {
            get
            {
                return _maximized;
            }
            set
            {
                _maximized = value;
                // Assigning false also counts as a stored window state. A saved non-maximized
                // window can then be told apart from having no saved state.
                _windowStateStored = true;
            }
        }

        public bool IgnoreInfoEntries
        {
            get
            {
                return _ignoreInfoEntries;
            }
            set
            {
                _ignoreInfoEntries = value;
            }
        }

        public bool IgnoreErrorEntries
        {
            get
            {
                return _ignoreErrorEntries;
            }
            set
            {
                _ignoreErrorEntries = value;
            }
        }

        public bool ShowOnlyChangedEntries
        {
            get
            {
                return _showOnlyChangedEntries;
            }
            set
            {
                _showOnlyChangedEntries = value;
            }
        }

        public SimulatorUserSettings()
        {
            // Only the project file gets an empty string; the project path stays null until set.
            _projectFile = String.Empty;
        }
    }
}
