/*
 * Each value equals its byte count, and as powers of two they combine as flags: e1Byte|e4Bytes
 * gives 5.
 */
namespace UIControls
{
    using System;

    [Flags]
    public enum eBytesInPair
    {
        e1Byte = 1, e2Bytes = 2, e4Bytes = 4, e8Bytes = 8
    }
}
