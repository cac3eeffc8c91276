/*
 * Stand-in for the UniTimer box on the W-BUS (a device of W-BUS version 3.9, which the session
 * hands to the UniTimer job). It sits on the K-Line peer (KLinePeer.cs) at the address the tester
 * talks to and answers from its own state: its device-specific data by ID (mode 49: the IDs, the
 * changeable IDs, read and write; a timer, IDs 0x20..0x3F, holds active, start and end time, every
 * other ID one byte), its clock (mode 46: read, set) and its error memory (mode 56: read, clear).
 * Requests are [mode, sub...]; answers are [mode|0x80, sub..., data], or [0x7F, mode, code].
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Stubs.Peer
{
    public sealed class UniTimer : IDisposable
    {
        private readonly KLinePeer peer;

        public byte VersionMajor = 3, VersionMinor = 9;
        /// <summary>device-specific data: value bytes by ID</summary>
        public SortedDictionary<byte, byte[]> Data = new SortedDictionary<byte, byte[]>
        {
            { 0x01, new byte[] { 2 } },                   // software version
            { 0x02, new byte[] { 1 } },                   // error status shown: stored,
            { 0x03, new byte[] { 1 } },                   // current,
            { 0x04, new byte[] { 0 } },                   // causing
            { 0x10, new byte[] { 1 } },                   // basic settings
            { 0x11, new byte[] { 1 } },                   // temperature sensor: the external W-BUS sensor
            { 0x20, new byte[] { 1, 6, 30, 8, 0 } },      // Monday timer 1: active, 06:30 to 08:00
            { 0x21, new byte[] { 0, 7, 0, 7, 45 } },      // Tuesday timer 1
        };
        /// <summary>the IDs that can be written</summary>
        public HashSet<byte> Changeable = new HashSet<byte> { 0x10, 0x11, 0x20, 0x21 };
        public byte Hour = 12, Minute = 34, Second = 56;
        public List<byte> Errors = new List<byte> { 0x21, 0x05 };

        public UniTimer(string port, byte address)
        {
            peer = new KLinePeer(port, address) { Answerer = Answer };
        }

        /// <summary>telegrams received (data bytes), in order</summary>
        public List<byte[]> Received { get { return peer.Received; } }

        private static int Length(byte id)
        {
            return id >= 0x20 && id <= 0x3F ? 5 : 1;
        }

        public byte[] Answer(byte[] request)
        {
            byte mode = request[0];
            byte sub = request.Length > 1 ? request[1] : (byte)0;
            var answer = new List<byte> { (byte)(mode | 0x80), sub };
            lock (this)
            {
                if (mode == 0x51 && sub == 0x0A)
                    answer.AddRange(new[] { VersionMajor, VersionMinor });
                else if (mode == 0x49 && (sub == 0x01 || sub == 0x02))
                    answer.AddRange(Data.Keys.Where(id => sub == 0x01 || Changeable.Contains(id)));
                else if (mode == 0x49 && sub == 0x03)
                {
                    foreach (byte id in request.Skip(2))
                    {
                        if (!Data.ContainsKey(id))
                            return new byte[] { 0x7F, mode, 0x31 };
                        answer.Add(id);
                        answer.AddRange(Data[id]);
                    }
                }
                else if (mode == 0x49 && sub == 0x04)
                {
                    for (int at = 2; at < request.Length; at += 1 + Length(request[at]))
                    {
                        byte id = request[at];
                        if (!Changeable.Contains(id) || at + Length(id) >= request.Length)
                            return new byte[] { 0x7F, mode, 0x31 };
                        Data[id] = request.Skip(at + 1).Take(Length(id)).ToArray();
                        answer.Add(id);
                    }
                }
                else if (mode == 0x46 && sub == 0x01)
                    answer.AddRange(new[] { Hour, Minute, Second });
                else if (mode == 0x46 && sub == 0x02 && request.Length > 3)
                {
                    Hour = request[2];
                    Minute = request[3];
                    Second = 0;
                }
                else if (mode == 0x56 && sub == 0x01)
                {
                    answer.Add((byte)Errors.Count);
                    foreach (byte code in Errors)
                        answer.AddRange(new byte[] { code, 1, 1, 0, 2 });
                }
                else if (mode == 0x56 && sub == 0x03)
                    Errors.Clear();
                else
                    return new byte[] { 0x7F, mode, 0x33 };
            }
            return answer.ToArray();
        }

        public void Dispose()
        {
            peer.Dispose();
        }
    }
}
