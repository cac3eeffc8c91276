/*
 * Reads and writes Intel hex text. Parse splits the text into lines, and ParseRecord decodes each
 * line from fixed character positions, checks its checksum and numbers it. CreateFileFormat can
 * first repack all data bytes into fixed-size records at consecutive addresses, adding extended
 * address records as the address runs past 0xFFF0. It then writes each record as ':', byte count,
 * address, type code, data and checksum, and ends with an end-of-file record.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Business.Entities;
using Business.Entities.FileIO;

namespace DataAccess.FileIO.Parser
{
    public class IntelHexParser : FileParserBase, IFileParser
    {
        private const int CHECKSUM_BYTES = 1;
        private const string INTEL_HEX_START_SEQUENZ = ":";
        /// <summary>
        /// Sequence counter, reset by Parse and incremented by ParseRecord for every non-empty
        /// line.
        /// </summary>
        private int _iFileItemCounter;
        #region IFileParser Members

        public IEnumerable<FileContentTransferObject> Parse(string unparsedFileContent)
        {
            if (String.IsNullOrEmpty(unparsedFileContent))
            {
                return null;
            }

            List<FileContentTransferObject> fileContent = new List<FileContentTransferObject>();

            string[] allLines = SplitContent(new char[] { '\n', '\r' }, unparsedFileContent);
            if (allLines == null || allLines.Length == 0)
            {
                return fileContent;
            }
			_iFileItemCounter = 0;
            foreach (string line in allLines)
            {
                FileContentTransferObject fileContentTransferObject = null;
                if ((fileContentTransferObject = ParseRecord(line)) != null)
                {
                    fileContent.Add(fileContentTransferObject);
                }
            }
            return fileContent;
        }

        public string CreateFileFormat(IEnumerable<FileContentTransferObject> content,int length)
        {
            if (content == null || content.Count() == 0)
            {
                return string.Empty;
            }

            // A positive length discards the input layout. The bytes of all items are packed in
            // order into records of exactly length bytes, starting at the first item's address and
            // counting up by length, whatever addresses later items hold. For example, with length
            // 4 and items of 3 and 2 bytes, the result is a full record at the start address and
            // one at start + 4 holding one real byte and three 0xFF bytes.
            if (length > 0)
            {
                List<FileContentTransferObject> fileItems = new List<FileContentTransferObject>();

                FileContentTransferObject tempItem = new FileContentTransferObject();
                tempItem.Data = new byte[length];
                int iCurrentData = 0;
                uint? currentAddress = content.ElementAt(0).Address;
                // Upper address value for the next extended address record. It starts at 0x1000
                // and grows by 0x1000 with each record added.
                uint currentUpperAddressPart = 0x1000;
                tempItem.Address = currentAddress;
                tempItem.FileRecordType = FileRecordType.StartOfDataSection;

                // a record past the first 64 KiB needs the next segment's address record before it
                void AddExtendedLinearAddressRecordPastTheSegment()
                {
                    // Once the running address exceeds 0xFFF0, it restarts at zero and a type "02"
                    // record is added. That record's two data bytes hold the upper value, first
                    // 0x10 0x00. For example, with length 16 from 0xFFF0, the first record stays
                    // at 0xFFF0. The next check sees 0x10000, so the marker is added and the
                    // following data record gets address 0.
                    if (currentAddress > 0xFFF0)
                    {
                        currentAddress = 0x00;
                        FileContentTransferObject tempUpperAddr = new FileContentTransferObject();
                        tempUpperAddr.FileRecordType = FileRecordType.StartOfExtendedLinearAddress;
                        tempUpperAddr.Address = (0x00);
                        tempUpperAddr.Data = new byte[] { (byte)((currentUpperAddressPart & 0xFF00) >> 8), (byte)(currentUpperAddressPart & 0xFF)};
                        currentUpperAddressPart += 0x1000;
                        fileItems.Add(tempUpperAddr);
                    }
                }

                foreach (FileContentTransferObject fileContentTransferObject in content)
                {
                    for (int iDataIndex = 0; iDataIndex < fileContentTransferObject.Data.Length; iDataIndex++)
                    {
                        tempItem.Data[iCurrentData++] = fileContentTransferObject.Data[iDataIndex];
                        // The address is assigned only when a record is full, after the boundary
                        // check, so a reset to zero applies to that record.
                        if (iCurrentData%length == 0)
                        {
                            AddExtendedLinearAddressRecordPastTheSegment();
                            iCurrentData = 0;
                            tempItem.Address = currentAddress;
                            currentAddress += (uint)length;
                            fileItems.Add(tempItem);
                            tempItem = new FileContentTransferObject();
                            tempItem.Data = new byte[length];
                            tempItem.FileRecordType = FileRecordType.StartOfDataSection;
                        }
                    }
                }

                // A partly filled last record is padded with 0xFF, so every repacked record has
                // exactly length data bytes.
                if (iCurrentData != 0)
                {
                    for (int iIndex = iCurrentData; iIndex < length; iIndex++)
                    {
                        tempItem.Data[iIndex] = 0xFF;
                    }
                    AddExtendedLinearAddressRecordPastTheSegment();
                    tempItem.Address = currentAddress;
                    tempItem.FileRecordType = FileRecordType.StartOfDataSection;
                    fileItems.Add(tempItem);
                }
                content = fileItems;
            }
            
			StringBuilder fileFormat = new StringBuilder();

            content = content.OrderBy(i => i.SequenzNumber);
            foreach (FileContentTransferObject fileContentTransferObject in content)
            {
                fileFormat.Append(INTEL_HEX_START_SEQUENZ);
                fileFormat.Append(CalculateByteCount(fileContentTransferObject).ToString("X2"));
                // Writes the high and low address bytes as two hex digits each, so 0x1234 becomes
                // "1234". Only the low 16 bits of the address reach the line.
                fileFormat.Append(HexConverter.ConvertUIntToHex((fileContentTransferObject.Address & 0xFF00) >> 8));
                fileFormat.Append(HexConverter.ConvertUIntToHex(fileContentTransferObject.Address & 0xFF));
                fileFormat.Append(GetRecordTypeNumber(fileContentTransferObject.FileRecordType));
                fileFormat.Append(GetHexValue(fileContentTransferObject.Data));
                // The checksum covers the address bytes, the data, the type code and the data
                // length byte, which are the same fields written between ':' and the checksum.
                fileFormat.Append(CalculateChecksum(ConcatByteArrays(fileContentTransferObject.Address,
                                                                     fileContentTransferObject.Data,
                                                                     HexConverter.ConvertToByteArray(GetRecordTypeNumber(fileContentTransferObject.FileRecordType),2))).ToString("X2"));
                fileFormat.Append(System.Environment.NewLine);
            }

            // A closing end-of-file record, ":00000001FF", is always appended.
            fileFormat.Append(INTEL_HEX_START_SEQUENZ);
            fileFormat.Append("00");
            fileFormat.Append("0000");
            fileFormat.Append(GetRecordTypeNumber(FileRecordType.EndOfFile));
            fileFormat.Append("FF");
            fileFormat.Append(System.Environment.NewLine);

            return fileFormat.ToString();
        }

        /// <summary>
        /// Adding one to the ones' complement gives the two's complement. For example, bytes
        /// summing to 0x30 give 0xD0, so all record bytes plus the checksum add up to zero modulo
        /// 256.
        /// </summary>
        protected override byte CalculateChecksum(byte[] input)
        {
            return (byte) (base.CalculateChecksum(input) + 0x01);
        }

        /// <summary>
        /// Leaving out leading zero address bytes does not change the sum. A null address throws
        /// ArgumentNullException. With null data, the length byte is left out, and it would add
        /// zero anyway.
        /// </summary>
        private byte[] ConcatByteArrays(uint? address, byte[] data, byte[] fileRecordType)
        {
            if (address == null)
            {
                throw new ArgumentNullException("address");
            }
            byte[] addressArray = HexConverter.ConvertUIntToByteArray(address);
            
            if( data == null)
            {
                return addressArray.Concat(fileRecordType).ToArray();
            }
        
            return addressArray.Concat(data).Concat(fileRecordType).Concat(new byte[]{(byte)data.Length}).ToArray();
        }

        private int CalculateByteCount(FileContentTransferObject item)
        {
            int iCounter = 0;
            if(item.Data != null)
            {
                iCounter += item.Data.Length;
            }
            return iCounter;
        }

        /// <summary>
        /// Unknown and any other unlisted type throw ArgumentException, so such entries cannot be
        /// written.
        /// </summary>
        private string GetRecordTypeNumber(FileRecordType fileRecordType)
        {
            switch (fileRecordType)
            {
                case FileRecordType.StartOfDataSection:
                    return "00";
                case FileRecordType.EndOfFile:
                    return "01";
                case FileRecordType.StartOfExtendedLinearAddress:
                    return "02";
                case FileRecordType.StartingExecAddr8086:
                    return "03";
                case FileRecordType.ExtendedLinearAddress:
                    return "04";
                case FileRecordType.StartLinearAddress:
                    return "05";
                default:
                    throw new ArgumentException("Unknown file record type");
            }
        }

        /// <summary>
        /// Fields are read from fixed positions: count at characters 1-2, address at 3-6, type at
        /// 7-8, data from 9, and the checksum in the last two. The first character is not checked.
        /// IsDataValid compares the stored checksum with one computed over everything between the
        /// first character and the checksum. A line too short for these positions makes Substring
        /// throw ArgumentOutOfRangeException.
        /// </summary>
        private FileContentTransferObject ParseRecord(string record)
        {
            if (String.IsNullOrEmpty(record))
            {
                return null;
            }

            FileContentTransferObject fileContentTransferObject = new FileContentTransferObject();
            fileContentTransferObject.FileContentType = FileFormat.IntelHex;
            fileContentTransferObject.FileRecordType = GetRecordType(record);

            int numberOfDataBytes = GetNumberOfDataBytes(record);
            fileContentTransferObject.Address = GetAddress(record);
            if (numberOfDataBytes > 0)
            {
                fileContentTransferObject.Data = GetBinaryData(record, numberOfDataBytes);
            }
            fileContentTransferObject.Checksum = GetChecksum(record);
            fileContentTransferObject.IsDataValid = fileContentTransferObject.Checksum == CalculateChecksum(GetBytesForChecksumCalculation(record));
            fileContentTransferObject.SequenzNumber = ++_iFileItemCounter;
            return fileContentTransferObject;
        }

        private byte[] GetBytesForChecksumCalculation(string line)
        {
            return HexConverter.ConvertToByteArray(line.Substring(1, line.Length - 3), 2); 
        }

        private byte GetChecksum(string line)
        {
            return HexConverter.ConvertToByteArray(line.Substring(line.Length - 2),2)[0];
        }

        private byte[] GetBinaryData(string line, int numberOfDataBytes)
        {
            return HexConverter.ConvertToByteArray(line.Substring(9, numberOfDataBytes*2), 2);
        }

        private uint? GetAddress(string line)
        {
            return HexConverter.ConvertHexToUInt(line.Substring(3, 4));
        }

        private int GetNumberOfDataBytes(string line)
		{
            return (int)HexConverter.ConvertToByteArray(line.Substring(1, 2), 2)[0];
        }

        private FileRecordType GetRecordType(string line)
        {
            // Type codes outside 00 to 05 map to Unknown rather than throwing, so such lines still
            // produce entries.
            switch (line.Substring(7, 2))
            {
                case "00":
                    return FileRecordType.StartOfDataSection;
                case "01":
                    return FileRecordType.EndOfFile;
                case "02":
                    return FileRecordType.StartOfExtendedLinearAddress;
                case "03":
                    return FileRecordType.StartingExecAddr8086;
                case "04":
                    return FileRecordType.ExtendedLinearAddress;
                case "05":
                    return FileRecordType.StartLinearAddress;
                default:
                    return FileRecordType.Unknown;
            }
        }

        #endregion
    }
}
