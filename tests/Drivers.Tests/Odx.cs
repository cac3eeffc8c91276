using System;
using System.IO;
using PelteNix;

namespace Drivers.Tests
{
    /// <summary>a communication system on the test database, whose layers have the protocols of 012, 019 and 020</summary>
    internal static class Odx
    {
        internal static ODXCommSystem NewSystem(string layer, string deviceCode, out ODXCommunicator comm)
        {
            string logDir = Path.Combine(Path.GetTempPath(), "drivers" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(logDir);
            ODXCommSystem sys = new ODXCommSystem(logDir, 65536, 2, 2, 2);
            sys.addDatabase("db", Path.Combine(Path.GetDirectoryName(typeof(Odx).Assembly.Location), "DriversData", "Protocols.odx"));
            comm = sys.createCommunicator("db", layer, deviceCode);
            if (deviceCode.StartsWith("StdRS232"))
                comm.setDrvComParamWorkValue("TxEcho_MaxInterByteTime_Min", 500); // the pty has no baud timing; the echo comes through socat, late on a loaded machine
            return sys;
        }
    }
}
