using Business.Entities;
using Business.Entities.FileIO;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using DataAccess.FileIO.Parser;

namespace DataAccess.FileIO.source.Service.Formatter
{
    /// <summary>
    /// The writing half of the WUC formatter and the flash record, laid out as the reader reads them.
    /// </summary>
    public partial class WucFileFormatter
    {
        private const int EOL_SIZE = 4096;

        /// <summary>
        /// Writes a collection of WucObjects. The body is stored as it is (DataSizeCompressed equals
        /// DataSize): only the decompressing half of the LZW codec is named in the tree.
        /// </summary>
        public void Serialize(Stream serializationStream, object graph)
        {
            byte[] data;
            using (var dataStream = new MemoryStream())
            {
                var dataWriter = new BinaryWriter(dataStream);
                foreach (WucObject wucObj in (IEnumerable<WucObject>)graph)
                {
                    dataWriter.Write(CFGFILE_REC_ID);
                    WriteWucObject(dataWriter, wucObj);
                    if (wucObj.EOLData != null && wucObj.EOLData.Count > 0)
                    {
                        dataWriter.Write(CFGFILE_EOL_ID);
                        WriteEOLData(dataWriter, wucObj.EOLData);
                    }
                    if (wucObj.FlashData != null && wucObj.FlashData.Count > 0)
                    {
                        dataWriter.Write(CFGFILE_HEX_ID);
                        WriteFlashData(dataWriter, wucObj.FlashData);
                    }
                }
                dataWriter.Flush();
                data = dataStream.ToArray();
            }

            var writer = new BinaryWriter(serializationStream);
            writer.Write(MAGIC_HEADER_ID);
            writer.Write((uint)16);
            writer.Write((uint)data.Length);
            writer.Write((uint)data.Length);
            writer.Write(data);
            writer.Flush();
        }

        protected void WriteWucObject(BinaryWriter writer, WucObject wucObj)
        {
            WriteText(writer, wucObj.DeviceID, 16);
            WriteText(writer, wucObj.RecordID, 16);
            WriteText(writer, wucObj.SoftwareID, 16);
            WriteText(writer, wucObj.SoftwareVersion, 8);
            WriteText(writer, wucObj.SoftwareReleaseDate, 8);
            WriteText(writer, wucObj.SoftwareLabel, 16);
            WriteText(writer, wucObj.EOLPath, 256);
            WriteText(writer, wucObj.FlashPath, 256);
            writer.Write(wucObj.DummyA);
            writer.Write(wucObj.DummyB);
            writer.Write((int)wucObj.CPU);
            writer.Write(wucObj.FlashStartAddress);
            writer.Write(wucObj.FlashEndAddress);
            writer.Write(new byte[8]); // IDCode, which the reader skips
            writer.Write((UInt16)0); // Padding
        }

        private static void WriteText(BinaryWriter writer, string text, int length)
        {
            var bytes = Encoding.ASCII.GetBytes(text ?? string.Empty);
            Array.Resize(ref bytes, length);
            writer.Write(bytes);
        }

        /// <summary>
        /// 4096 pairs (value, flag); flag 0xFF marks an address that holds a value.
        /// </summary>
        protected void WriteEOLData(BinaryWriter writer, IEnumerable<FileContentTransferObject> eolData)
        {
            var pairs = new byte[EOL_SIZE * 2];
            foreach (var item in eolData.Where(i => i.Address < EOL_SIZE && i.Data != null && i.Data.Length > 0))
            {
                pairs[item.Address.Value * 2] = item.Data[0];
                pairs[item.Address.Value * 2 + 1] = 0xFF;
            }
            writer.Write(pairs);
        }

        /// <summary>
        /// The flash record: an Int32 length, then the flash file as Intel-HEX text.
        /// </summary>
        protected void WriteFlashData(BinaryWriter writer, IEnumerable<FileContentTransferObject> flashData)
        {
            var hexFile = Encoding.ASCII.GetBytes(new IntelHexParser().CreateFileFormat(
                flashData.Where(i => i.FileRecordType != FileRecordType.EndOfFile), 0));
            writer.Write(hexFile.Length);
            writer.Write(hexFile);
        }

        protected List<FileContentTransferObject> ReadFlashData(BinaryReader reader)
        {
            string hexFile = Encoding.ASCII.GetString(reader.ReadBytes(reader.ReadInt32()));
            return (new IntelHexParser().Parse(hexFile) ?? new FileContentTransferObject[0]).ToList();
        }
    }
}
