/*
 * Decompresses a block from a binary stream through a native fDecompress export, using the 32-bit
 * or 64-bit library that matches the process. Decompress reads the compressed bytes and copies
 * them into unmanaged memory. The native function then fills an unmanaged output buffer, which is
 * copied back into a managed array.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Runtime;

namespace DataAccess.FileIO.Parser
{
    public class LzwParser
    {
        private delegate int DecompressDelegate(IntPtr input, int inLength, IntPtr output, int outLength);

        /// <summary>
        /// Chosen once, when the type is initialised, from the bitness of the running process.
        /// </summary>
        private static readonly DecompressDelegate DoDecompress = Environment.Is64BitProcess
            ? (DecompressDelegate) fDecompress64
            : fDecompress32;
        
		[DllImport("Compress32.dll", EntryPoint = "fDecompress", CallingConvention = CallingConvention.StdCall)]
        public static extern Int32 fDecompress32(IntPtr input, Int32 inLength, IntPtr output, Int32 outLength);
		[DllImport("Compress64.dll", EntryPoint = "fDecompress", CallingConvention = CallingConvention.StdCall)]
		public static extern Int32 fDecompress64(IntPtr input, Int32 inLength, IntPtr output, Int32 outLength);
        public static byte[] Decompress(BinaryReader reader, int compressedLength, int uncompressedLength)
        {
            if (compressedLength < 0)
            {
                throw new ArgumentOutOfRangeException("compressedLength");
            }
            if (uncompressedLength < 0)
            {
                throw new ArgumentOutOfRangeException("uncompressedLength");
            }

            var input = reader.ReadBytes(compressedLength);
            // ReadBytes returns fewer bytes at end of stream, so a short read throws
            // EndOfStreamException before any memory is allocated.
            if (input.Length != compressedLength)
            {
                throw new EndOfStreamException();
            }

            var compressed = IntPtr.Zero;
            var uncompressed = IntPtr.Zero;

            try
            {
                compressed = Marshal.AllocHGlobal(compressedLength);
                Marshal.Copy(input, 0, compressed, compressedLength);
                uncompressed = Marshal.AllocHGlobal(uncompressedLength);

                // A nonzero native result raises SerializationException. On success, exactly
                // uncompressedLength bytes are copied out, so the caller must give the true size.
                if (DoDecompress(compressed, compressedLength, uncompressed, uncompressedLength) != 0)
                {
                    throw new SerializationException();
                }
                var result = new byte[uncompressedLength];
                Marshal.Copy(uncompressed, result, 0, uncompressedLength);
                return result;
            }
            finally
            {
                // Both buffers are freed on every path, including failures. The zero checks skip a
                // buffer whose allocation was never reached.
                if (compressed != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(compressed);
                }
                if (uncompressed != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(uncompressed);
                }
            }
        }
    }
}
