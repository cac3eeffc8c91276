/*
 * The heater's history data (part of the heater stand-in, WBusHeater.cs): 25 records, read one at
 * a time with [0x56, 0x06, record] and answered [0xD6, 0x06, record, data]. Records 5 and 6 hold
 * times (minutes, seconds), record 23 dates (year, month, day), every other record a 16-bit value.
 */
using System.Collections.Generic;
using System.Linq;

namespace Stubs.Peer
{
    public sealed partial class WBusHeater
    {
        /// <summary>the history records by number: their data bytes</summary>
        public Dictionary<byte, byte[]> History = Enumerable.Range(1, 25).ToDictionary(i => (byte)i, i =>
            i == 5 ? new byte[] { 12, 30, 7, 5 } : i == 6 ? new byte[] { 45, 0 } : i == 23 ? new byte[] { 20, 6, 15, 21, 1, 2 } : Bytes((ushort)(i * 100)).ToArray());

        private byte[] HistoryData(byte[] request)
        {
            if (request[0] != 0x56 || request.Length < 3 || request[1] != 0x06)
                return null;
            byte[] record;
            if (!History.TryGetValue(request[2], out record))
                return new byte[] { 0x7F, 0x56, 0x31 };
            return Concat(new byte[] { 0xD6, 0x06, request[2] }, record);
        }
    }
}
