/*
 * Checks how a communicator picks its protocol and driver, and how frames are packed.
 * Communicators are created empty, with a layer and device code, or through WithRootProtocol,
 * which renames the ODX protocol so the choice by name can be tested. The frame test packs and
 * unpacks KWP2000, ISO-TP and Infineon TP payloads without any communicator.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using PelteNix;
using PelteNix.Drivers;
using PelteNix.ODXData;
using PelteNix.Protocols;
using PelteNix.Protocols.Frames;
using Xunit;

namespace PelteNix.Tests
{
    /// <summary>communicator set-up: protocol and driver found by name from the ODX and the device code</summary>
    public class ProtocolTests
    {
        /// <summary>
        /// Loads Test.odx, renames the first PROTOCOL's short name and adds the document as a
        /// database named after that protocol, so every call within one system uses a different
        /// database name. Comparam specs are read from DataDir. The call throws when no protocol
        /// fits the name or the driver does not suit the protocol.
        /// </summary>
        internal static ODXCommunicator WithRootProtocol(ODXCommSystem sys, string protocolShortName, string deviceCode)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(OdxTests.OdxFile);
            doc.SelectSingleNode("//PROTOCOL/SHORT-NAME").InnerText = protocolShortName;
            sys.addDatabase(protocolShortName, doc, "memory", delegate(string docRef, out string sourceInfo)
            {
                sourceInfo = docRef;
                XmlDocument spec = new XmlDocument();
                spec.Load(Path.Combine(OdxTests.DataDir, docRef + ".odx-c"));
                return spec;
            });
            return sys.createCommunicator(protocolShortName, "Heater", deviceCode);
        }

        [Fact]
        public void Communicator_ChangesLayerAndDeviceCode()
        {
            using (ODXCommSystem sys = new ODXCommSystem(OdxTests.NewLogDir(), 65536, 2, 2))
            {
                sys.addDatabase("db", OdxTests.OdxFile);
                // Created without arguments, the communicator carries Dummy_Protocol and is not
                // valid until it has a layer and a device code.
                ODXCommunicator comm = sys.createCommunicator();
                Assert.Equal("Dummy_Protocol", comm.Protocol.GetType().Name);
                Assert.False(comm.hasValidDiagLayerAndDeviceCode());
                List<string> events = new List<string>();
                // The handlers are attached after creation. The asserts below only show that each
                // event was seen by the end, not which call raised it.
                comm.DiagLayerChanged += (s, e) => events.Add("layer");
                comm.DeviceCodeChanged += (s, e) => events.Add("device");

                // The part of the device code before the colon picks StdRS232_Driver; the rest
                // names the port.
                comm.changeDiagnosticLayerAndDeviceCode("db", "Heater", "StdRS232:/dev/ttyS7");
                Assert.IsType<SimpleKLine_Protocol>(comm.Protocol);
                Assert.IsType<StdRS232_Driver>(comm.Protocol.Driver);
                Assert.Equal("Heater", comm.DiagLayerName);
                Assert.Equal("StdRS232:/dev/ttyS7", comm.DeviceCode);

                comm.changeDeviceCode("StdRS232:/dev/ttyS8");
                Assert.Equal("StdRS232:/dev/ttyS8", comm.DeviceCode);
                Assert.Contains("device", events);
                Assert.Contains("layer", events);

                comm.clearDiagnosticLayer();
                Assert.False(comm.hasValidDiagLayerAndDeviceCode());
                // A driver name that matches no driver makes creation throw.
                Assert.ThrowsAny<Exception>(() => sys.createCommunicator("db", "Heater", "NoSuchDriver:COM1"));
            }
        }

        [Fact]
        public void Protocols_AreSelectedFromTheRootProtocolName()
        {
            using (ODXCommSystem sys = new ODXCommSystem(OdxTests.NewLogDir(), 65536, 2, 2))
            {
                // The protocol class follows the root protocol's short name; "LinOnBoard" maps to
                // DiagLin_Protocol.
                Assert.IsType<SimpleKLine_Protocol>(WithRootProtocol(sys, "SimpleKLine", "StdRS232:COM1").Protocol);
                Assert.IsType<Kwp2000_Protocol>(WithRootProtocol(sys, "Kwp2000", "StdRS232:COM1").Protocol);
                Assert.IsType<DiagLin_Protocol>(WithRootProtocol(sys, "LinOnBoard", "StdRS232:COM1").Protocol);
                // ISO-TP needs a CAN driver; the RS232 driver is a K-Line driver
                Assert.ThrowsAny<Exception>(() => WithRootProtocol(sys, "IsoTp", "StdRS232:COM1"));
                Assert.ThrowsAny<Exception>(() => WithRootProtocol(sys, "NoSuchProtocol", "StdRS232:COM1"));
            }
        }

        [Fact]
        public void Frames_PackAndUnpack()
        {
            // KWP2000: format byte with length, target, source, data, additive checksum
            Kwp2000_PFrame kwp = new Kwp2000_PFrame();
            byte[] packed;
            int size;
            // KWP pack returns null on success, whereas the ISO-TP pack below returns "", so the
            // checks differ.
            Assert.Null(kwp.pack(new byte[] { 0x21, 0x01 }, 0, 2, out packed, out size));
            // Two data bytes give the format byte 0x82. The last byte is the sum of all bytes mod
            // 256: 0x82+0x11+0xF1+0x21+0x01 = 422, and 422 − 256 = 166 (0xA6), which the unchecked
            // cast keeps.
            Assert.Equal(new byte[] { 0x82, 0x11, 0xF1, 0x21, 0x01, unchecked((byte)(0x82 + 0x11 + 0xF1 + 0x21 + 0x01)) }, packed);

            // ISO-TP: a single frame carries its length in the first byte
            IsoTp_PFrame isoTp = new IsoTp_PFrame();
            Assert.Equal("", isoTp.pack(new byte[] { 0x22, 0xF1, 0x90 }, 0, 3, out packed, out size));
            // Only the first four bytes are compared, since the packed buffer may be longer than
            // the frame.
            Assert.Equal(new byte[] { 0x03, 0x22, 0xF1, 0x90 }, Trim(packed, 4));
            byte[] data;
            string msg;
            // Unpack reads the length 3 from the first byte and returns just those data bytes.
            Assert.Equal(TelegramCheckResult.OK, isoTp.unpack(packed, 0, packed.Length, out data, false, out msg));
            Assert.Equal(new byte[] { 0x22, 0xF1, 0x90 }, data);

            // Infineon TP as the LIN protocol sets it up (7-byte packets): a message that fills the
            // interim frames exactly is closed by an empty last frame
            InfineonTp_PFrame infineon = new InfineonTp_PFrame();
            // A packet size of 7 leaves one header byte and six data bytes per frame.
            infineon.packetSize.V = 7;
            byte[] full = { 0x22, 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08, 0x09, 0x0A, 0x0B };
            Assert.Null(infineon.pack(full, 0, full.Length, out packed, out size));
            // The twelve bytes fill two frames of six data bytes, each with header 01. A last
            // frame with header 02 and six zero bytes then ends the message, for 21 bytes in all.
            Assert.Equal(new byte[] { 0x01, 0x22, 0x01, 0x02, 0x03, 0x04, 0x05, 0x01, 0x06, 0x07, 0x08, 0x09, 0x0A, 0x0B,
                                      0x02, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 }, packed);
            Assert.Equal(TelegramCheckResult.OK, infineon.unpack(packed, 0, packed.Length, out data, false, out msg));
            // The empty last frame adds no data, so unpack returns the original twelve bytes.
            Assert.Equal(full, data);
        }

        /// <summary>
        /// Copies the first n bytes; if n is larger than the array, Array.Copy throws.
        /// </summary>
        private static byte[] Trim(byte[] b, int n)
        {
            byte[] r = new byte[n];
            Array.Copy(b, r, n);
            return r;
        }
    }
}
