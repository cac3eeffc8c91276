/*
 * Carries the data of one flash or end-of-line job. It holds identifiers and software details as
 * strings, an IDCode, lists of EOL and flash file contents with their paths, the CPU type, the
 * flash address range, the SAM and MAB switches, and an optional Session. Both constructors create
 * empty file lists, so EOLData and FlashData are not null unless a caller assigns null. Equality
 * compares the values of the descriptive fields only, and the == and != operators follow that
 * equality.
 */
using System;
using System.Collections.Generic;
using Business.Entities.Datenbank;

namespace Business.Entities
{
    [Serializable]
    public class WucObject
    {
        #region Constructor
        public WucObject()
        {
            _eolData = new List<FileContentTransferObject>();
            _flashData = new List<FileContentTransferObject>();
        }

        /// <summary>
        /// Same as the default constructor, but also keeps the given session; the session plays no
        /// part in equality.
        /// </summary>
        public WucObject(Session session)
        {
            _session = session;
            _eolData = new List<FileContentTransferObject>();
            _flashData = new List<FileContentTransferObject>();
        }
        #endregion Constructor

        #region Members
        private Session _session;
        /// <summary>
        /// String fields start empty rather than null, so a new object compares and displays
        /// without null values.
        /// </summary>
        private string _sDeviceID = string.Empty;
        private string _sRecordID = string.Empty;
        private string _sSoftwareID = string.Empty;
        private string _sSoftwareVersion = string.Empty;
        private string _sSoftwareReleaseDate = string.Empty;
        private string _sSoftwareLabel = string.Empty;
        /// <summary>
        /// Starts with all seven parts set to "00".
        /// </summary>
        private IDCode _oIDCode = new IDCode();
        private IList<FileContentTransferObject> _eolData;
        private IList<FileContentTransferObject> _flashData;
        private string _sEOLPath = string.Empty;
        private string _sFlashPath = string.Empty;
        private CPUCodes _eCPU;
        /// <summary>
        /// Start and end of the flash address range. Both are zero until set, and nothing checks
        /// that the start lies below the end.
        /// </summary>
        private int _bFlashAddressStart;
        private int _bFlashAddressEnd;
        private bool _bUseSAM;
        private bool _bUseMABMode;
        /// <summary>
        /// Public fields outside every property and outside equality.
        /// </summary>
        public UInt32 DummyA;
        public UInt32 DummyB;
        #endregion Members

        #region Properties
        public Session Session
        {
          get { return _session; }
            set { _session = value; }
        }

        public string DeviceID
        {
          get { return _sDeviceID; }
            set { _sDeviceID = value; }
        }

        public string RecordID
        {
          get { return _sRecordID; }
          set { _sRecordID = value; }
        }

        public string SoftwareID
        {
            get { return _sSoftwareID; }
            set { _sSoftwareID = value; }
        }

        public string SoftwareVersion
        {
            get { return _sSoftwareVersion; }
            set { _sSoftwareVersion = value; }
        }

        public string SoftwareReleaseDate
        {
            get { return _sSoftwareReleaseDate; }
            set { _sSoftwareReleaseDate = value; }
        }

        public string SoftwareLabel
        {
            get { return _sSoftwareLabel; }
            set { _sSoftwareLabel = value; }
        }

        public IDCode IDCode
        {
            get { return _oIDCode; }
            set { _oIDCode = value; }
        }

        public IList<FileContentTransferObject> EOLData
        {
            get { return _eolData; }
            set { _eolData = value; }
        }

        public IList<FileContentTransferObject> FlashData
        {
            get { return _flashData; }
            set { _flashData = value; }
        }

        public string EOLPath
        {
            get { return _sEOLPath; }
            set { _sEOLPath = value; }
        }

        public string FlashPath
        {
            get { return _sFlashPath; }
            set { _sFlashPath = value; }
        }

        public CPUCodes CPU
        {
            get { return _eCPU; }
            set { _eCPU = value; }
        }

        public int FlashStartAddress
        {
            get { return _bFlashAddressStart; }
            set { _bFlashAddressStart = value; }
        }

        public int FlashEndAddress
        {
            get { return _bFlashAddressEnd; }
            set { _bFlashAddressEnd = value; }
        }

        public bool UseSAM
        {
            get { return _bUseSAM; }
            set { _bUseSAM = value; }
        }

        public bool UseMABMode
        {
            get { return _bUseMABMode; }
            set { _bUseMABMode = value; }
        }
        #endregion Properties

        #region Operator overloads & equality members
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            var objWucObject = obj as WucObject;

            if (objWucObject == null)
            {
                return false;
            }

            // Compares thirteen fields with ==, which compares strings by content. Session,
            // IDCode, EOLData, FlashData, DummyA and DummyB are not compared, so two objects with
            // different file lists but identical metadata are equal.
            if(this.DeviceID == objWucObject.DeviceID &&
                this.RecordID == objWucObject.RecordID &&
                this.SoftwareID == objWucObject.SoftwareID &&
                this.SoftwareLabel == objWucObject.SoftwareLabel &&
                this.SoftwareVersion == objWucObject.SoftwareVersion &&
                this.SoftwareReleaseDate == objWucObject.SoftwareReleaseDate &&
                this.EOLPath == objWucObject.EOLPath &&
                this.FlashPath == objWucObject.FlashPath &&
                this.UseMABMode == objWucObject.UseMABMode &&
                this.UseSAM == objWucObject.UseSAM &&
                this.CPU == objWucObject.CPU &&
                this.FlashStartAddress == objWucObject.FlashStartAddress &&
                this.FlashEndAddress == objWucObject.FlashEndAddress)
                return true;

            return false;
        }

        public static bool operator ==(WucObject a, WucObject b)
        {
            // The casts to object give reference equality instead of calling this operator again,
            // which would recurse without end. The same instance, or two nulls, are equal.
            if ((object)a == (object)b)
                return true;

            // Exactly one null gives false here, so Equals is never called on a null instance.
            if ((object)a == null || (object)b == null)
                return false;

            return a.Equals((object)b);
        }

        public static bool operator !=(WucObject a, WucObject b)
        {
            // Defined through ==, so the two operators always agree.
            return !(a == b);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 17;
                hash = hash * 23 + (DeviceID == null ? 0 : DeviceID.GetHashCode());
                hash = hash * 23 + (RecordID == null ? 0 : RecordID.GetHashCode());
                hash = hash * 23 + (SoftwareID == null ? 0 : SoftwareID.GetHashCode());
                hash = hash * 23 + (SoftwareLabel == null ? 0 : SoftwareLabel.GetHashCode());
                hash = hash * 23 + (SoftwareVersion == null ? 0 : SoftwareVersion.GetHashCode());
                hash = hash * 23 + (SoftwareReleaseDate == null ? 0 : SoftwareReleaseDate.GetHashCode());
                hash = hash * 23 + (EOLPath == null ? 0 : EOLPath.GetHashCode());
                hash = hash * 23 + (FlashPath == null ? 0 : FlashPath.GetHashCode());
                hash = hash * 23 + UseMABMode.GetHashCode();
                hash = hash * 23 + UseSAM.GetHashCode();
                hash = hash * 23 + CPU.GetHashCode();
                hash = hash * 23 + FlashStartAddress;
                hash = hash * 23 + FlashEndAddress;
                return hash;
            }
        }
        #endregion Operator overloads & equality members
    }
}
