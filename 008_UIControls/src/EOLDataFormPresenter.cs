/*
 * Sits between an EOL data view and a model that holds the live records, a backup made by
 * DeepCopy.Clone, and the file information (checksum area, checksum address, EEPROM size). SetData
 * must run before the colour, fill and checksum methods, which read EOLFileInformationen and Data
 * from the model without null checks. GetUpdatedData turns records into data or comment form, and
 * GetAdditionalData appends empty records up to the EEPROM size. CalculateNewChecksum adjusts the
 * checksum byte step by step when a byte inside the checksum area changes. IsDataChanged marks
 * edited records; it drives the foreground colour and GetChangedRecords, and WriteEOLDataToFile
 * passes the whole list to FileIOHandler.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Drawing;
using Business.Entities;
using DataAccess.FileIO;
using DataAccess.FileIO.Parser;

namespace UIControls
{
    /// <summary>
    /// Presenter Class of EOLDataFormControl.
    /// </summary>
    internal class EOLDataFormPresenter
    {
        /// <summary>
        /// Instance of EOLDataFormControl.
        /// </summary>
        private IEOLDataFormView _view;

        /// <summary>
        /// Instance of EOLDataFormModel.
        /// </summary>
        private IEOLDataFormModel _model;

        /// <summary>
        /// eol parser instance
        /// </summary>
        private readonly EolParser _eolParser = new EolParser();

        /// <summary>
        /// Initializes a new instance of the <see cref="EOLDataFormPresenter" /> class.
        /// </summary>
        /// <param name="view">The EOLDataFormControl instance.</param>
        /// <exception cref="System.ArgumentNullException">view</exception>
        public EOLDataFormPresenter(IEOLDataFormView view)
        {
            if (view == null)
            {
                throw new ArgumentNullException("view");
            }

            _view = view;
            _model = new EOLDataFormModel();
        }

        /// <summary>
        /// Gets or sets the display.
        /// </summary>
        /// <value>
        /// The display.
        /// </value>
        internal List<FileContentTransferObject> Data
        {
            get { return _model.Data; }
            set { _model.Data = value; }
        }

        /// <summary>
        /// Gets or sets the data.
        /// </summary>
        /// <value>
        /// The data.
        /// </value>
        internal List<FileContentTransferObject> DataBackup
        {
            get { return _model.DataBackup; }
            set { _model.DataBackup = value; }
        }

        /// <summary>
        /// Gets or sets the EOL file informationen.
        /// </summary>
        /// <value>
        /// The EOL file informationen.
        /// </value>
        internal EolFileInformation EOLFileInformationen
        {
            get { return _model.EOLFileInformationen; }
            set { _model.EOLFileInformationen = value; }
        }

        /// <summary>
        /// Sets the data.
        /// </summary>
        /// In case of Dataset EOL the InitialData have to be saved
        internal void SetData(EolFileInformation eolFileInformationen, List<FileContentTransferObject> data)
        {
            EOLFileInformationen = eolFileInformationen;
            Data = data;

            // Data keeps the caller's list itself, so edits act on it directly; the backup comes
            // from DeepCopy.Clone and is what ResetDataset later restores.
            DataBackup = DeepCopy<List<FileContentTransferObject>>.Clone(data);            
        }

        public void ResetDataset()
        {
            // The backup list becomes the live Data, and SetData builds a fresh backup from it
            // with DeepCopy.Clone, so later edits act on the former backup list.
            SetData(EOLFileInformationen, this.DataBackup);
        }

        /// <summary>
        /// Gets the string format.
        /// </summary>
        /// <param name="byteArray">The byte array.</param>
        public string GetStringFormat(byte[] byteArray)
        {
            // Null or empty arrays give an empty string and are never passed to the converter.
            if ((byteArray == null) || (byteArray.Length == 0))
            {
                return string.Empty;
            }
            return HexConverter.ConvertFromByteToHex(byteArray, 2);            
        }

        /// <summary>
        /// Gets the comment string.
        /// </summary>
        /// <param name="eolRecord">The eol record.</param>
        /// <returns>comment string</returns>
        internal string GetCommentString(FileContentTransferObject eolRecord)
        {
            // A record with no address is already a comment, so its text is returned unchanged.
            if (eolRecord.Address == null)
            {
                return eolRecord.AdditionalInformation;
            }
            // Builds the comment line: a semicolon, the hex address, five spaces, the hex data,
            // then the parser's form of any extra information. GetUpdatedData later drops the
            // first character and reparses this text, so the layout must stay readable by
            // EolParser.ParseRecord.
            return string.Format(";{0}     {1}{2}",
                HexConverter.ConvertUIntToHex(eolRecord.Address), GetStringFormat(eolRecord.Data),
                EolParser.GetAdditionalInformationString(eolRecord.AdditionalInformation));
        }

        /// <summary>
        /// Sets the background color.
        /// </summary>
        /// <param name="item">The item.</param>
        internal Color GetBackgroundColor(FileContentTransferObject item)
        {
            int address;
            // Comment records have no address and get no highlight.
            if (item.Address == null)
            {
                return Color.Transparent;
            }
            address = (int)item.Address;
            // The checksum area is inclusive at both ends and is tested first, so a checksum
            // address inside the area is shown light cyan, not light green.
            if (_model.EOLFileInformationen.ChecksumAreaStartAddress <= address &&
                address <= _model.EOLFileInformationen.ChecksumAreaEndAddress)
            {
                return Color.LightCyan;
            }
            if (_model.EOLFileInformationen.ChecksumAddress == address)
            {
                return Color.LightGreen;
            }
            return Color.Transparent;
        }

        /// <summary>
        /// Sets the foreground color.
        /// </summary>
        /// <param name="item">The item.</param>
        internal Color GetForegroundColor(FileContentTransferObject item)
        {
            // IsDataChanged is set by GetUpdatedData and CalculateNewChecksum, so records they
            // touched show in orange-red.
            if (item.IsDataChanged)
            {
                return Color.OrangeRed;
            }
            return Color.Black;
        }

        /// <summary>
        /// Updates the data.
        /// </summary>
        /// <param name="fileContentTransferObject">The file content transfer object.</param>
        /// <param name="isItemChecked">if set to <c>true</c> [is item checked].</param>
        internal FileContentTransferObject GetUpdatedData(FileContentTransferObject fileContentTransferObject, bool isItemChecked)
        {      
            // Checked turns the record into a data record; unchecked turns it into a comment.
            if (isItemChecked)
            {
                var additionalInformationPart = string.Empty;
                
                // With no comment text the record is already data or empty. It gets a one-byte
                // zero array if it had no data, so later reads of Data[0] find a byte.
                if (string.IsNullOrEmpty(fileContentTransferObject.AdditionalInformation))
                {
                    if (fileContentTransferObject.Data == null)
                        fileContentTransferObject.Data = new byte[1];

                    fileContentTransferObject.IsDataChanged = true;
                    
                    return fileContentTransferObject;
                }

                // Drops the leading semicolon that GetCommentString wrote and parses the rest as a
                // normal record, taking over its address, data and trailing information.
                additionalInformationPart = fileContentTransferObject.AdditionalInformation.Substring(1);
                var tmp = _eolParser.ParseRecord(additionalInformationPart);

                fileContentTransferObject.IsDataChanged = true;
                fileContentTransferObject.Address = tmp.Address;
                fileContentTransferObject.Data = tmp.Data;
                fileContentTransferObject.AdditionalInformation = tmp.AdditionalInformation;
                return fileContentTransferObject;
            }         
            
            // The comment text is built before Address and Data are cleared, because
            // GetCommentString reads both. This branch does not set IsDataChanged.
            fileContentTransferObject.AdditionalInformation = GetCommentString(fileContentTransferObject);
            fileContentTransferObject.Address = null;
            fileContentTransferObject.Data = null;
            return fileContentTransferObject;
        }


        /// <summary>
        /// Adds the additional data.
        /// </summary>
        internal List<FileContentTransferObject> GetAdditionalData()
        {
            var addedData = new List<FileContentTransferObject>();

            // The record with the highest sequence number is the last one. If Data is empty, a
            // placeholder with sequence EEPROMSize stands in; it has no address, so the branch
            // below gives it address 0, and records are then added from address 1 up to
            // EEPROMSize.
            var lastEolRecord = _model.Data.OrderByDescending(i => i.SequenzNumber).FirstOrDefault();
            if (lastEolRecord == null)
            {
                lastEolRecord = new FileContentTransferObject();
                lastEolRecord.SequenzNumber = (int)_model.EOLFileInformationen.EEPROMSize;
            }

            //get latest index BEFORE our eol data entries
            if (lastEolRecord.Address == null)
            {
                lastEolRecord = new FileContentTransferObject { SequenzNumber = lastEolRecord.SequenzNumber };
                // When the last record is a comment, its address is taken as the last addressed
                // record's address plus the gap in sequence numbers.
                var tmp = _model.Data.OrderByDescending(i => i.SequenzNumber).FirstOrDefault(i => i.Address != null);
                if (tmp == null)
                {
                    tmp = new FileContentTransferObject();
                    tmp.Address = 0;
                    lastEolRecord.SequenzNumber = 0;
                }

                // Example: the last addressed record is at 0x1F0 with sequence 10 and the last
                // record has sequence 13, so the difference is 3 and the address is 0x1F3.
                var difference = lastEolRecord.SequenzNumber - tmp.SequenzNumber;
                var address = (long)tmp.Address + (long)difference;

                // The address goes through a hex string padded to an even length and back, e.g.
                // 0x1F3 becomes "1F3", then "01F3", then ConvertHexToUInt.
                string addressAsHex = address.ToString("X2");

                if (addressAsHex.Length % 2 != 0)
                {
                    addressAsHex = addressAsHex.PadLeft(addressAsHex.Length + 1, '0');
                }

                lastEolRecord.Address = HexConverter.ConvertHexToUInt(addressAsHex);
            
            }

            //EEprom_Size - isn't the max reachable memory => means 01FF => 01FF + 1 => 0200
            if ((uint)lastEolRecord.Address < _model.EOLFileInformationen.EEPROMSize) 
            {
                //begin with one offset of max address
                for (uint counter = ((uint)lastEolRecord.Address + 1); counter <= _model.EOLFileInformationen.EEPROMSize; counter++)
                {

                    // Each new record uses the counter as both address and sequence number, from
                    // the last address plus one through EEPROMSize inclusive. For example, last
                    // address 0x1F3 with size 0x1FF adds 12 records. Each is put into Data and
                    // into the returned list, so the caller receives only the new rows.
                    var newEolRecord = new FileContentTransferObject
                    {                        
                        FileContentType = Business.Entities.FileIO.FileFormat.EOL,
                        Address = counter,
                        SequenzNumber = (int)counter
                    };

                    _model.Data.Add(newEolRecord);
                    addedData.Add(newEolRecord);
                }                
            }

            return addedData;
        }

        /// <summary>
        /// Gets the changed records.
        /// </summary>
        internal IEnumerable<FileContentTransferObject> GetChangedRecords()
        {
            // The query is deferred, so it reflects Data at the time it is enumerated.
            return _model.Data.Where(i => i.IsDataChanged);
        }

        /// <summary>
        /// Writes the EOL data to file.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        internal void WriteEOLDataToFile(string fileName)
        {
            // With null or empty Data, WriteFile is not called.
            if ((Data == null) || (Data.Count <= 0))
            {
                return;
            }

            var fileIOHandler = new FileIOHandler();
            fileIOHandler.WriteFile(fileName, Business.Entities.FileIO.FileFormat.EOL, Data);            
        }

        /// <summary>
        /// Calculates the new checksum.
        /// </summary>
        /// <param name="newValue">The new value.</param>
        /// <param name="oldValue">The old value.</param>        
        public bool CalculateNewChecksum(byte newValue, byte oldValue, uint? address)
        {
            // Returns false when the byte is unchanged or the record has no address. It returns
            // true for changes outside the checksum area, where the checksum is left as it is.
            if ((newValue == oldValue) || address == null)
            {
                return false;
            }

            if ((address < EOLFileInformationen.ChecksumAreaStartAddress)
                || (address > EOLFileInformationen.ChecksumAreaEndAddress))
            {
                return true;
            }

            // Finds the record at the checksum address; if there is none, false is returned and no
            // checksum is changed.
            var checksumRecord =
                _model.Data.FirstOrDefault(f => f.Address == Convert.ToInt32(_model.EOLFileInformationen.ChecksumAddress));

            if (checksumRecord != null)
            {
                // The checksum is kept as a byte sum modulo 256 by applying the difference. For
                // example, checksum 0xF0 and a byte going from 0x10 to 0x30 adds 0x20, which wraps
                // to 0x10. A decrease subtracts, with the same wrap.
                var oldChecksumValue = checksumRecord.Data[0];                
                byte newChecksumValue = 0;
                //calculate checksum difference
                if (newValue > oldValue)
                {                    
                    newChecksumValue = (byte)((byte)oldChecksumValue + (newValue - oldValue));                    
                }
                else if (newValue < oldValue)
                {
                    newChecksumValue = (byte)((byte)oldChecksumValue - (oldValue - newValue));
                }

                checksumRecord.Data[0] = newChecksumValue;
                checksumRecord.IsDataChanged = true;//changed data

                return true;
            }

            return false;
        }

        /// <summary>
        /// Writes the EOL data to SG.
        /// </summary>
        internal bool WriteEOLDataToSG()
        {
            // Maps the address of each changed record to its first data byte. ToDictionary throws
            // if two changed records share an address. Only whether the map is empty decides the
            // result.
            var changedData = this.Data.FindAll(f=>f.IsDataChanged).ToDictionary(i => i.Address, i => i.Data.ToArray()[0]);
            if (changedData.Count == 0)
            {
                return false;
            }

            return true;
        }
    }
}
