namespace DataAccess.Dongle
{
    /// <summary>
    /// Dongle singleton.
    /// </summary>
    public class DongleWrapper
    {
        //construtor is private so only way to obtain a Dongle is throug the singleton.
        private DongleWrapper()
        {
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is application in dongle mode.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is application in dongle mode; otherwise, <c>false</c>.
        /// </value>
        public static bool IsApplicationInDongleMode {
            get;
            set;
        }

        /// <summary>
        /// Gets an instance of the Dongle singleton.
        /// </summary>
        /// <value>
        /// The instance.
        /// </value>
        public static Dongle Instance
        {
            get
            {
                Dongle _instance = DongleWrapper._dongle; //get the current instance of the dongle.

                if (_instance == null) //singleton wasn't created yet
                {
                    _instance = new Dongle();                      
                    _instance.IsApplicationInDongleMode = DongleWrapper.IsApplicationInDongleMode;
                    DongleWrapper._dongle = _instance;                  
                }

                return _instance;
            }
        }
        
        private static Dongle _dongle;
    }
}
