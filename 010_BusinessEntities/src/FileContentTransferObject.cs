/*
 * Serializable record for one piece of file content: its format and record type, an optional
 * address, data bytes, checksum, validity flags, extra text and sequence number, plus an attached
 * session. The full constructor fills every field except the session and the changed flag. The
 * parameterless constructor leaves all fields at their defaults, so the address is null and
 * IsValid is false. IsValid depends only on whether an address is present, separately from
 * IsDataValid.
 */
using System;
using System.Xml.Serialization;
using Business.Entities.Datenbank;
using Business.Entities.FileIO;

namespace Business.Entities
{
    [Serializable]
    public class FileContentTransferObject
    {
        /// <summary>
        /// Neither constructor sets this; it is assigned only through the Session property.
        /// </summary>
        private Session _session;
        private int _iSequenzNumber;
        #region Contructors

        /// <summary>
        /// Starts false; neither constructor sets it.
        /// </summary>
        private bool _bIsDataChanged;

        public FileContentTransferObject()
        {
        }

        /// <summary>
        /// Session and IsDataChanged are left untouched here, and a null address makes IsValid
        /// false.
        /// </summary>
        public FileContentTransferObject(FileFormat fileContentType, FileRecordType fileRecordType, uint? address, byte[] data,
                                         byte checksum, bool isDataValid, string additionalInformation, int sequenzNumber)
        {
            _eFileContentType = fileContentType;

            _eFileRecordType = fileRecordType;

            _uiAddress = address;

            _bData = data;

            _bChecksum = checksum;

            _bIsDataValid = isDataValid;

            _sAdditionaInformation = additionalInformation;

            _iSequenzNumber = sequenzNumber;
        }

        #endregion

        #region Properties

        public Session Session
        {
            get { return _session; }
            set { _session = value; } 
        }

        public FileFormat FileContentType
        {
            get { return _eFileContentType; }
            set { _eFileContentType = value; }
        }

        public FileRecordType FileRecordType
        {
            get { return _eFileRecordType; }
            set { _eFileRecordType = value; }
        }

        /// <summary>
        /// True whenever an address exists, even Address 0; IsDataValid and Data play no part.
        /// </summary>
        public bool IsValid
        {
            get { return this.Address != null; }
        }

        public uint? Address
        {
            get { return _uiAddress; }
            set { _uiAddress = value; }
        }

        public byte[] Data
        {
            get { return _bData; }
            set { _bData = value; }
        }

        public byte Checksum
        {
            get { return _bChecksum; }
            set { _bChecksum = value; }
        }

        public bool IsDataValid
        {
            get { return _bIsDataValid; }
            set { _bIsDataValid = value; }
        }

        public string AdditionalInformation
        {
            // A null value is replaced by an empty string and stored, so this getter never returns
            // null, even after null is set.
            get { return _sAdditionaInformation ?? (_sAdditionaInformation = string.Empty); }
            set { _sAdditionaInformation = value; }
        }

        public int SequenzNumber
        {
            get { return _iSequenzNumber; }
            set { _iSequenzNumber = value; }
        }

        public bool IsDataChanged
        {
            get { return _bIsDataChanged; }
            set { _bIsDataChanged = value; }
        }

        #endregion

      #region Fields

        private FileFormat _eFileContentType;
        private FileRecordType _eFileRecordType;

        private bool _bIsDataValid;
        private string _sAdditionaInformation;

        #endregion

        #region Member variables

        /// <summary>
        /// Nullable so that a record without an address can be told apart from address zero, which
        /// IsValid relies on.
        /// </summary>
        private uint? _uiAddress;
        /// <summary>
        /// Holds the array reference as passed; neither the constructor nor the setter copies it.
        /// </summary>
        private byte[] _bData;
        private byte _bChecksum;

        #endregion
    }
}
