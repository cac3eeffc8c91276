/*
 * Stand-in for the heater on the W-BUS (a device), its flash loader: the heater jumps from its
 * application into the flash loader and is reset back into the application (mode 42); in the memory
 * access block mode (WBusHeater.cs) its flash is programmed as flash is (a write only clears bits,
 * only an erase sets them again), and it reports whether the flash data written since the last
 * erase are complete.
 */
namespace Stubs.Peer
{
    public sealed partial class WBusHeater
    {
        /// <summary>the heater runs its flash loader, else its application</summary>
        public bool InFlashLoader;
        private int flashBlocksWritten;
        private bool flashWriteFault;

        /// <summary>jump into the flash loader [0x42, 0x10] and reset [0x42, 0x11]; null for any other request</summary>
        private byte[] FlashLoader(byte[] request)
        {
            if (request[0] != 0x42 || request.Length < 2 || (request[1] != 0x10 && request[1] != 0x11))
                return null;
            InFlashLoader = request[1] == 0x10;
            if (!InFlashLoader)
                InBlockMode = false; // the reset restarts the application
            return new byte[] { 0xC2, request[1] };
        }

        private void EraseFlash(long offset, long end)
        {
            for (long i = offset; i <= end; i++)
                Flash[i] = 0xFF;
            flashBlocksWritten = 0;
            flashWriteFault = false;
        }

        private void ProgramFlash(long offset, byte[] data)
        {
            for (int i = 0; i < data.Length; i++)
            {
                Flash[offset + i] &= data[i];
                flashWriteFault |= Flash[offset + i] != data[i];
            }
            flashBlocksWritten++;
        }

        /// <summary>1: flash data complete (written since the erase, each byte as sent), else 0</summary>
        private byte FlashDataState
        {
            get { return (byte)(flashBlocksWritten > 0 && !flashWriteFault ? 1 : 0); }
        }
    }
}
