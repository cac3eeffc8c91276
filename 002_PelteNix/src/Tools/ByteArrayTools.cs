using System;
using System.Linq;

namespace PelteNix.Tools
{
    /// <summary>
    /// Hilfsmethoden für Byte-Arrays
    /// </summary>
    public static class ByteArrayTools
    {
        /// <summary>
        /// Füllt ein Byte-Array ab eines Startindexes aus
        /// </summary>
        /// <param name="bytes">auszufüllendes Byte-Array</param>
        /// <param name="index">Startindex der Ausfüllung</param>
        /// <param name="count">Anzahl Bytes ab Startindex der Ausfüllung</param>
        /// <param name="value">Byte-Wert, mit dem ausgefüllt werden soll</param>
        public static void FillByteArray(byte[] bytes, int index, int count, byte value)
        {
            for (int i = index; i < index + count; i++)
            {
                bytes[i] = value;
            }
        }

        /// <summary>
        /// Vergleicht zwei Byte-Subarrays mit einer angegebenen Länge
        /// </summary>
        /// <remarks>Die Vergleichsergebnisse entsprechen denen von CompareByteArrays(byte[], byte[]), wobei zusätzlich die Länge der Byte-Subarrays geprüft wird</remarks>
        /// <param name="b1">erstes zu vergleichendes Array</param>
        /// <param name="b1_index">Start-Index des Vergleichs in Array b1</param>
        /// <param name="b2">zweites zu vergleichendes Array</param>
        /// <param name="b2_index">Start-Index des Vergleichs in Array b2</param>
        /// <param name="count">Anzahl der zu vergleichenden Bytes</param>
        /// <returns>Ergebnis des Vergleichs:
        /// &lt;0: Unterschiede im Array, siehe CompareByteArrays(...)
        /// 0: Arrays sind gleich lang und haben gleichen Inhalt
        /// &gt;0: Unterschiede im Array, siehe CompareByteArrays(...)</returns>
        public static int CompareByteArrays(byte[] b1, int b1_index, byte[] b2, int b2_index, int count)
        {
            if ((b1_index + count > b1.Length) || (b2_index + count > b2.Length))
            {
                throw new ArgumentOutOfRangeException("\"count\" (" + count + ") ist größer als eines der beiden Arrays lang ist");
            }

            int c;
            for (int i = 0; i < count; i++)
            {
                c = b1[b1_index + i].CompareTo(b2[b2_index + i]);
                if (c < 0)
                {
                    return -(i + 1);
                }
                else if (c > 0)
                {
                    return (i + 1);
                }
            }

            return 0;
        }

        /// <summary>
        /// Vergleicht zwei Byte-Arrays
        /// </summary>
        /// <param name="b1">erstes zu vergleichendes Array</param>
        /// <param name="b2">zweites zu vergleichendes Array</param>
        /// <returns>Ergebnis des Vergleichs:
        /// &lt;0: -(Index+1) des ersten Bytes, an dem b1 kleiner als b2 ist bzw. an dem b1 endet
        /// 0: Arrays sind gleich lang und haben gleichen Inhalt
        /// &gt;0: Index+1 des ersten Bytes, an dem b1 größer als b2 ist bzw. an dem b2 endet
        /// Beispiel: b1="A1A2A3A4A5" b2="A1A2A3A4" => Rückgabe 5
        /// Beispiel: b1="A1A2A3A4" b2="A1A3A4A5" => Das Byte im gleichen Index der beiden Arrays ist verschieden, Rückgabe -2
        /// Rückgabe 0: b1="A1A2A3A4A5" b2="A1A2A3A4A5"</returns>
        public static int CompareByteArrays(byte[] b1, byte[] b2)
        {
            int count = Math.Min(b1.Length, b2.Length);
            int c;
            for (int i = 0; i < count; i++)
            {
                c = b1[i].CompareTo(b2[i]);
                if (c < 0)
                {
                    return -(i + 1);
                }
                else if (c > 0)
                {
                    return (i + 1);
                }
            }

            if (b1.Length < b2.Length)
            {
                return -(count + 1);
            }
            else if (b1.Length > b2.Length)
            {
                return count + 1;
            }

            return 0;
        }

        public static bool TelegramVarianceComparison(byte[] source, byte[] target, byte[] mask)
        {
            if (target == null || target.Length == 0){return true;} // ohne Vergleichsziel passt jede Quelle

            if (source == null || source.Length < target.Length) { return false; }

            if (source != null && source.Length > target.Length && (mask == null || mask.Length <= target.Length))
            {
                // Eine längere Quelle ist nur zulässig, wenn die Maske über die Länge des Ziels hinausreicht
                return false;
            }

            // Byte für Byte vergleichen
            int count = Math.Min(source.Length, target.Length);
            for (int i = 0; i < count; i++)
            {
                if (mask != null && mask.Length > i)
                {
                    // Bit-Maskierung vorhanden
                    if ((target[i] & mask[i]) != (source[i] & mask[i]))
                    {
                        return false;
                    }
                }
                else
                {
                    // keine Maskierung: normaler Byte-Vergleich
                    if (target[i] != source[i])
                    {
                        return false;
                    }
                }
            }

            // alle verglichenen Bytes sind gleich
            return true;
        }
    }
}
