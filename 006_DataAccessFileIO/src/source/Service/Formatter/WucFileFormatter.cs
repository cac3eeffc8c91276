/*
 * Reads a compressed binary configuration file into a collection of WucObject records through the
 * IFormatter Deserialize method. The stream starts with a header of four little-endian 32-bit
 * values, and the first must equal MAGIC_HEADER_ID. The payload after it is LZW-decompressed into
 * memory and read as a sequence of blocks, each opened by a 16-bit id. A record block starts a new
 * WucObject, and the EOL and HEX blocks after it attach their data to that most recent object.
 */
using Business.Entities;
using Business.Entities.FileIO;
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Runtime.Serialization;
using System.Text;
using System.Collections.Generic;
using DataAccess.FileIO.Parser;

namespace DataAccess.FileIO.source.Service.Formatter
{

    public partial class WucFileFormatter : IFormatter
    {
        public const uint MAGIC_HEADER_ID = 0x1A474643;

        /// <summary>
        /// These are the block ids expected in the decompressed payload.
        /// </summary>
        public const ushort CFGFILE_REC_ID = 0x1;
        public const ushort CFGFILE_EOL_ID = 0x2;
        public const ushort CFGFILE_HEX_ID = 0x3;

        #region Structures

        /// <summary>
        /// Appears in the file in this field order, 16 bytes in all. Only Id is checked; the two
        /// size fields drive decompression.
        /// </summary>
        protected struct WucFileHeader
        {
            public UInt32 Id;
            public UInt32 HeaderSize;
            public UInt32 DataSize;
            public UInt32 DataSizeCompressed;
        }

        #endregion

        #region IFormatter Members

        public SerializationBinder Binder
        {
            get;
            set;
        }

        public StreamingContext Context
        {
            get;
            set;
        }

        public ISurrogateSelector SurrogateSelector
        {
            get;
            set;
        }

        public object Deserialize(Stream serializationStream)
        {
            var objList = new Collection<WucObject>();
            WucFileHeader header;
            // Disposing the BinaryReader also closes the stream passed in by the caller.
            using (var reader = new BinaryReader(serializationStream))
            {
                header = ReadHeader(reader);
                // DataSizeCompressed sets how many bytes are taken from the stream, and DataSize
                // sets the size of the decompressed result.
                using (var dataStream = new MemoryStream(LzwParser.Decompress(reader, (int)header.DataSizeCompressed, (int)header.DataSize)))
                {
                    var dataReader = new BinaryReader(dataStream);
                    WucObject wucObj = null;
                    // Blocks are read back to back until the position reaches the end of the
                    // decompressed data.
                    while (dataStream.Position != dataStream.Length)
                    {
                        ushort id = dataReader.ReadUInt16();
                        switch (id)
                        {
                            case CFGFILE_REC_ID:
                                wucObj = ReadWucObject(dataReader);
                                objList.Add(wucObj);
                                break;
                            case CFGFILE_EOL_ID:
                                // An EOL or HEX block before any record block finds wucObj null
                                // and throws NullReferenceException. A second block of the same
                                // kind replaces the first.
                                wucObj.EOLData = ReadEOLData(dataReader);
                                break;
                            case CFGFILE_HEX_ID:
                                wucObj.FlashData = ReadFlashData(dataReader);
                                break;
                            default:
                                // Any other id means the payload is out of step, so reading stops.
                                throw new SerializationException("Corrupt file");
                        }
                    }                                        
                }
            }
            return objList;
        }

        #endregion

        #region Protected Members

        protected WucFileHeader ReadHeader(BinaryReader reader)
        {
            var retVal = new WucFileHeader();
            retVal.Id = reader.ReadUInt32();
            if (retVal.Id != MAGIC_HEADER_ID)
            {
                throw new SerializationException("The file header corrupt");
            }
            retVal.HeaderSize = reader.ReadUInt32();
            retVal.DataSize = reader.ReadUInt32();
            retVal.DataSizeCompressed = reader.ReadUInt32();

            return retVal;
        }

        protected WucObject ReadWucObject(BinaryReader reader)
        {
            WucObject retVal = new WucObject();
            // Each text field is fixed-width ASCII, and every NUL is removed, not only trailing
            // ones. The record body is 622 bytes: 592 of text, 20 of numbers, 8 of ID codes and 2
            // of padding.
            retVal.DeviceID = System.Text.Encoding.ASCII.GetString(reader.ReadBytes(16)).Replace("\0", string.Empty);
            retVal.RecordID = System.Text.Encoding.ASCII.GetString(reader.ReadBytes(16)).Replace("\0", string.Empty);
            retVal.SoftwareID = System.Text.Encoding.ASCII.GetString(reader.ReadBytes(16)).Replace("\0", string.Empty);
            retVal.SoftwareVersion = System.Text.Encoding.ASCII.GetString(reader.ReadBytes(8)).Replace("\0", string.Empty);
            retVal.SoftwareReleaseDate = System.Text.Encoding.ASCII.GetString(reader.ReadBytes(8)).Replace("\0", string.Empty);
            retVal.SoftwareLabel = System.Text.Encoding.ASCII.GetString(reader.ReadBytes(16)).Replace("\0", string.Empty);
            retVal.EOLPath = System.Text.Encoding.ASCII.GetString(reader.ReadBytes(256)).Replace("\0", string.Empty);
            retVal.FlashPath = System.Text.Encoding.ASCII.GetString(reader.ReadBytes(256)).Replace("\0", string.Empty);
            retVal.DummyA = reader.ReadUInt32();
            retVal.DummyB = reader.ReadUInt32();
            retVal.CPU = (CPUCodes)reader.ReadInt32();
            retVal.FlashStartAddress = reader.ReadInt32();
            retVal.FlashEndAddress = reader.ReadInt32();
            // Moves past the 8-byte ID-code area so the fields after it stay aligned.
            retVal.IDCode = this.ReadIDCodes(reader);
            // Read only to step over the two padding bytes.
            UInt16 padding = reader.ReadUInt16(); //Padding

            return retVal;
        }

        protected List<FileContentTransferObject> ReadEOLData(BinaryReader reader)
        {
            // The block holds 4096 two-byte entries (8192 bytes). An entry is used only when its
            // second byte is 0xFF, and its first byte is the value.
            var retVal = new List<FileContentTransferObject>(4096);
            for (int i = 0; i < 4096; ++i)
            {
                byte[] data = reader.ReadBytes(2);
                // Example: entry 5 reading 3C FF yields Address 5, SequenzNumber 6 and Data 3C,
                // while 3C 00 is skipped. A truncated block returns fewer than 2 bytes and the
                // indexing throws.
                if (data[1] == 0xff)
                {
                    var fObj = new FileContentTransferObject()
                    {
                        FileContentType = FileFormat.WucAsi,
                        FileRecordType = FileRecordType.ASCII,
                        Data = new byte[] { data[0] },
                        SequenzNumber = i + 1,
                        Address = (uint)i,
                        IsDataValid = true
                    };
                    retVal.Add(fObj);
                }
            }
            return retVal;
        }

        protected IDCode ReadIDCodes(BinaryReader reader)
        {
            reader.ReadBytes(8);
            return null;
        }
        #endregion
    }
}
