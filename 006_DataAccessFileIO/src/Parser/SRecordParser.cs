/*
 * Converts Motorola S-record text to FileContentTransferObject items and back. Parse splits the
 * text into lines with the inherited SplitContent and runs ParseRecord on each. ParseRecord reads
 * the type digit, byte count, address, data and checksum, and flags whether the checksum matches.
 * Parse then keeps only the S1, S2 and S3 data records. CreateFileFormat can repack the data into
 * fixed-length blocks padded with 0xFF, and writes every item as an S3 line ordered by the
 * sequence numbers that Parse assigned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Business.Entities;
using Business.Entities.FileIO;


namespace DataAccess.FileIO.Parser
{
    public class SRecordParser : FileParserBase, IFileParser
    {
        /// <summary>
        /// Defines the checksum bytes of an S-record
        /// </summary>
        private const int CHECKSUM_BYTES = 1;
        private const string S_RECORD_START_SEQUENZ = "S";
        /// <summary>
        /// Reset at the start of each Parse and pre-incremented per parsed line, so the first
        /// record gets sequence number 1. It is shared by all calls on the same instance.
        /// </summary>
        private int _iFileItemCounter;



        #region IFileParser Members
        /// <summary>
        /// Parses the specified unparsed file content.
        /// </summary>
        /// <param name="unparsedFileContent">Unparsed file content.</param>
        /// <returns></returns>
        public IEnumerable<FileContentTransferObject> Parse(string unparsedFileContent)
        {
            // Null or empty input returns null, while text that yields no lines returns an empty
            // list.
            if (string.IsNullOrEmpty(unparsedFileContent))
                return null;

            var retVal = new List<FileContentTransferObject>();

            // Splitting on both CR and LF keeps a stray '\r' off each line. Any empty pieces
            // become null in ParseRecord and are skipped.
            IEnumerable<string> lines = SplitContent(new[] { '\n', '\r' }, unparsedFileContent);
            if (lines == null || !lines.Any()) return retVal;
            _iFileItemCounter = 0;
            foreach (string line in lines)
            {
                FileContentTransferObject iFileContentItem;
                // A line with an unsupported type digit such as S4 or S6 makes ParseRecord throw,
                // which ends the whole Parse. Lines with a bad checksum are kept and only flagged.
                if ((iFileContentItem = ParseRecord(line)) != null)
                {
                    retVal.Add(iFileContentItem);
                }
            }

            // The S0 header, S5 count and S7 to S9 end records are parsed and numbered but left
            // out of the result. The filter is a deferred query over retVal.
            return retVal.Where(a => a.FileRecordType == FileRecordType.S1 || a.FileRecordType == FileRecordType.S2 ||
                        a.FileRecordType == FileRecordType.S3);
        }

        /// <summary>
        /// Turns items back into S3 text, one line per item. With length &gt; 0 the data of all
        /// items is first concatenated and cut into blocks of that size, starting at the first
        /// item's address; the addresses of later items are not consulted.
        /// </summary>
        public string CreateFileFormat(IEnumerable<FileContentTransferObject> content, int length = 0)
        {
            // Count and ElementAt enumerate content again, so a lazily built sequence is
            // enumerated several times.
            if (content == null || content.Count() == 0)
                return string.Empty;

            if (length > 0)
            {
                var tmp = new List<FileContentTransferObject>();
                FileContentTransferObject item = new FileContentTransferObject();
                item.Data = new byte[length];

                int cnt = 0;
                UInt32? startAddress = content.ElementAt(0).Address;
                item.Address = startAddress;
                item.FileRecordType = FileRecordType.S3;

                foreach (var i in content)
                {
                    // Every item must carry non-null Data here.
                    for (int j = 0; j < i.Data.Length; j++)
                    {
                        item.Data[cnt++] = i.Data[j];
                        // Example with length 4 and two items holding 01 02 03 and 04 05 06 from
                        // address 0x100: the first block, 01 02 03 04, is closed at 0x100 and
                        // startAddress moves to 0x104.
                        if (cnt % length == 0)
                        {
                            cnt = 0;
                            item.Address = startAddress;
                            startAddress = startAddress + (uint)length;
                            tmp.Add(item);
                            item = new FileContentTransferObject() { Data = new byte[length], FileRecordType = FileRecordType.S3 };
                        }
                    }
                }

                // Leftover bytes form a last block padded with 0xFF; in the example that is 05 06
                // FF FF at 0x104. When the data divides evenly, no padded block is added.
                if (cnt != 0)
                {
                    for (int j = cnt; j < length; j++)
                    {
                        item.Data[j] = 0xFF;
                    }
                    item.Address = startAddress;
                    item.FileRecordType = FileRecordType.S3;
                    tmp.Add(item);
                }

                content = tmp;
            }

            // The repacked blocks are given no SequenzNumber here. OrderBy is stable, so items
            // with equal numbers keep their input order.
            content = content.OrderBy(i => i.SequenzNumber);
            var returnValue = new StringBuilder();


            foreach (var item in content)
            {
                // Every item is switched to S3, including the caller's own objects when no
                // repacking took place, so addresses are always written as 4 bytes.
                item.FileRecordType = FileRecordType.S3;
                returnValue.Append(S_RECORD_START_SEQUENZ);
                returnValue.Append(GetRecordTypeNumber(item.FileRecordType));
                // The count covers address, data and checksum: 16 data bytes give 4 + 16 + 1 = 21,
                // written "15". More than 250 data bytes no longer fit in two hex digits.
                returnValue.Append(CalculateByteCount(item).ToString("X2"));
                // Address.Value throws if an item has no address. Eight hex digits are written for
                // S3, so 0x104 becomes "00000104".
                returnValue.Append(item.Address.Value.ToString("X" + GetNumberOfAddressBytes(item.FileRecordType) * 2));
                returnValue.Append(GetHexValue(item.Data));
                // The checksum is calculated over the address bytes, the data bytes and the count
                // byte, in that order.
                returnValue.Append(CalculateChecksum(ConcatByteArrays(item.Address, item.Data, (byte)CalculateByteCount(item))).ToString("X2"));
                returnValue.Append(Environment.NewLine);
            }

            return returnValue.ToString();
        }

        private byte[] ConcatByteArrays(UInt32? address, byte[] data, byte byteCount)
        {
            // A null address is rejected before any bytes are built.
            if (!address.HasValue) throw new ArgumentNullException("address");
            var addr = HexConverter.ConvertUIntToByteArray(address);

            // With no data, only the address bytes followed by the count are returned.
            if (data == null)
                return addr.Concat(new[] { byteCount }).ToArray();

            return addr.Concat(data).Concat(new[] { byteCount }).ToArray();
        }

        private int CalculateByteCount(FileContentTransferObject item)
        {
            var retValue = GetNumberOfAddressBytes(item.FileRecordType) + CHECKSUM_BYTES;
            if (item.Data != null)
            {
                retValue += item.Data.Length;
            }

            return retValue;
        }

        /// <summary>
        /// S4, S6 and Unknown have no digit here and throw.
        /// </summary>
        private int GetRecordTypeNumber(FileRecordType fileRecordType)
        {
            switch (fileRecordType)
            {
                case FileRecordType.S0:
                    return 0;
                case FileRecordType.S1:
                    return 1;
                case FileRecordType.S2:
                    return 2;
                case FileRecordType.S3:
                    return 3;
                case FileRecordType.S5:
                    return 5;
                case FileRecordType.S7:
                    return 7;
                case FileRecordType.S8:
                    return 8;
                case FileRecordType.S9:
                    return 9;
                default:
                    throw new ArgumentException("Unknown file record type");
            }
        }

        /// <summary>
        /// Parses the S-Record (S19).
        /// </summary>
        /// <param name="record">The record.</param>
        /// <returns></returns>
        private FileContentTransferObject ParseRecord(string record)
        {
            if (string.IsNullOrEmpty(record))
                return null;

            // Example "S1050010AABB85": type S1 and count 05, so 5 - 2 - 1 = 2 data bytes. The
            // address is "0010" (0x10), the data is "AABB" and the checksum byte is "85".
            var retVal = new FileContentTransferObject();
            retVal.FileContentType = FileFormat.SRecord;
            retVal.FileRecordType = GetRecordType(record);
            // The data length comes from the count field. An Unknown type already throws here,
            // before GetAddress is reached.
            var dataBytes = GetNumberOfDataBytes(record, retVal.FileRecordType);
            retVal.Address = GetAddress(record, retVal.FileRecordType);
            if (dataBytes > 0)
            {
                retVal.Data = GetBinaryData(record, dataBytes, GetNumberOfAddressBytes(retVal.FileRecordType));
            }
            retVal.Checksum = GetChecksum(record);
            // Compares the record's own checksum with one calculated from count, address and data
            // bytes. A mismatch only sets IsDataValid to false.
            retVal.IsDataValid = retVal.Checksum == (CalculateChecksum(GetBytesForChecksumCalculation(record))) ? true : false;
            retVal.SequenzNumber = ++_iFileItemCounter;

            return retVal;
        }

        private byte[] GetBytesForChecksumCalculation(string line)
        {
            // Drops the "S", the type digit and the last two checksum characters. From
            // "S1050010AABB85" it takes "050010AABB", giving the bytes 05 00 10 AA BB.
            var retValue = HexConverter.ConvertToByteArray(line.Substring(2, line.Length - 4), 2);
            return retValue;
        }

        private byte GetChecksum(string line)
        {
            // The last two characters hold the checksum byte.
            return HexConverter.ConvertToByteArray(line.Substring(line.Length - 2), 2)[0];
        }

        /// <summary>
        /// Gets the binary data.
        /// </summary>
        /// <param name="line">The line.</param>
        /// <param name="numberOfDataBytes">The number of data bytes.</param>
        /// <param name="numberOfAddressBytes">The number of address bytes.</param>
        /// <returns></returns>
        private byte[] GetBinaryData(string line, int numberOfDataBytes, int numberOfAddressBytes)
        {
            // Data starts after the "S", the type digit and the two count characters (4
            // characters), plus two characters per address byte. That puts it at index 8 for S1
            // and at index 12 for S3.
            return line.Substring(4 + numberOfAddressBytes * 2, numberOfDataBytes * 2).
                            ConvertToByteArray(2);
        }


        /// <summary>
        /// Gets the number of data bytes.
        /// </summary>
        /// <param name="line">Line.</param>
        /// <param name="binaryFileRecordType">Type of the line.</param>
        /// <returns></returns>
        private int GetNumberOfDataBytes(string line, FileRecordType binaryFileRecordType)
        {
            // Every case applies the same rule: the count byte minus the address bytes minus one
            // checksum byte. Only the address size differs.
            switch (binaryFileRecordType)
            {
                case FileRecordType.S0:
                    return line.Substring(2, 2).
                            ConvertToByteArray(2)[0] - GetNumberOfAddressBytes(FileRecordType.S0) - CHECKSUM_BYTES;
                case FileRecordType.S1:
                    return line.Substring(2, 2).
                            ConvertToByteArray(2)[0] - GetNumberOfAddressBytes(FileRecordType.S1) - CHECKSUM_BYTES;
                case FileRecordType.S2:
                    return line.Substring(2, 2).
                            ConvertToByteArray(2)[0] - GetNumberOfAddressBytes(FileRecordType.S2) - CHECKSUM_BYTES;
                case FileRecordType.S3:
                    return line.Substring(2, 2).
                            ConvertToByteArray(2)[0] - GetNumberOfAddressBytes(FileRecordType.S3) - CHECKSUM_BYTES;
                case FileRecordType.S5:
                    return line.Substring(2, 2).
                            ConvertToByteArray(2)[0] - GetNumberOfAddressBytes(FileRecordType.S5) - CHECKSUM_BYTES;
                case FileRecordType.S7:
                    return line.Substring(2, 2).
                            ConvertToByteArray(2)[0] - GetNumberOfAddressBytes(FileRecordType.S7) - CHECKSUM_BYTES;
                case FileRecordType.S8:
                    return line.Substring(2, 2).
                            ConvertToByteArray(2)[0] - GetNumberOfAddressBytes(FileRecordType.S8) - CHECKSUM_BYTES;
                case FileRecordType.S9:
                    return line.Substring(2, 2).
                            ConvertToByteArray(2)[0] - GetNumberOfAddressBytes(FileRecordType.S9) - CHECKSUM_BYTES;
                default:
                    throw new ArgumentException("Unknown binary file record type");
            }
        }

        /// <summary>
        /// Gets the address.
        /// </summary>
        /// <param name="line">Line.</param>
        /// <param name="binaryFileRecordType">Type of the line.</param>
        /// <returns></returns>
        private UInt32? GetAddress(string line, FileRecordType binaryFileRecordType)
        {
            // The address starts at character 4 and spans two hex digits per address byte. The
            // null default is not reached from ParseRecord, which throws earlier for unknown
            // types.
            switch (binaryFileRecordType)
            {
                case FileRecordType.S0:
                    return line.Substring(4, GetNumberOfAddressBytes(FileRecordType.S0) * 2).
                            ConvertHexToUInt();
                case FileRecordType.S1:
                    return line.Substring(4, GetNumberOfAddressBytes(FileRecordType.S1) * 2).
                            ConvertHexToUInt();
                case FileRecordType.S2:
                    return line.Substring(4, GetNumberOfAddressBytes(FileRecordType.S2) * 2).
                            ConvertHexToUInt();
                case FileRecordType.S3:
                    return line.Substring(4, GetNumberOfAddressBytes(FileRecordType.S3) * 2).
                            ConvertHexToUInt();
                case FileRecordType.S5:
                    return line.Substring(4, GetNumberOfAddressBytes(FileRecordType.S5) * 2).
                            ConvertHexToUInt();
                case FileRecordType.S7:
                    return line.Substring(4, GetNumberOfAddressBytes(FileRecordType.S7) * 2).
                            ConvertHexToUInt();
                case FileRecordType.S8:
                    return line.Substring(4, GetNumberOfAddressBytes(FileRecordType.S8) * 2).
                            ConvertHexToUInt();
                case FileRecordType.S9:
                    return line.Substring(4, GetNumberOfAddressBytes(FileRecordType.S9) * 2).
                            ConvertHexToUInt();
                default:
                    return null;
            }
        }

        private FileRecordType GetRecordType(string line)
        {
            // The second character holds the type; a non-empty line shorter than two characters
            // makes Substring throw.
            switch (line.Substring(1, 1))
            {
                case "0":
                    return FileRecordType.S0;
                case "1":
                    return FileRecordType.S1;
                case "2":
                    return FileRecordType.S2;
                case "3":
                    return FileRecordType.S3;
                case "5":
                    return FileRecordType.S5;
                case "7":
                    return FileRecordType.S7;
                case "8":
                    return FileRecordType.S8;
                case "9":
                    return FileRecordType.S9;
                default: return FileRecordType.Unknown;
            }
        }

        /// <summary>
        /// Gets the number of address bytes.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns></returns>
        private int GetNumberOfAddressBytes(FileRecordType type)
        {
            // Sizes follow the S-record standard: 2 bytes for S0, S1, S5 and S9; 3 for S2 and S8;
            // 4 for S3 and S7.
            switch (type)
            {
                case FileRecordType.S0:
                    return 2;
                case FileRecordType.S1:
                    return 2;
                case FileRecordType.S2:
                    return 3;
                case FileRecordType.S3:
                    return 4;
                case FileRecordType.S5:
                    return 2;
                case FileRecordType.S7:
                    return 4;
                case FileRecordType.S8:
                    return 3;
                case FileRecordType.S9:
                    return 2;
                default:
                    throw new ArgumentException("Unknown File record type");
            }
        }
        #endregion
    }
}
