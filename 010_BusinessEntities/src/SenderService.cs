/*
 * Test script step that sends one DiagnosticService with a repeat count, pauses before and after
 * sending, and a broadcast flag; it has no subitems. The byte stream properties copy the service's
 * active request or response message into a new array, rewrite the first byte and overwrite the
 * last with an XOR checksum. Their string forms show those bytes as hyphen-separated hex, with
 * short forms cut to 30 characters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace Business.Entities
{
    [Serializable]
    public class SenderService : TestTreeItem
    {
        private DiagnosticService _service;
        private int _repeatCount;
        private bool _broadcast;

        public override ITestSequenceItem Parent { get; set; }

        /// <summary>
        /// Pauses hold milliseconds, the unit LogTransformer uses when it sets them from DiffTime.
        /// </summary>
        [XmlAttribute]
        public int PreTransmissionSleepEndurance { get; set; }

        [XmlAttribute]
        public int PostTransmissionSleepEndurance { get; set; }

        public override bool SupportsRepeating
        {
            get { return true; }
        }

        public override bool IsLogical
        {
            get { return false; }
        }

        /// <summary>
        /// Reading or writing throws, since this step has no subitems.
        /// </summary>
        [XmlAttribute]
        public override IList<ITestSequenceItem> Items
        {
            get
            {
                throw new Exception("SenderService does not support Subitems!");
            }
            set
            {
                throw new Exception("SenderService does not support Subitems!");
            }
        }

        /// <summary>
        /// false is offered when the request message has bytes, true when a response message
        /// exists.
        /// </summary>
        public bool[] AvailableBroadcastStates
        {
            get
            {
                List<bool> broadcastStates = new List<bool>();

                if (Service.ActiveRequestMessage.Length > 0)
                {
                    broadcastStates.Add(false);
                }

                if (Service.ActiveResponseMessage != null)
                {
                    broadcastStates.Add(true);
                }

                return broadcastStates.ToArray();
            }
        }

        /// <summary>
        /// True when the current Broadcast value is among the available states.
        /// </summary>
        public bool CurrentConfigurationSupported
        {
            get
            {
                bool[] currentSupports = AvailableBroadcastStates;

                for (int i = 0; i < currentSupports.Length; i++)
                {
                    if (Broadcast == currentSupports[i])
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        [XmlAttribute]
        public DiagnosticService Service
        {
            get { return _service; }
            set { _service = value; }
        }

        [XmlAttribute]
        public override string Name
        {
            get { return _service.Name; }
            set { _service.Name = value; }
        }

        [XmlAttribute]
        public override int RepeatCount
        {
            get { return _repeatCount; }
            set { _repeatCount = value; }
        }

        [XmlAttribute]
        public bool Broadcast
        {
            get { return _broadcast; }
            set { _broadcast = value; }
        }

        /// <summary>
        /// XOR of all bytes but the last, which is the checksum slot; for 12 03 22 00 it is
        /// 0x12^0x03^0x22 = 0x33.
        /// </summary>
        private byte CalculateChecksum(byte[] stream)
        {
            byte checksum = 0;

            for (int i = 0; i < stream.Length - 1; i++)
            {
                checksum ^= stream[i];
            }

            return checksum;
        }

        /// <summary>
        /// Swaps the nibbles of the first byte, so 0x21 becomes 0x12, then writes the checksum; an
        /// empty request returns early.
        /// </summary>
        public byte[] SenderBytestream
        {
            get
            {
                byte[] sentStream = new byte[Service.ActiveRequestMessage.Length];
                Array.Copy(Service.ActiveRequestMessage, sentStream, sentStream.Length);
                if (sentStream.Length == 0) return sentStream;

                byte headerByte = sentStream[0];

                byte upperNibble = (byte)((headerByte & 0xF0) >> 4);
                byte lowerNibble = (byte)((headerByte & 0x0F) << 4);

                headerByte = (byte)(upperNibble | lowerNibble);
                sentStream[0] = headerByte;

                sentStream[sentStream.Length - 1] = CalculateChecksum(sentStream);

                return sentStream;
            }
        }

        /// <summary>
        /// Gives text such as 12-03-22-33; the stream is rebuilt on each read.
        /// </summary>
        public string SenderBytestreamAsString
        {
            get
            {
                if (SenderBytestream != null)
                {
                    return BitConverter.ToString(SenderBytestream);
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// Thirty characters cover ten bytes and a trailing hyphen.
        /// </summary>
        public string SenderBytestreamAsShortString
        {
            get
            {
                if (SenderBytestreamAsString.Length > 30)
                {
                    return SenderBytestreamAsString.Substring(0, 30) + "...";
                }
                else
                {
                    return SenderBytestreamAsString;
                }
            }
        }

        /// <summary>
        /// The first byte becomes the low nibble of RequestService.DefaultDataByteSourceTarget in
        /// both halves, e.g. 0x4 gives 0x44, an equal pair like those LogTransformer treats as
        /// broadcast. The checksum is then recomputed; an empty response is returned as is.
        /// </summary>
        public byte[] BroadcastBytestream
        {
            get
            {
                byte[] newStream = new byte[Service.ActiveResponseMessage.Length];
                Array.Copy(Service.ActiveResponseMessage, newStream, newStream.Length);

                if (newStream.Length > 0)
                {
                    byte targetAddress = newStream[0];
                    targetAddress = (byte)(RequestService.DefaultDataByteSourceTarget & 0x0F);
                    newStream[0] = (byte)((targetAddress << 4) | targetAddress);

                    newStream[newStream.Length - 1] = CalculateChecksum(newStream);
                }

                return newStream;
            }
        }

        public string BroadcastBytestreamAsString
        {
            get
            {
                if (BroadcastBytestream != null)
                {
                    return BitConverter.ToString(BroadcastBytestream);
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        public string BroadcastBytestreamAsShortString
        {
            get
            {
                if (BroadcastBytestreamAsString.Length > 30)
                {
                    return BroadcastBytestreamAsString.Substring(0, 30) + "...";
                }
                else
                {
                    return BroadcastBytestreamAsString;
                }
            }
        }

        /// <summary>
        /// Defaults: one repetition, no pause before, 500 after, not broadcast.
        /// </summary>
        public SenderService(DiagnosticService service)
        {
            Service = service;
            RepeatCount = 1;
            PreTransmissionSleepEndurance = 0;
            PostTransmissionSleepEndurance = 500;
            Broadcast = false;
        }
    }
}
