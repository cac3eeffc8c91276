using System;

namespace DataAccess.Dongle
{
    /// <summary>
    /// This class holds all information about the matrix usb/parallel port dongle
    /// </summary>
    public class MatrixDongleInformation
    {
        /// <summary>
        /// Gets the dongle key name.
        /// </summary>
        /// <value>
        /// The name of the dongle key.
        /// </value>
        public string DongleKeyName { get; private set; }

        /// <summary>
        /// Gets the dongle key value.
        /// </summary>
        /// <value>
        /// The dongle key value.
        /// </value>
        public Int16[] DongleKeyValue { get; private set; }

        /// <summary>
        /// Gets the name of the usercode.
        /// </summary>
        /// <value>
        /// The name of the usercode.
        /// </value>
        public string UsercodeName { get; private set; }

        /// <summary>
        /// Gets the usercode value.
        /// </summary>
        /// <value>
        /// The usercode value.
        /// </value>
        public Int32 UsercodeValue { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="MatrixDongleInformation"/> class.
        /// </summary>
        /// <param name="UsercodeName">Name of the usercode.</param>
        /// <param name="UsercodeValue">The usercode value.</param>
        /// <param name="DongleKeyName">Name of the dongle key.</param>
        /// <param name="DongleKeyValue">The dongle key value.</param>
        public MatrixDongleInformation(string UsercodeName, Int32 UsercodeValue, string DongleKeyName, Int16[] DongleKeyValue)
        {
            this.DongleKeyName = DongleKeyName;
            this.DongleKeyValue = DongleKeyValue;
            this.UsercodeName = UsercodeName;
            this.UsercodeValue = UsercodeValue;
        }
    }
}
