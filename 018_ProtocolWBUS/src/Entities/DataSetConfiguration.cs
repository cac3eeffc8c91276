/*
 * Cursor of a block transfer over a memory range: the range (StartAddress..EndAddress), the
 * current address and block, the data read or to be written (ListOfData, one byte per address)
 * and the baud rate of the block mode. ++ moves on to the next block.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Business.Entities
{
    public class DataSetConfiguration
    {
        public DataSetConfiguration(BlockmodeType type)
        {
            Type = type;
            ListOfData = new List<FileContentTransferObject>();
            Baudrate = Baudrate.b2400;
            // the old block mode moves one byte a telegram, the memory access mode a block
            BlockLength = (byte)(type == BlockmodeType.BTM || type == BlockmodeType.KL15LP1 ? 1 : 16);
        }

        public BlockmodeType Type { get; private set; }
        public Baudrate Baudrate { get; set; }
        public uint StartAddress { get; set; }
        public uint EndAddress { get; set; }
        public uint MinStartAddress { get; set; }
        public uint MaxEndAddress { get; set; }
        public uint CurrentAddress { get; set; }
        public byte BlockLength { get; set; }
        public List<FileContentTransferObject> ListOfData { get; set; }

        /// <summary>memory bank of the current address (its high byte)</summary>
        public byte CurrentBank { get { return (byte)(CurrentAddress >> 8); } }
        public byte CurrentAddressLowLowByte { get { return (byte)CurrentAddress; } }
        public ushort CurrentAddressLowHighLowLowByte { get { return (ushort)CurrentAddress; } }
        public ushort CurrentAddressHighLowLowHighByte { get { return (ushort)CurrentAddress; } }

        /// <summary>length of the current block, 0 past the end of the range</summary>
        public byte CurrentBlocklength
        {
            get { return (byte)Math.Max(0, Math.Min(BlockLength, EndAddress - (long)CurrentAddress + 1)); }
        }

        public byte CurrentBlockLengthForWriting
        {
            get { return (byte)CurrentDatabytesForWriting.Length; }
        }

        /// <summary>the data of the current block</summary>
        public byte[] CurrentDatabytesForWriting
        {
            get
            {
                long end = CurrentAddress + CurrentBlocklength;
                return ListOfData.Where(d => d.Address >= CurrentAddress && d.Address < end).OrderBy(d => d.Address)
                                 .SelectMany(d => d.Data).Take(CurrentBlocklength).ToArray();
            }
        }

        /// <summary>number of blocks in the range</summary>
        public int MaxProgressValue
        {
            get { return (int)Math.Max(0, (EndAddress - (long)StartAddress + BlockLength) / BlockLength); }
        }

        /// <summary>ends the transfer: the cursor stands past the range</summary>
        public void Finished()
        {
            CurrentAddress = EndAddress + 1;
        }

        public static DataSetConfiguration operator ++(DataSetConfiguration configuration)
        {
            configuration.CurrentAddress += Math.Max((byte)1, configuration.CurrentBlocklength);
            return configuration;
        }
    }

    /// <summary>
    /// The EOL data set (EEPROM): its size and the checksum cell and range.
    /// </summary>
    public class DataSetConfigurationEOL : DataSetConfiguration
    {
        private uint eolSize;

        public DataSetConfigurationEOL(BlockmodeType type)
            : base(type)
        {
        }

        /// <summary>size of the EOL data; the range runs from the start address over that size</summary>
        public uint EOLSize
        {
            get { return eolSize; }
            set
            {
                eolSize = value;
                EndAddress = MaxEndAddress = StartAddress + Math.Max(1u, value) - 1;
            }
        }

        public uint ChecksumAdress { get; set; }
        public uint ChecksumStartAdress { get; set; }
        public uint ChecksumEndAddress { get; set; }

        /// <summary>
        /// Takes the data to write, one byte per address; addresses between them get the fill byte.
        /// </summary>
        public void AddData(List<FileContentTransferObject> data, byte fill)
        {
            var bytes = new SortedDictionary<uint, byte>();
            foreach (FileContentTransferObject record in data.Where(d => d.Address.HasValue && d.Data != null))
                for (int i = 0; i < record.Data.Length; i++)
                    bytes[(uint)(record.Address.Value + i)] = record.Data[i];
            ListOfData.Clear();
            if (bytes.Count == 0)
                return;
            StartAddress = MinStartAddress = CurrentAddress = bytes.Keys.First();
            EndAddress = MaxEndAddress = bytes.Keys.Last();
            for (uint address = StartAddress; address <= MaxEndAddress; address++)
            {
                byte value;
                ListOfData.Add(new FileContentTransferObject { Address = address, Data = new[] { bytes.TryGetValue(address, out value) ? value : fill } });
            }
        }
    }

    /// <summary>
    /// A flash image; the range is set by the job that writes it.
    /// </summary>
    public class DataSetConfigurationFlash : DataSetConfiguration
    {
        public DataSetConfigurationFlash(BlockmodeType type, object flashData)
            : base(type)
        {
            FlashData = flashData;
        }

        public object FlashData { get; private set; }
    }
}
