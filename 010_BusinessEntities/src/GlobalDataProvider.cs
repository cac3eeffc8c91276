namespace Business.Entities
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;

    /// <summary>
    /// Punlich members for handling with MS Dongle within the WTT application.
    /// </summary>
    public class GlobalDataProvider
    {
        /// <summary>
        /// The maximum queued messages, if message counter is going up, the messages will automatically
        /// dequeued to avoid memory problems.
        /// </summary>
        private const short _maxLogging = 10000;

        /// <summary>
        /// The instance of the GlobalDataProvider
        /// </summary>
        private static GlobalDataProvider _instance;

        /// <summary>
        /// Flag indicating that the application runs in dongle mode.
        /// </summary>
        private bool _bIsApplicationInDongleMode;

        /// <summary>
        /// Flag indicating that this application runs in monitor mode or testing mode.
        /// </summary>
        private bool applicationMonitorMode;

        /// <summary>
        /// contains the RS-232 port for communication with the device. Could be set as shortcut or command line argument.
        /// </summary>
        private string _commandLineDevicePort;

        /// <summary>
        /// Represents the selected device for communication with Application. Will be set in SearchDeviceButtonItem.Click method.
        /// </summary>
        private Device _selectedDevice;

        /// <summary>
        /// Lock object for logfile thread safe access
        /// </summary>
        private object _lock;

        /// <summary>
        /// contains the Wtt2ApplicationPath value
        /// </summary>
        private string _wtt2ApplicationPath;

        /// <summary>
        /// contains the Wtt3LogfilePath value
        /// </summary>
        private string _wtt3LogfilePath;

        /// <summary>
        /// contains the Wtt3LogfileName value
        /// </summary>
        private string _wtt3LogfileName;

        /// <summary>
        /// contains whether or not the product logging should be ignored
        /// </summary>
        private bool _ignoreLogging;

        /// <summary>
        /// Gets or sets a flag indicating that this application runs in monitor mode or testing mode.
        /// </summary>
        public bool ApplicationMonitorMode
        {
            get
            {
                return this.applicationMonitorMode;
            }

            set
            {
                this.applicationMonitorMode = value;
            }
        }

        /// <summary>
        /// Gets or sets WTT2 application path
        /// </summary>
        public string Wtt2ApplicationPath
        {
            get
            {
                return this._wtt2ApplicationPath;
            }

            set
            {
                this._wtt2ApplicationPath = value;
            }
        }

        /// <summary>
        /// Gets or sets WTT3 Logfile Path
        /// </summary>
        public string Wtt3LogfilePath
        {
            get
            {
                return this._wtt3LogfilePath;
            }

            set
            {
                this._wtt3LogfilePath = value;
            }
        }

        /// <summary>
        /// Gets or sets WTT3 Logfile Name
        /// </summary>
        public string Wtt3LogfileName
        {
            get
            {
                return this._wtt3LogfileName;
            }

            set
            {
                this._wtt3LogfileName = value;
            }
        }

        /// <summary>
        /// Gets or sets whether or not the product logging should be ignored
        /// </summary>
        public bool IgnoreLogging
        {
            get
            {
                return this._ignoreLogging;
            }

            set
            {
                this._ignoreLogging = value;
            }
        }

        /// <summary>
        /// Gets the assembly title for working directory
        /// </summary>
        private string AssemblyTitle
        {
            get
            {
                Attribute[] attributes;

                if (Assembly.GetEntryAssembly() != null)
                {
                    attributes = Attribute.GetCustomAttributes(Assembly.GetEntryAssembly(), typeof(AssemblyTitleAttribute), false);

                    // Get the target assembly information
                    if (attributes.Length > 0)
                    {
                        // Get the first AssemblyTitle specification
                        var ata = (AssemblyTitleAttribute)attributes[0];
                        if (ata.Title != String.Empty)
                        {
                            return ata.Title;
                        }
                    }
                }

                // Use the name of the executable file
                return Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().CodeBase);
            }
        }

        /// <summary>
        /// send log message to list box or message queue if count exceeding 10000
        /// </summary>
        /// <param name="message"></param>
        public void AddLogMessage(string message)
        {
            //// if count of messages greater than max, then dequeue to current
            if (this.msgList.Count > _maxLogging)
            {
                string msgPoped;
                this.msgList.TryDequeue(out msgPoped);
            } 

            // add message to the queue
            this.msgList.Enqueue(message);
        }

        /// <summary>
        /// Writes the given log message to the write queue
        /// </summary>
        /// <param name="message">log message</param>
        public void WriteLogMessage(string message)
        {
            if (this._ignoreLogging)
            {
                return;
            }

            lock (this._lock)
            {
                // write it to the logfileWriteQueue
                Logfile.Write(this._wtt3LogfilePath, message + Environment.NewLine);
            }
        }

        /// <summary>
        /// concurrent queue for collect all messages that's not already been sent to a log file
        /// </summary>
        private ConcurrentQueue<string> msgList = new ConcurrentQueue<string>();

        /// <summary>
        /// Initializes a new instance of the <see cref="GlobalDataProvider"/> class.
        /// </summary>
        private GlobalDataProvider()
        {
            // Set current user application data path
            this.UserApplicationDataPath = this.ClassGetUserApplicationDataPath(this.AssemblyTitle);

            // Set preset application path
            FileInfo applicationPath = new FileInfo(Assembly.GetEntryAssembly() != null ? Assembly.GetEntryAssembly().Location : Assembly.GetExecutingAssembly().Location);
            this.ApplicationPath = applicationPath.DirectoryName;
            this.MyDocuments = Environment.GetFolderPath(Environment.SpecialFolder.Personal, Environment.SpecialFolderOption.None);

            // Set lock object for synchronized access to logfile method
            this._lock = new object();

            // Set default path of the WTT2 application
            this._wtt2ApplicationPath = "WTT2\\WTT.exe";
            
            // Set default filename of WTT logfile
            this._wtt3LogfileName = "WTT3.log";

            // Set default path of WTT logfiele to user application data
            this._wtt3LogfilePath = Path.Combine(this.UserApplicationDataPath, this._wtt3LogfileName);

            // ignore logging per default
            this._ignoreLogging = true;

            // Query the current command line parameters and analyse it
            foreach (string arg in Environment.GetCommandLineArgs())
            {
                string currentArg = arg.Trim().ToLower();

                /* If argument equals to 'd' the secret word thermotest has been used on shortcut.
                 * That means the application to run in dongle mode.
                 */
                if (currentArg == "d")
                {
                    this._bIsApplicationInDongleMode = true;
                    continue;
                }

                // If argument looks like a comx port like 'com1' we use it for communication
                Regex portFormat = new Regex("^com[0-9]{0,}$");
                if (portFormat.IsMatch(currentArg))
                {
                    this._commandLineDevicePort = currentArg.ToUpper();
                }
            }
        }

        public String GetVersionInfo(Boolean addReleaseDate)
        {
            System.Version VersionAssamly = System.Reflection.Assembly.GetEntryAssembly().GetName().Version;

            String returnVersion = string.Format("{0} {1}.{2}", "WTT",
                                                 VersionAssamly.Major, VersionAssamly.Minor);

            if (addReleaseDate == true)
            {
                returnVersion = String.Format("{0} ({1})", returnVersion, GetBuildDate().ToShortDateString());
            }

            return returnVersion;
        }

        public DateTime GetBuildDate()
        {
            System.Version VersionAssamly = System.Reflection.Assembly.GetEntryAssembly().GetName().Version;

            DateTime shortDate = new DateTime(2000, 1, 1);
            shortDate = shortDate.Add(new TimeSpan(TimeSpan.TicksPerDay * VersionAssamly.Build + // days since 1 January 2000
                                                         TimeSpan.TicksPerSecond * 2 * VersionAssamly.Revision)); // seconds since midnight, halved

            return shortDate;
        }

        #region properties

        /// <summary>
        /// Gets a flag indicating that this application runs in dongle mode.
        /// </summary>
        public bool IsApplicationInDongleMode
        {
            get { return this._bIsApplicationInDongleMode; }
        }

        public string GetCommandLineDevicePort
        {
            get { return this._commandLineDevicePort; }
        }

        public Device SelectedDevice
        {
            get { return this._selectedDevice; }

            set { this._selectedDevice = value; }
        }

        public string InstallerLanguage
        {
            get
            {
                string language = "en-US";
                
                string languageFile = Path.Combine(this.ApplicationPath, "lang");

                if (File.Exists(languageFile))
                {
                    language = File.ReadAllText(languageFile);
                }

                return language;
            }
        }

        /// <summary>
        /// Gets Singleton GlobalDataProvider instance
        /// </summary>
        public static GlobalDataProvider Instance
        {
            get
            {
                return _instance ?? (_instance = new GlobalDataProvider());
            }

            set
            {
                _instance = value;
            }
        }

        /// <summary>
        /// Gets the user specific application data path
        /// </summary>
        /// <returns>The user specific application data path</returns>
        public string UserApplicationDataPath { get; private set; }

        /// <summary>
        /// Gets the application path
        /// </summary>
        public string ApplicationPath { get; private set; }
        #endregion

        public bool IsApplicationInPlayerMode { get; set; }

        public bool IsMeasurementLoggingRunning { get; set; }

        /// <summary>
        /// Gets the user specific application data path
        /// </summary>
        /// <param name="applicationName">The name of the application</param>
        /// <returns>The user specific application data path</returns>
        private string ClassGetUserApplicationDataPath(string applicationName)
        {
            string localAppDataFolder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            string wttAppDataFolder = Path.Combine(localAppDataFolder, "Melsatia", applicationName);

            if (!Directory.Exists(wttAppDataFolder))
            {
                Directory.CreateDirectory(wttAppDataFolder);
            }

            return wttAppDataFolder;
        }
        
        /// <summary>
        /// Obtains the log date especially for player mode
        /// </summary>
        /// <returns>List of string with log data</returns>
        public List<string> GetLoggingData()
        {
            return msgList.ToList();
        }

        public Dictionary<string, string> GetAllAvailibleLanguages()
        {
            string[] dirs = Directory.GetDirectories(this.ApplicationPath);

            var retVal = new Dictionary<string, string>();

            var replacer = new Regex(@"[\(,].*$");
            // Add the default language
            retVal.Add("en-US", "English");

            foreach (var dir in dirs)
            {
                try
                {
                    // just check if there is a valid culture info
                    var ci = CultureInfo.GetCultureInfo(new DirectoryInfo(dir).Name);
                    retVal.Add(ci.Name, replacer.Replace(ci.NativeName, "").Trim());
                }
                catch (Exception)
                {
                }
            }

            return retVal;
        }

        public UserSettings UserSettings { get; set; }

        public string MyDocuments { get; private set; }

        public void AddLogMessage(object ownerClass, LoggingCategory category, string message)
        {
            if (ownerClass == null)
            {
                throw new ArgumentNullException("ownerClass");
            }

            if (message == null)
            {
                throw new ArgumentNullException("message");
            }

            this.AddLogMessage(string.Format("{0}: Class({1}): {2}", category, ownerClass.GetType().Name, message));
        }

        public string GetDescription(System.Enum en)
        {
            var memInfo = en.GetType().GetMember(en.ToString());
            if (memInfo != null && memInfo.Length > 0)
            {
                var attributes = memInfo[0].GetCustomAttributes(typeof(Description), false);
                if (attributes != null && attributes.Length > 0)
                {
                    return ((Description)attributes[0]).Text;
                }
            }

            return en.ToString();
        }

        public class Description : System.Attribute
        {
            public string Text;
            public Description(string text)
            {
                Text = text;
            }
        }

        public void OpenHelpFile(Control ctrl, string path, int? helpId)
        {
            try
            {
                // Change cursor to hour glass
                ctrl.Cursor = Cursors.WaitCursor;

                string culture = System.Globalization.CultureInfo.CurrentCulture.ToString();
                if (string.IsNullOrEmpty(culture))
                {
                    culture = "en-US";
                }

                path = System.IO.Path.GetDirectoryName(path);

                path = path + "\\" + culture + "\\help_" + culture.Substring(0, 2).ToUpper() + ".chm";

                GlobalDataProvider.Instance.WriteLogMessage("MelsatiaThermoTestMainForm.ButtonItemOpenHelpClick :: Selected helpfile: '" + path + "'");
                
                if (helpId.HasValue)
                {
                    Help.ShowHelp(ctrl, "file://" + path, HelpNavigator.TopicId, helpId.ToString());
                } 
                else 
                {
                    Help.ShowHelp(ctrl, "file://" + path);
                }
                
                // No Russion OS Bug Fix for Language Settings
                Application.VisualStyleState = System.Windows.Forms.VisualStyles.VisualStyleState.ClientAndNonClientAreasEnabled;
            }
            finally
            {
                // Change cursor back to arrow
                ctrl.Cursor = Cursors.Default;
            }
        }
    }
}
