/*
 * Stand-in for the heater on the W-BUS (a device), its block-transfer mode (mode 34) as
 * ODXDatenbank/WBus.odx-d has it: [0x34, sub, ...] is answered [0xB4, sub, ...]. Started at a baud
 * rate and on a memory bank, it reads and writes the EEPROM (the EOL data) a byte at a time on the
 * current bank, changes the bank, checks the flash loader's ID code and reads and writes flash blocks,
 * in the same EEPROM and flash arrays as the memory access block mode, so that what is written reads back.
 */
using System.Linq;

namespace Stubs.Peer
{
    public sealed partial class WBusHeater
    {
        /// <summary>the memory bank (high byte of the EEPROM address) of the block-transfer mode</summary>
        public byte Bank;
        /// <summary>the ID code that opens the flash to the block-transfer mode</summary>
        public byte[] FlashIdCode = new byte[7];
        /// <summary>bytes of flash a block read answers</summary>
        public int FlashBlockLength = 16;

        /// <summary>the answers of the block-transfer mode; null for any other request</summary>
        private byte[] BlockTransfer(byte[] request)
        {
            if (request[0] != 0x34 || request.Length < 2)
                return null;
            byte sub = request[1];
            byte[] ok = { 0xB4, sub };
            byte[] refused = { 0x7F, 0x34, 0x33 };
            if (sub == 0x01)
            {
                InBlockMode = true;
                BlockModeBaudrate = (ushort)((request[2] << 8) | request[3]);
                Bank = request[4];
                return ok;
            }
            if (!InBlockMode)
                return refused;
            int address = Bank * 0x100 + (request.Length > 2 ? request[2] : 0);
            int flash = request.Length > 3 ? ((request[2] << 8) | request[3]) - (int)FlashStart : -1;
            switch (sub)
            {
                case 0x02:
                case 0x03:
                    if (address >= Eeprom.Length)
                        return new byte[] { 0x7F, 0x34, 0x31 };
                    if (sub == 0x03)
                        Eeprom[address] = request[3];
                    return new byte[] { 0xB4, sub, request[2], Eeprom[address] };
                case 0x04:
                    Bank = request[2];
                    return Concat(ok, new[] { Bank });
                case 0x05:
                case 0x06:
                    int length = sub == 0x05 ? FlashBlockLength : request.Length - 4;
                    if (flash < 0 || flash + length > Flash.Length)
                        return new byte[] { 0x7F, 0x34, 0x31 };
                    if (sub == 0x06)
                    {
                        System.Array.Copy(request, 4, Flash, flash, length);
                        return Concat(ok, request.Skip(2).Take(2));
                    }
                    return Concat(ok, request.Skip(2).Take(2).Concat(Flash.Skip(flash).Take(length)));
                case 0x07:
                    return Concat(ok, new[] { (byte)(request.Skip(2).SequenceEqual(FlashIdCode) ? 0 : 1) });
                case 0x0F:
                    InBlockMode = false;
                    return ok;
            }
            return refused;
        }
    }
}
