/*
 * The heater stand-in's component tests (mode 45) and its master/slave reset and glow plug exchange
 * (mode 42): it runs one component of its coding at a time, with the value and for the time the
 * request gives, reports the unit it drives each fitted component in, and refuses all of them while
 * it is heating.
 */
using System;
using System.Linq;

namespace Stubs.Peer
{
    public sealed partial class WBusHeater
    {
        /// <summary>the unit code each component of the coding is driven in (ODX DOP_EINHEIT): percent, hertz, ohm, percent, digital, digital</summary>
        public byte[] ComponentUnits = { 6, 4, 11, 6, 2, 2 };
        /// <summary>the component under test (its place in the coding from 1), 0 when none runs</summary>
        public byte ComponentRunning
        {
            get { return DateTime.Now < componentUntil ? componentRunning : (byte)0; }
        }
        public ushort ComponentValue;
        public byte ComponentUnit;
        /// <summary>seconds the component under test still runs</summary>
        public int ComponentRemaining
        {
            get { return ComponentRunning == 0 ? 0 : (int)Math.Ceiling((componentUntil - DateTime.Now).TotalSeconds); }
        }
        /// <summary>0 alone, 1 master, 2 slave</summary>
        public byte MasterSlaveRole = 1;

        private byte componentRunning;
        private DateTime componentUntil;

        /// <summary>the answers to the component tests, the master/slave reset and the glow plug exchange; null for any other request</summary>
        private byte[] ComponentTest(byte[] request)
        {
            byte mode = request[0];
            byte sub = request.Length > 1 ? request[1] : (byte)0;
            if (!(mode == 0x45 || (mode == 0x42 && (sub == 0x0C || sub == 0x0D))))
                return null;
            if (Order != 0 || (mode == 0x45 && sub > Coding.Length) || (mode == 0x45 && sub > 0 && Coding[sub - 1] == 0))
                return new byte[] { 0x7F, mode, 0x22 };
            if (mode == 0x42)
            {
                if (sub == 0x0C) MasterSlaveRole = 0; else GlowPlugOffset = 0;
                return new byte[] { 0xC2, sub };
            }
            if (sub == 0)
                return new byte[] { 0xC5, 0 }.Concat(Coding.Select((fitted, i) => fitted == 0 ? (byte)0 : ComponentUnits[i])).ToArray();
            ComponentValue = (ushort)((request[3] << 8) | request[4]);
            ComponentUnit = request[5];
            // a value of 0 stops the component, a time of 0 lets it run until it is stopped
            componentRunning = ComponentValue == 0 ? (byte)0 : sub;
            componentUntil = request[2] == 0 ? DateTime.MaxValue : DateTime.Now.AddSeconds(request[2]);
            return new byte[] { 0xC5, sub, (byte)Math.Min(ComponentRemaining, 0xFF), request[3], request[4] };
        }
    }
}
