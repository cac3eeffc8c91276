namespace DataAccess.Dongle
{
    /// <summary>
    /// This class holds all information about the hasp HL dongle.
    /// </summary>
    public class HaspDongleInformation
    {
        /// <summary>
        /// Gets or sets the module id.
        /// </summary>
        /// <value>
        /// The module id.
        /// </value>
        public short ModuleId { get; set; }

        /// <summary>
        /// Gets or sets the ref key.
        /// </summary>
        /// <value>
        /// The ref key.
        /// </value>
        /// <remarks>Usually a key is made up of many bytes</remarks>
        public byte[] RefKey { get; set; }

        /// <summary>
        /// Gets or sets the ver key.
        /// </summary>
        /// <value>
        /// The ver key.
        /// </value>
        /// <remarks>Usually a key is made up of many bytes</remarks>
        public byte[] VerKey { get; set; }

        /// <summary>
        /// Gets or sets the hash value of Hasp.dll
        /// </summary>
        /// <value>
        /// The hash value.
        /// </value>
        public byte[] DllHash { get; set; }

        /// <summary>
        /// Gets or sets the hash value of Hasp64.dll
        /// </summary>
        /// <value>
        /// The hash value.
        /// </value>
        public byte[] DllHash64 { get; set; }
    }
}
