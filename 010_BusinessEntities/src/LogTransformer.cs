/*
 * Turns log entries, each holding a space-separated hex message, into diagnostic services and a
 * generated test script on the tree view model. Transform walks LogEntries once. It filters
 * entries by source nibble or protocol type and strips the checksum, plus the prefix when present.
 * Each new byte pattern becomes a DiagnosticService, from the creator or built from the raw bytes,
 * and each service gets one SenderService whose count rises with every matching entry. The public
 * Transform overload sets whether the first two bytes are an address and length prefix. The
 * Extract methods scan the same entries for choices a caller can offer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using System.Diagnostics;

namespace Business.Entities
{
    public class LogTransformer
    {
        /// <summary>
        /// True means each message starts with an address byte and a length byte; both public
        /// Transform overloads set it before running.
        /// </summary>
        private bool _lengthAndAddressPrefixEnabled = true;
        public bool LengthAndAddressPrefixEnabled
        {
            get { return _lengthAndAddressPrefixEnabled; }
            set { _lengthAndAddressPrefixEnabled = value; }
        }

        IDiagnosticServiceCreator _diagnosticServiceCreator;
        public IDiagnosticServiceCreator DiagnosticServiceCreator
        {
            get { return _diagnosticServiceCreator; }
            set { _diagnosticServiceCreator = value; }
        }

        IEnumerable<LogEntry> _logEntries;
        public IEnumerable<LogEntry> LogEntries
        {
            get { return _logEntries; }
            set { _logEntries = value; }
        }

        IDiagnosticServiceTreeViewModel _model;
        public IDiagnosticServiceTreeViewModel Model
        {
            get { return _model; }
            set { _model = value; }
        }

        IList<DiagnosticService> _diagnosticServices;
        public IList<DiagnosticService> DiagnosticServices
        {
            get { return _diagnosticServices; }
            set { _diagnosticServices = value; }
        }

        public LogTransformer(IEnumerable<LogEntry> logEntries, IDiagnosticServiceTreeViewModel model, IDiagnosticServiceCreator diagnosticServiceCreator)
        {
            _logEntries = logEntries;
            _model = model;
            _diagnosticServiceCreator = diagnosticServiceCreator;
        }

        /// <summary>
        /// Parses every token, prefix and checksum included, so the result has one byte per token;
        /// the flag only raises the minimum token count from one to three. Any unparsable token,
        /// such as the empty token a double space produces, makes the whole result null. Example:
        /// "21 04 3E 00 1B" gives five bytes starting with 0x21.
        /// </summary>
        public static byte[] GetMessageAsByteArray(string message, bool addressAndLengthPrefixPresent)
        {
            byte[] ret;

            int start = addressAndLengthPrefixPresent ? 2 : 0;
            string[] bytes = message.Split(new char[] { ' ' });

            if (bytes.Length < start + 1)
            {
                return null;
            }

            ret = new byte[bytes.Length];
            int retindex = 0;

            for (int ii = 0; ii < bytes.Length; ++ii)
            {
                try
                {
                    ret[retindex++] = byte.Parse(bytes[ii], NumberStyles.HexNumber);
                }
                catch (Exception)
                {
                    // parse error => no valid byte => ignore this message
                    return null;
                }

            }

            return ret;

        }

        /// <summary>
        /// Upper nibble for the source and lower nibble for the target, so 0x21 gives source 2 and
        /// target 1.
        /// </summary>
        public static byte GetSourceAddress(byte fullByte)
        {
            byte source = (byte)((fullByte & 0xF0) >> 4);
            return source;
        }

        public static byte GetTargetAddress(byte fullByte)
        {
            byte target = (byte)(fullByte & 0x0F);
            return target;
        }

        public static void ExtractAddressNibbles(byte fullByte, out byte source, out byte target)
        {
            source = GetSourceAddress(fullByte);
            target = GetTargetAddress(fullByte);
        }



        /// <summary>
        /// Reads both nibbles from the first byte of a prefixed message; on fewer than three tokens
        /// or a bad token both are 0 and false is returned so callers skip the entry.
        /// </summary>
        public static bool ExtractAddressByte(string message, out byte bSource, out byte bTarget)
        {
            bool ret = true;

            byte[] bytes = GetMessageAsByteArray(message, true);

            if (bytes == null)
            {
                bSource = 0;
                bTarget = 0;
                ret = false;
            }
            else
            {
                ExtractAddressNibbles(bytes[0], out bSource, out bTarget);
            }

            return ret;
        }

        /// <summary>
        /// A pair whose nibbles are equal, such as 0x33, counts as broadcast.
        /// </summary>
        private bool IsBroadcastAddressPair(byte addressPair)
        {
            int source = System.Convert.ToInt32((addressPair & 0xF0) >> 4);
            int target = System.Convert.ToInt32(addressPair & 0xF);

            bool broadcastAddressPair;

            broadcastAddressPair = source == target;

            return broadcastAddressPair;
        }

        private bool IsBroadcastAddressPair(byte source, byte target)
        {
            return source == target;
        }

        /// <summary>
        /// Each call adds a new TestSequence holding one TestScript to the model. dict maps message
        /// text to its DiagnosticService for the sender step.
        /// </summary>
        private bool Transform(Dictionary<string, DiagnosticService> dict, byte simulatedAddress, ProtocolServiceType protocolServiceType)
        {
            //create empty service sequence
            TestSequence ts = new TestSequence("Generierte Sequenz");
            TestScript tscript = new TestScript("Generiertes TestScript");
            ts.addItem(tscript);
            _model.AddTestSequenceItem(ts);

            bool tlInit = true;

            // Ordered by ComparableByteArray, so messages with the same first byte and payload are
            // converted once even if their length byte or checksum differs.
            SortedSet<ComparableByteArray> duplicates = new SortedSet<ComparableByteArray>();

            Stopwatch sw = new Stopwatch();
            sw.Start();

            foreach (LogEntry logEntry in LogEntries)
            {
                try
                {

                    byte tsSource = 0;
                    byte tsTarget = 0;
                    // Without the prefix no address is read and source and target stay 0.
                    if (_lengthAndAddressPrefixEnabled)
                    {
                        if (!ExtractAddressByte(logEntry.Service, out tsSource, out tsTarget))
                        {
                            continue;
                        }
                    }

                    // With the prefix an entry passes on a matching source nibble or protocol
                    // type; without it only the protocol type counts.
                    if ((tsSource == simulatedAddress && _lengthAndAddressPrefixEnabled) || (logEntry.ProtocolType == protocolServiceType))
                    {
                        ComparableByteArray comparableByteArray = ComparableByteArray.CreateComparableByteArray(logEntry.Service, _lengthAndAddressPrefixEnabled);

                        //Convert message to DiagnosticService
                        byte[] messageArray = GetMessageAsByteArray(logEntry.Service, _lengthAndAddressPrefixEnabled);

                        // The last byte is taken as checksum and dropped.
                        byte[] messageOmitChecksum = new byte[messageArray.Length - 1];
                        System.Array.Copy(messageArray, messageOmitChecksum, messageOmitChecksum.Length);
                        messageArray = messageOmitChecksum;

                        // Removing address and length bytes if in TL-Mode
                        if (_lengthAndAddressPrefixEnabled)
                        {
                            // Example: 21 04 3E 00 1B becomes 21 04 3E 00 and then 3E 00; the
                            // nibbles 2 and 1 were read beforehand.
                            byte[] messageOmitAddressAndLengthByte = new byte[messageArray.Length - 2];
                            System.Array.Copy(messageArray, 2, messageOmitAddressAndLengthByte, 0, messageOmitAddressAndLengthByte.Length);
                            messageArray = messageOmitAddressAndLengthByte;
                        }


                        DiagnosticService ds = null;
                        string svcname;
                        Exception ex;


                        //get diagnostic service
                        if (!duplicates.Contains(comparableByteArray))
                        {
                            svcname = string.Empty;
                            ex = null;

                            // A throwing converter is handled like a null result, with a fixed
                            // fallback name.
                            try 
                            {
                                ds = _diagnosticServiceCreator.ConvertAnyMessageToDiagnosticService(messageArray, out svcname, out ex);
                            }
                            catch (Exception)
                            {
                                svcname = "Unbekannter Service";
                            }

                            // The generic service's timeout is DiffTime in whole milliseconds, and
                            // its request or response carries every payload byte as an active
                            // SingleParameter.
                            if (ds == null)
                            {
                                ds = _model.CreateDiagnosticService(svcname);
                                ds.Timeout = (int)logEntry.DiffTime.TotalMilliseconds;

                                BaseService rr = null;

                                // With the prefix, a differing pair becomes response or request by
                                // IsResponse; an equal pair is always a response, typed by
                                // AssignServiceType with RT_Response as fallback. Without the
                                // prefix only IsResponse decides.
                                if (_lengthAndAddressPrefixEnabled)
                                {
                                    if (!IsBroadcastAddressPair(comparableByteArray.AddressByte))
                                    {
                                        if (_diagnosticServiceCreator.IsResponse(messageArray))
                                        {
                                            rr = new ResponseService();
                                            rr.Type = PelteNix.ODXData.RequestResponseType.RT_Response;
                                        }
                                        else
                                        {
                                            rr = new RequestService();
                                        }
                                    }
                                    else //simulated
                                    {
                                        rr = new ResponseService();
                                        bool couldBeAssigned = _diagnosticServiceCreator.AssignServiceType(rr, messageArray);

                                        if (rr.Type == PelteNix.ODXData.RequestResponseType.RT_Undefined || couldBeAssigned == false)
                                        {
                                            rr.Type = PelteNix.ODXData.RequestResponseType.RT_Response;
                                        }
                                    }
                                }
                                else
                                {
                                    if (_diagnosticServiceCreator.IsResponse(messageArray))
                                    {
                                        rr = new ResponseService();
                                        rr.Type = PelteNix.ODXData.RequestResponseType.RT_Response;
                                    }
                                    else
                                    {
                                        rr = new RequestService();
                                    }

                                   
                                }

                                foreach (byte b in comparableByteArray.Array)
                                {
                                    Parameter newParameter = new SingleParameter();
                                    newParameter.ParameterCodedValue = b;
                                    newParameter.IsActive = true;
                                    rr.AddNewParameter(newParameter);
                                }

                                ds.AddRequestResponse(rr);
                            }

                            // Converted and generic services both go to the model, and the pattern
                            // is recorded.
                            _model.AddDiagnosticService(ds);
                            duplicates.Add(comparableByteArray);
                        }





                        // The mapping is stored once per pattern, under its first entry's text. A
                        // later entry with that pattern but different text has no key; if it
                        // reaches the dict lookups below, KeyNotFoundException is thrown and the
                        // catch skips it.
                        if (ds != null)
                        {
                            //kind of redundant
                            dict[logEntry.Service] = ds;
                        }


                        //Add SenderService
                        byte source = tsSource;
                        byte target = tsTarget;

                        // Cases: without the prefix, any non-response; with it, a response on an
                        // equal pair or a request on a differing pair. Without the prefix source
                        // and target are both 0, which keeps the last clause false.
                        if ((!_lengthAndAddressPrefixEnabled && !_diagnosticServiceCreator.IsResponse(messageArray)) || //non-TL
                            (_lengthAndAddressPrefixEnabled && IsBroadcastAddressPair(source, target) && _diagnosticServiceCreator.IsResponse(messageArray)) || //TL-Sim - Response
                            (!IsBroadcastAddressPair(source, target) && _diagnosticServiceCreator.IsRequest(messageArray)) //TL - Request
                            )
                        {
                            SenderService theSenderService = null;


                            // The match is by reference to the same DiagnosticService, so a
                            // service already in the script only has its count raised.
                            if (dict.ContainsKey(logEntry.Service))
                            {
                                foreach (ITestSequenceItem item in tscript.Items)
                                {
                                    if (item is SenderService)
                                    {
                                        SenderService senderService = item as SenderService;

                                        if (senderService.Service == dict[logEntry.Service])
                                        {
                                            theSenderService = senderService;
                                            break;
                                        }
                                    }
                                }
                            }


                            

                            // A new SenderService starts at 0 so the increment makes it 1; its
                            // post pause is the entry's DiffTime in milliseconds instead of the
                            // constructor's 500, and it is broadcast only for an equal pair in
                            // prefix mode.
                            if (theSenderService == null)
                            {
                                theSenderService = new SenderService(dict[logEntry.Service]);

                                theSenderService.RepeatCount = 0;
                                
                                theSenderService.Broadcast = LengthAndAddressPrefixEnabled && IsBroadcastAddressPair(comparableByteArray.AddressByte);
                                
                                theSenderService.PreTransmissionSleepEndurance = 0;
                                theSenderService.PostTransmissionSleepEndurance = (int)logEntry.DiffTime.TotalMilliseconds;

                                tscript.addItem(theSenderService);
                            }

                            // Three matching entries give RepeatCount 3, while the pause stays
                            // that of the first.
                            theSenderService.RepeatCount++;
                        }


                    }
                }
                catch (OverflowException)
                {
                    continue;
                }
                catch (KeyNotFoundException)
                {
                    continue;
                }
                catch (FormatException)
                {
                    continue;
                }
            
            }

            sw.Stop();

            // tlInit is never changed, so a finished pass returns true.
            return tlInit;
        }

        /// <summary>
        /// Keeps the first SenderService, removes the rest from the script and gives the first the
        /// list size and the truncated mean pause. Example: pauses 100, 200 and 250 give
        /// RepeatCount 3 and pause 183. The list must not be empty.
        /// </summary>
        private void RemoveDuplicateSenderServices(TestScript testScript, List<SenderService> senderServices)
        {
            int repeatCount = senderServices.Count;

            int totalInterval = 0;
            senderServices.ForEach((r) => { totalInterval += r.PostTransmissionSleepEndurance; });
            int averageInterval = (int)((double)totalInterval / (double)repeatCount);

            for (int i = 1; i < senderServices.Count; i++)
            {
                testScript.removeItem(senderServices[i]);
            }

            senderServices[0].RepeatCount = repeatCount;
            senderServices[0].PostTransmissionSleepEndurance = averageInterval;
        }

        private void Init()
        {
        }

        /// <summary>
        /// Keeps only entries of the chosen protocol type; simulatedAddress plays no part in this
        /// mode.
        /// </summary>
        public bool Transform(ProtocolServiceType selectedProtocolServiceType)
        {
            _lengthAndAddressPrefixEnabled = false;

            Dictionary<string, DiagnosticService> dict = new Dictionary<string, DiagnosticService>();

            byte simulatedAddress = 0x00;

            return Transform(dict, simulatedAddress, selectedProtocolServiceType);
        }

        /// <summary>
        /// Keeps entries whose source nibble equals simulatedAddress, plus entries of type Info.
        /// </summary>
        public bool Transform(byte simulatedAddress)
        {
            _lengthAndAddressPrefixEnabled = true;

            Dictionary<string, DiagnosticService> dict = new Dictionary<string, DiagnosticService>();

            return Transform(dict, simulatedAddress, ProtocolServiceType.Info);
        }

        /// <summary>
        /// Collects distinct Tx and RX types in order of first appearance and stops once it has
        /// two, so the result has at most two items.
        /// </summary>
        public ProtocolServiceType[] ExtractAvailableProtocolServiceTypes()
        {
            List<ProtocolServiceType> protocolServiceTypes = new List<ProtocolServiceType>();

            foreach (LogEntry logEntry in LogEntries)
            {
                if (logEntry.ProtocolType == ProtocolServiceType.Tx || logEntry.ProtocolType == ProtocolServiceType.RX)
                {
                    if (!protocolServiceTypes.Contains(logEntry.ProtocolType))
                    {
                        protocolServiceTypes.Add(logEntry.ProtocolType);
                    }
                }

                if (protocolServiceTypes.Count >= 2)
                {
                    break;
                }
            }

            return protocolServiceTypes.ToArray();
        }

        /// <summary>
        /// Returns distinct source nibbles (0 to 15) from non-Info entries that parse as prefixed
        /// messages; the out parameter named addressByte holds only the upper nibble.
        /// </summary>
        public byte[] ExtractAvailableAddresses()
        {
            List<byte> foundUniqueAddresses = new List<byte>();

            foreach (LogEntry logEntry in LogEntries)
            {
                byte addressByte;
                byte t;

                if (logEntry.ProtocolType == ProtocolServiceType.Info)
                {
                    continue;
                }

                if (!ExtractAddressByte(logEntry.Service, out addressByte, out t))
                {
                    continue;
                }

                if (!foundUniqueAddresses.Contains(addressByte))
                {
                    foundUniqueAddresses.Add(addressByte);
                }
            }

            return foundUniqueAddresses.ToArray();
        }


        private class ComparableByteArray : IComparable<ComparableByteArray>
        {
            private byte[] _array;
            public byte[] Array
            {
                get { return _array; }
                set { _array = value; }
            }

            private byte _addressByte;
            public byte AddressByte
            {
                get { return _addressByte; }
                set { _addressByte = value; }
            }

            /// <summary>
            /// Compares only the addressbyte and the array part
            /// </summary>
            /// <param name="array2"></param>
            /// <returns></returns>
            public int CompareTo(ComparableByteArray array2)
            {
                // Orders by address byte, then payload length, then byte by byte; 0 means the
                // SortedSet treats both as one pattern.
                if (AddressByte < array2.AddressByte)
                {
                    return -1;
                }

                if (AddressByte > array2.AddressByte)
                {
                    return 1;
                }

                if (_array.Length < array2.Array.Length)
                {
                    return -1;
                }

                if (_array.Length > array2.Array.Length)
                {
                    return 1;
                }

                for (int i = 0; i < _array.Length; i++)
                {
                    if (_array[i] < array2.Array[i])
                    {
                        return -1;
                    }

                    if (_array[i] > array2.Array[i])
                    {
                        return 1;
                    }
                }

                return 0;
            }

            private ComparableByteArray(byte[] array, byte addressByte)
            {
                _array = array;
                _addressByte = addressByte;
            }

            /// <summary>
            /// Keeps tokens from index start up to the one before the last, so prefix and checksum
            /// are left out. With the prefix "21 04 3E 00 1B" gives payload 3E 00 and address byte
            /// 0x21; without it the payload is 21 04 3E 00. Fewer than start+1 tokens return null,
            /// and a bad token throws to the caller.
            /// </summary>
            public static ComparableByteArray CreateComparableByteArray(string service, bool addressAndLengthPrefixPresent)
            {
                int start = addressAndLengthPrefixPresent ? 2 : 0;
                string[] bytes = service.Split(new char[] { ' ' });
                if (bytes.Length < start + 1)
                {
                    return null;
                }

                byte[] newByteArray = new byte[bytes.Length - (start + 1)];
                int newByteArrayIndex = 0;

                for (int i = start; i < bytes.Length - 1; i++)
                {
                    newByteArray[newByteArrayIndex++] = byte.Parse(bytes[i], NumberStyles.HexNumber);
                }

                // The whole first token is kept, so both nibbles take part in the comparison.
                byte sourceAddress = byte.Parse(bytes[0], NumberStyles.HexNumber);

                return new ComparableByteArray(newByteArray, sourceAddress);
            }
        }
    }
}
