using System;
using System.Collections.Generic;
using System.Linq;
using Business.Entities.Datenbank;

namespace Business.Entities
{
    [Serializable]
    public class WUCObject
    {
        private Session _session;
        public WUCObject()
        {

        }

        public WUCObject(Session session)
        {
            _session = session;
        }
   
        public Session Session
        {
            get
            {
                return _session;
            }
            set
            {
                _session = value;
            }
        }       
        private string _sDeviceID = string.Empty;
        
        private string _sRecordID = string.Empty;
        
        private string _sSoftwareID = string.Empty;
          
        private string _sSoftwareVersion = string.Empty;
        
        private string _sSoftwareReleaseDate = string.Empty;
        
        private string _sSoftwareLabel = string.Empty;
                                   
        private IDCode _oIDCode = new IDCode();
        
        private IEnumerable<FileContentTransferObject> _eolData;
        public IEnumerable<FileContentTransferObject> EOLData
        {
            get { return _eolData; }
            set { _eolData = value; }
        }
        
        private IEnumerable<FileContentTransferObject> _flashData;
        public IEnumerable<FileContentTransferObject> FlashData
        {
            get { return _flashData; }
            set { _flashData = value; }
        }

        private string _sEOLPath = string.Empty;
        
        private string _sFlashPath = string.Empty;
        
        private CPUCodes _eCPU;
        
        private byte[] _bFlashAddressStart;
        
        private byte[] _bFlashAddressEnd;
        
        private bool _bUseSAM;
        
      
        private bool _bUseMABMode;

        /// <summary>
        /// Gibt die ID der Komponente an. 
        /// Beispiel: ITEM
        /// </summary>
        public string DeviceID
        {
            get { return _sDeviceID; }
            set { _sDeviceID = value; }
        }
        /// <summary>
        /// Gibt die Record-ID des Update-Records an. Hinter dieser ID verbirgt
        /// sich der gewünschte Update-Datensatz.
        /// </summary>
        public string RecordID
        {
            get { return _sRecordID; }
            set { _sRecordID = value; }
        }
        /// <summary>
        /// Die Software-ID.
        /// Beispiel: 1.1.450216-XY-000-00-00
        /// </summary>
        public string SoftwareID
        {
            get { return _sSoftwareID; }
            set { _sSoftwareID = value; }
        }
        /// <summary>
        /// Die Versionsnummer.
        /// Beispiel: 1.1.450216-XY-000-00-00 oder Version.Release-mm-jjjj.blabla
        /// </summary>
        public string SoftwareVersion
        {
            get { return _sSoftwareVersion; }
            set { _sSoftwareVersion = value; }
        }
        /// <summary>
        /// Anzeige der Releasedate.
        /// Beispiel: DE141105
        /// </summary>
        public string SoftwareReleaseDate
        {
            get { return _sSoftwareReleaseDate; }
            set { _sSoftwareReleaseDate = value; }
        }
        /// <summary>
        /// String, der den Zusatz in der Label SGBD angibt. 
        /// Bei einer normalen Label SGBD handelt es sich um einen leeren String.
        /// </summary>
        public string SoftwareLabel
        {
            get { return _sSoftwareLabel; }
            set { _sSoftwareLabel = value; }
        }
        /// <summary>
        /// Kommunikations-, Fahrgestellnummer, FIN und Fahrzeugtyp.
        /// </summary>
        public IDCode IDCode
        {
            get { return _oIDCode; }
        }

        /// <summary>
        /// Pfad der EOL-Datei.
        /// </summary>
        public String EOLPath
        {
            get { return _sEOLPath; }
            set { _sEOLPath = value; }
        }

        /// <summary>
        /// Pfad der Flashdatei.
        /// </summary>
        public String FlashPath
        {
            get { return _sFlashPath; }
            set { _sFlashPath = value; }
        }

        /// <summary>
        /// Eigenschaft vom Typ Enum CPUCodes. Gibt den aktuellen Prozessor an.
        /// </summary>
        public CPUCodes CPU
        {
            get { return _eCPU; }
            set { _eCPU = value; }
        }

         /// <summary>
        /// Die Startadresse des WUC.
        /// </summary>
        public byte[] FlashStartAddress
        {
            get { return _bFlashAddressStart; }
            set { _bFlashAddressStart = value; }
        }

        /// <summary>
        /// Die Endadresse des Flashvorgangs.
        /// </summary>
        public byte[] FlashEndAddress
        {
            get { return _bFlashAddressEnd; }
            set { _bFlashAddressEnd = value; }
        }

        /// <summary>
        /// Eigenschaft, die angibt, ob das Steuergerät für den Flashvorgang
        /// Secure Bootstrap Mode unterstützt. Wenn ja, dann true.
        /// </summary>
        public bool UseSAM
        {
            get { return _bUseSAM; }
            set { _bUseSAM = value; }
        }

        /// <summary>
        /// Eigenschaft, die angibt, ob das Steuergerät im Moment im Manual Activation Bit Modus ist.
        /// </summary>
        public bool UseMABMode
        {
            get { return _bUseMABMode; }
            set { _bUseMABMode = value; }
        }
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            WUCObject m = obj as WUCObject;
            if ((object)m == null)
            {
                return false;
            }

            if (DeviceID == m.DeviceID
                && RecordID == m.RecordID
                && SoftwareID == m.SoftwareID
                && SoftwareLabel == m.SoftwareLabel
                && SoftwareVersion == m.SoftwareVersion
                && SoftwareReleaseDate == m.SoftwareReleaseDate
                && EOLPath == m.EOLPath
                && FlashPath == m.FlashPath
                && UseMABMode == m.UseMABMode
                && UseSAM == m.UseSAM
                && CPU == m.CPU
                && SameBytes(FlashStartAddress, m.FlashStartAddress)
                && SameBytes(FlashEndAddress, m.FlashEndAddress))
            {
                return true;
            }

            return false;
        }

        private static bool SameBytes(byte[] first, byte[] second)
        {
            if (first == null || second == null)
            {
                return first == second;
            }
            return first.SequenceEqual(second);
        }

        public static bool operator ==(WUCObject a, WUCObject b)
        {
            if (Object.ReferenceEquals(a, b))
            {
                return true;
            }

            if (((object)a == null) || ((object)b == null))
            {
                return false;
            }

            return a.Equals(b);
        }

        public static bool operator !=(WUCObject a, WUCObject b)
        {
            return !(a == b);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 17;
                hash = hash * 23 + (DeviceID != null ? DeviceID.GetHashCode() : 0);
                hash = hash * 23 + (RecordID != null ? RecordID.GetHashCode() : 0);
                hash = hash * 23 + (SoftwareID != null ? SoftwareID.GetHashCode() : 0);
                hash = hash * 23 + (SoftwareVersion != null ? SoftwareVersion.GetHashCode() : 0);
                hash = hash * 23 + CPU.GetHashCode();
                return hash;
            }
        }
    }
}
