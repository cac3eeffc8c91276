using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using PelteNix.Tools;

namespace PelteNix.Tools
{
    /// <summary>
    /// Kontext-gebundene Dekodierung von Bitfeldern in Byte-Feldern
    /// </summary>
    /// <remarks>Endianess Big und Little wird ohne weitere Controls richtig dekodiert, MSB/LSB ist nicht relevant</remarks>
    internal class ByteArrayDecoder
    {
        /// <summary>
        /// die zu decodierenden Bytes
        /// </summary>
        private byte[] bytes;


        /// <summary>
        /// der zu verwendende MemoryStream für den Binaryreader
        /// </summary>
        private MemoryStream ms;


        /// <summary>
        /// der Binaryreader
        /// </summary>
        private BinaryReader br;


        /// <summary>
        /// Max-Index der vom Decoder gelesenen Bytes
        /// </summary>
        private int firstNeverReadBytePos;


        /// <summary>
        /// liefert die Anzahl der Bytes, die zum Lesen verfügbar sind
        /// </summary>
        public int ByteCount
        {
            get
            {
                return bytes.Length;
            }
        }


        /// <summary>
        /// liefert die erste noch nicht komplett gelesene Byte-Position
        /// </summary>
        public int NextBytePos
        {
            get
            {
                return Convert.ToInt32(ms.Position);
            }
        }


        /// <summary>
        /// Liefert den Index des ersten Bytes des Telegramms, das noch nicht gelesen worden ist,
        /// auf das also mit dem ByteArrayDecoder noch nicht zugegriffen wurde.
        /// </summary>
        public int FirstNeverReadBytePos
        {
            get
            {
                return this.firstNeverReadBytePos;
            }
        }


        /// <summary>
        /// interner Buffer für Bitwert-Zerlegung
        /// </summary>
        private byte[] bBuf = new byte[10];


        /// <summary>
        /// aktuelle MaxIndexCounter, die beim lesen von Daten auf den höchsten gelesenen Index überprüft werden und diesen speichern
        /// </summary>
        private List<MaxIndexCounter> nextBytePosMaxCounters = new List<MaxIndexCounter>();


        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="bytes">zu decodierendes Byte-Array</param>
        public ByteArrayDecoder(byte[] bytes)
        {
            this.bytes = (byte[])bytes.Clone();
            this.ms = new MemoryStream(this.bytes);
            this.br = new BinaryReader(this.ms);

            firstNeverReadBytePos = 0;
        }


        /// <summary>
        /// Liest einen Bitfeld-Wert ein
        /// </summary>
        /// <param name="bitLength">Anzahl Bits in dem zu lesenden Bitfeld</param>
        /// <param name="bytePos">Position des ersten Bytes im Bitfeldkörper (kleinste Position)</param>
        /// <param name="bitPos">Position des ersten Bits im Bitfeldkörper (bytePos) ausgehend vom LSB</param>
        /// <param name="bigEndian">bei true MSB wird links abgelegt</param>
        /// <param name="bitMask">berechnete Mask Zielformat</param>
        /// <returns>Wert des Bitfelds</returns>
        public int readInt(int bitLength, int bytePos, int bitPos, bool bigEndian, int bitMask)
        {
            uint restmp = readNumber(bitLength, bytePos, bitPos, bigEndian);
            // Vorzeichen-Rutsche an LSB setzen, wenn vorhanden
            int sRut = 32 - bitLength;
            int sBit = Coder.UIntBitwiseToInt(1u << sRut);
            return ((Coder.UIntBitwiseToInt(restmp) << sRut) / sBit) & bitMask;
        }


        /// <summary>
        /// Liest einen Bitfeld-Wert ein
        /// </summary>
        /// <param name="bitLength">Anzahl Bits in dem zu lesenden Bitfeld</param>
        /// <param name="bytePos">Position des ersten Bytes im Bitfeldkörper (kleinste Position)</param>
        /// <param name="bitPos">Position des ersten Bits im Bitfeldkörper (bytePos) ausgehend vom LSB des ersten Bits</param>
        /// <param name="bigEndian">bei true MSB wird links abgelegt</param>
        /// <param name="bitMask">berechnete Mask Zielformat</param>
        /// <returns>Wert des Bitfelds</returns>
        public uint readUInt(int bitLength, int bytePos, int bitPos, bool bigEndian, uint bitMask)
        {
            return readNumber(bitLength, bytePos, bitPos, bigEndian) & bitMask;
        }


        /// <summary>
        /// liest das Bitfeld aus dem aktuellen Bytefeld, dabei wird Exponenten-Abzug noch nicht vorgenommen
        /// </summary>
        /// <param name="bitLength">Länge des Bitfelds (in Bit) (nicht widerspruchsfrei definiert: "BitLength of the basetype")</param>
        /// <param name="bytePos">Position des ersten Bytes im Bitfeldkörper (kleinste Position)</param>
        /// <param name="bitPos">Position des ersten Bits im Bitfeldkörper (bytePos) ausgehend vom LSB des ersten Bits</param>
        /// <param name="bigEndian">gibt an ob bei einem Mehrbytewert das niederwertigste Byte an der ersten Byte-Stelle steht</param>
        /// <returns>Zahl, die aus der aktuellen Position der Bytefolge erzeugt wird (über alle geworfenen Bits => unshifted)</returns>
        /// <remarks>Die interne BitLength ist Anzahl der notwendigen Bytes zur Speicherung des Bitfelds</remarks>
        private uint readNumber(int bitLength, int bytePos, int bitPos, bool bigEndian)
        {
            #region initialisieren
            if ((bitLength < 1) || (bitLength > 32))
            {
                throw new ArgumentException("Ungültige BitLength (" + bitLength + ")");
            }
            if ((bitPos < 0) || (bitPos > 7))
            {
                throw new ArgumentException("Ungültige BitPos (" + bitPos + ")");
            }

            // number of bytes the requested field with its given bitlength contains
            int neededBytes = Convert.ToInt32(Math.Ceiling(Convert.ToDouble(bitLength) / 8));
            // number of bytes the requested field with its given bit position and length contains
            int totalNeededBytes = Convert.ToInt32(Math.Ceiling(Convert.ToDouble(bitLength + bitPos) / 8));

            // Wird auf Bytes zugegriffen, die nicht verfügbar sind, wird eine Exception geworfen
            // Den ms-Reader wieder auf den Beginn des Telegramms oder auf den letzten zu lesenden Block verschieben, falls eine Vorwärtsverschiebung notwendig war
            moveReadPointer(bytePos);
            // prüfen, ob zu lesender Wert vorhanden ist
            checkReadLength(totalNeededBytes);
            #endregion

            // fill a byte array with all bytes required to build up the field
            for (int i = 0; i < totalNeededBytes; i++)
            {
                bBuf[i + 1] = bytes[bytePos + i];
            }

            #region bitfield start
            // Start des Bitfelds am LSB auf LSB des 1. Bytes im Puffer gesetzt und Index 0
            bBuf[0] = 0;
            #endregion

            #region bitfield end
            // MaskedByte.
            // Die Stellen links vom Bitfeldende müssen 0 sein.

            // calculate overhead of actual bit field within the inner bytes array
            int overHead = totalNeededBytes * 8 - (bitLength + bitPos);
            // mask out overhead
            if (overHead > 0)
            {
                // security byte mask which is used to delete all other non-bitfield-bits
                byte bitStripper = System.Convert.ToByte(((uint)1 << (8 - overHead)) - 1);
                bBuf[1] = System.Convert.ToByte((bBuf[1] & bitStripper));
            }
            #endregion

            #region rotate bytes to maskable position
            // Rutsche starten.
            // Das bitfeld wird "nach rechts in LSB gerutscht".
            if (bitPos > 0)
            {
                int inversBitPos = 8 - bitPos;
                byte firstByteMask = System.Convert.ToByte(((uint)1 << bitPos) - 1);

                // shift numbers together
                for (int i = totalNeededBytes; i >= 1; i--)
                {
                    bBuf[i] = System.Convert.ToByte((bBuf[i] >> bitPos) | ((bBuf[i - 1] & firstByteMask) << inversBitPos));
                }
            }
            #endregion

            #region respect bigEndian property and reverse given byte array
            // Byte-Aufzählung drehen (little-endian, big-endian)
            if (!bigEndian)
            {
                // supports only until 32 field bit length and only as multiple of 1 byte (8 bit)
                if (bitLength % 8 != 0)
                {
                    throw new ArgumentException("LittleEndian-Kodierung bei BitLength " + bitLength + " nicht erlaubt");
                }
                if (neededBytes > 1)
                {
                    int terminalIndex = 2 * totalNeededBytes - neededBytes + 1;
                    for (int i = totalNeededBytes - neededBytes + 1; i <= totalNeededBytes - neededBytes + neededBytes / 2; i++)
                    {
                        int invPos = terminalIndex - i;
                        byte tmp = bBuf[i];
                        bBuf[i] = bBuf[invPos];
                        bBuf[invPos] = tmp;
                    }
                }
            }
            #endregion

            #region cast bitfield
            // Die aufsummierende Umwandlung in den uint32-Wert
            uint res = 0;
            int shiftBit = 0;

            // only interpret significant bytes
            for (int i = totalNeededBytes; i >= totalNeededBytes - neededBytes + 1; i--)
            {
                res |= (Convert.ToUInt32(bBuf[i]) << (shiftBit));
                shiftBit += 8;
            }
            #endregion

            // Den ms-Reader hinter das gelesene Bitfeld verschieben.
            moveReadPointer(bytePos + totalNeededBytes); // Änderung an der MSReader-Position, falls durch WORD/DWORD nach hinten geschwommen wurde
            return res;
        }


        /// <summary>
        /// Bytes ab einer aktuellen Position als Single-Wert interpretieren und entsprechend der Base-Endianess-Angabe umwandeln
        /// </summary>
        /// <param name="bytePos">Position der zu interpretierenden Bytes im Gesamt-Frame</param>
        /// <param name="bigEndian">Endianess der zu interpretierenden Bytes in Base-Sicht (in Params-Sicht ist diese Angabe wir immer little-endian)</param>
        /// <returns>gelesener Wert</returns>
        public float readSingle(int bytePos, bool bigEndian)
        {
            // Wird auf Bytes zugegriffen, die nicht verfügbar sind, wird eine Exception geworfen

            // Den ms-Reader wieder auf den Beginn des Telegramms bzw. des letzten zu lesenden Blocks verschieben, falls eine Vorwärtsverschiebung notwendig war
            moveReadPointer(bytePos);

            // prüfen, ob zu lesender Wert vorhanden ist
            checkReadLength(4);

            // Ist der Wert big-endian abgelegt, muss entsprechend erst umsortiert werden
            if (bigEndian)
            {
                reverseBytes(bytePos, 4);
            }

            float tmp;
            try
            {
                tmp = br.ReadSingle();
            }
            finally
            {
                if (bigEndian)
                {
                    // ggf. Restauration des Telegramm-Buffers
                    reverseBytes(bytePos, 4);
                }
            }

            return tmp;
        }


        /// <summary>
        /// Bytes ab einer aktuellen Position als Double-Wert interpretieren und entsprechend der Base-Endianess-Angabe umwandeln
        /// </summary>
        /// <param name="bytePos">Position der zu interpretierenden Bytes im Gesamt-Frame</param>
        /// <param name="bigEndian">Endianess der zu interpretierenden Bytes in Base-Sicht (in Params-Sicht ist diese Angabe wir immer little-endian)</param>
        /// <returns>gelesener Wert</returns>
        public double readDouble(int bytePos, bool bigEndian)
        {
            // Wird auf Bytes zugegriffen, die nicht verfügbar sind, wird eine Exception geworfen

            // Den ms-Reader wieder auf den Beginn des Telegramms bzw. des letzten zu lesenden Blocks verschieben, falls eine Vorwärtsverschiebung notwendig war
            moveReadPointer(bytePos);

            // prüfen, ob zu lesender Wert vorhanden ist
            checkReadLength(8);

            // Ist der Wert big-endian abgelegt, muss entsprechend erst umsortiert werden
            if (bigEndian)
            {
                reverseBytes(bytePos, 8);
            }

            double tmp;
            try
            {
                tmp = br.ReadDouble();
            }
            finally
            {
                if (bigEndian)
                {
                    // ggf. Restauration des Telegramm-Buffers
                    reverseBytes(bytePos, 8);
                }
            }

            return tmp;
        }


        /// <summary>
        /// Bytes ab einer aktuellen Position als String interpretieren
        /// </summary>
        /// <param name="bytePos">Start-Position im zu verarbeitenden Byte-Array</param>
        /// <param name="minLength">minimale Länge der zu erzeugenden Stringlänge</param>
        /// <param name="maxLength">maximale Länge der zu erzeugenden Stringlänge oder -1 für "so viel wie möglich"</param>
        /// <param name="bigEndian">der komplette Byte-String wird für Little-Endian umgedreht</param>
        /// <returns>erzeugter ASCII-String</returns>
        public string readString(int bytePos, int minLength, int maxLength, bool bigEndian)
        {
            // Fehlerprüfungen
            if (minLength < 0)
            {
                throw new ArgumentException("minLength ist kleiner 0", "minLength");
            }
            if ((maxLength >= 0) && (minLength > maxLength))
            {
                throw new ArgumentException("minLength ist größer als maxLength", "maxLength");
            }

            // Wert erzeugen
            // Wird auf Bytes zugegriffen, die nicht verfügbar sind, wird eine Exception geworfen
            // Den ms-Reader wieder auf den Beginn des Telegramms bzw. des letzten zu lesenden Blocks verschieben, falls eine Vorwärtsverschiebung notwendig war
            moveReadPointer(bytePos);
            // prüfen, ob mindestens <minLength> Bytes verfügbar sind
            checkReadLength(minLength);

            System.Text.StringBuilder sb;
            int len;

            len = (maxLength < 0) ? (bytes.Length - bytePos) : maxLength;
            len = Math.Min(len, bytes.Length - bytePos);                     // Original-Länge darf nicht überschritten werden
            sb = new StringBuilder(len);
            if (bigEndian)
            {
                for (int i = bytePos; i < bytePos + len; i++)
                {
                    sb.Append(Convert.ToChar(bytes[i]));
                }
            }
            else
            {
                for (int i = bytePos + len - 1; i >= bytePos; i--)
                {
                    sb.Append(Convert.ToChar(bytes[i]));
                }
            }

            // Den ms-Reader hinter den gelesenen String verschieben
            moveReadPointer(bytePos + len);
            return sb.ToString();
        }


        /// <summary>
        /// Bytes ab einer aktuellen Position als String interpretieren
        /// </summary>
        /// <param name="bytePos">Start-Position im zu verarbeitenden Byte-Array</param>
        /// <param name="minLength">minimale Länge der zu erzeugenden Stringlänge</param>
        /// <param name="maxLength">maximale Länge der zu erzeugenden Stringlänge oder -1 für "so viel wie möglich"</param>
        /// <param name="bigEndian">der komplette Byte-String wird für Little-Endian umgedreht</param>
        /// <param name="endByte">bei Auftreten dieses Bytes wird das Lesen des String beendet und der String (ohne endByte) erzeugt</param>
        /// <returns>erzeugter ASCII-String</returns>
        public string readString(int bytePos, int minLength, int maxLength, bool bigEndian, byte endByte)
        {
            // Fehlerprüfungen
            if (minLength < 0)
            {
                throw new ArgumentException("minLength ist kleiner 0", "minLength");
            }
            if ((maxLength >= 0) && (minLength > maxLength))
            {
                throw new ArgumentException("minLength ist größer als maxLength", "maxLength");
            }

            // Wert erzeugen
            // Wird auf Bytes zugegriffen, die nicht verfügbar sind, wird eine Exception geworfen
            // Den ms-Reader wieder auf den Beginn des Telegramms bzw. des letzten zu lesenden Blocks verschieben, falls eine Vorwärtsverschiebung notwendig war
            moveReadPointer(bytePos);
            // prüfen, ob mindestens <minLength> Bytes verfügbar sind
            checkReadLength(minLength);

            int len;
            int endpos = -1;
            string s;

            len = (maxLength < 0) ? (bytes.Length - bytePos) : maxLength;
            len = Math.Min(len, bytes.Length - bytePos);                     // Original-Länge darf nicht überschritten werden
            for (int i = bytePos; i < bytePos + len; i++)
            {
                if (bytes[i] == endByte)
                {
                    endpos = i;
                    break;
                }
            }
            if (endpos < 0)
            {
                s = readString(bytePos, minLength, len, bigEndian);
            }
            else
            {
                s = readString(bytePos, minLength, endpos - bytePos, bigEndian);

                // Den ms-Reader nach dem Endbyte positionieren, damit dieses nicht nochmal beim letzten Parameter landet
                moveReadPointer(endpos + 1);
            }
            return s;
        }


        /// <summary>
        /// Bytes ab einer aktuellen Position als Byte-Array interpretieren
        /// </summary>
        /// <param name="bytePos">Start-Position im zu verarbeitenden Byte-Array</param>
        /// <param name="minLength">minimale Länge der zu erzeugenden Arraylänge</param>
        /// <param name="maxLength">maximale Länge der zu erzeugenden Arraylänge oder -1 für "so viel wie möglich"</param>
        /// <param name="bigEndian">der komplette Byte-String wird für Little-Endian umgedreht</param>
        /// <returns>erzeugtes Byte-Array</returns>
        public byte[] readByteArray(int bytePos, int minLength, int maxLength, bool bigEndian)
        {
            // Fehlerprüfungen
            if (minLength < 0)
            {
                throw new ArgumentException("minLength ist kleiner 0", "minLength");
            }
            if ((maxLength >= 0) && (minLength > maxLength))
            {
                throw new ArgumentException("minLength ist größer als maxLength", "maxLength");
            }

            // Wert erzeugen
            // Wird auf Bytes zugegriffen, die nicht verfügbar sind, wird eine Exception geworfen
            // Den ms-Reader wieder auf den Beginn des Telegramms bzw. des letzten zu lesenden Blocks verschieben, falls eine Vorwärtsverschiebung notwendig war
            moveReadPointer(bytePos);
            // prüfen, ob mindestens <minLength> Bytes verfügbar sind
            checkReadLength(minLength);

            int len = (maxLength < 0) ? (bytes.Length - bytePos) : maxLength;
            len = Math.Min(len, bytes.Length - bytePos);                     // Original-Länge darf nicht überschritten werden

            byte[] res;
            // if little-endian => reverse data block
            if (!bigEndian)
            {
                reverseBytes(bytePos, len);
            }

            try
            {
                res = br.ReadBytes(len);
            }
            finally
            {
                if (!bigEndian)
                {
                    reverseBytes(bytePos, len);
                }
            }

            // Den ms-Reader hinter das gelesene Byte-Array verschieben
            moveReadPointer(bytePos + len);
            return res;
        }


        /// <summary>
        /// Bytes ab einer aktuellen Position als Byte-Array interpretieren
        /// </summary>
        /// <param name="bytePos">Start-Position im zu verarbeitenden Byte-Array</param>
        /// <param name="minLength">minimale Länge der zu erzeugenden Arraylänge</param>
        /// <param name="maxLength">maximale Länge der zu erzeugenden Arraylänge oder -1 für "so viel wie möglich"</param>
        /// <param name="bigEndian">der komplette Byte-String wird für Little-Endian umgedreht</param>
        /// <param name="endByte">bei Auftreten dieses Bytes wird das Lesen des Arrays beendet und das Array (ohne endByte) erzeugt</param>
        /// <returns>erzeugtes Byte-Array</returns>
        public byte[] readByteArray(int bytePos, int minLength, int maxLength, bool bigEndian, byte endByte)
        {
            // Fehlerprüfungen
            if (minLength < 0)
            {
                throw new ArgumentException("minLength ist kleiner 0", "minLength");
            }
            if ((maxLength >= 0) && (minLength > maxLength))
            {
                throw new ArgumentException("minLength ist größer als maxLength", "maxLength");
            }

            // Wert erzeugen
            // Wird auf Bytes zugegriffen, die nicht verfügbar sind, wird eine Exception geworfen
            // Den ms-Reader wieder auf den Beginn des Telegramms verschieben, falls eine Vorwärtsverschiebung notwendig war
            moveReadPointer(bytePos);
            // prüfen, ob mindestens <minLength> Bytes verfügbar sind
            checkReadLength(minLength);

            byte[] res;

            int len = (maxLength < 0) ? (bytes.Length - bytePos) : maxLength;
            len = Math.Min(len, bytes.Length - bytePos);                     // Original-Länge darf nicht überschritten werden
            int endpos = -1;
            for (int i = bytePos; i < bytePos + len; i++)
            {
                if (bytes[i] == endByte)
                {
                    endpos = i;
                    break;
                }
            }
            if (endpos < 0)
            {
                res = readByteArray(bytePos, minLength, len, bigEndian);
            }
            else
            {
                res = readByteArray(bytePos, minLength, endpos - bytePos, bigEndian);

                // Den ms-Reader nach dem Endbyte positionieren, damit dieses nicht nochmal beim letzten Parameter landet
                moveReadPointer(endpos + 1);
            }
            return res;
        }


        /// <summary>
        /// Setzt die nächste Leseposition auf den angegebenen Wert, sofern dieser höher als die aktuelle Position ist
        /// </summary>
        /// <param name="newHigherNextBytePos">neue, höhere Leseposition</param>
        public void increaseNextBytePos(int newHigherNextBytePos)
        {
            moveReadPointer(Convert.ToInt32(Math.Max(ms.Position, newHigherNextBytePos)));
        }


        /// <summary>
        /// Legt einen neuen MaxIndexCounter an, der bei jedem Lesevorgang auf den deisen maximal erreichen Index prüft und diesen speichert.
        /// </summary>
        /// <returns>angelegter MaxIndexCounter</returns>
        public MaxIndexCounter createNextBytePosMaxCounter()
        {
            MaxIndexCounter res = new MaxIndexCounter(NextBytePos);
            this.nextBytePosMaxCounters.Add(res);
            return res;
        }


        /// <summary>
        /// Löst den entsprechenden MaxIndexCounter von der laufenden Liste
        /// </summary>
        /// <param name="counter">zu lösender MaxIndexCounter</param>
        public void disconnectNextBytePosMaxCounter(MaxIndexCounter counter)
        {
            this.nextBytePosMaxCounters.Remove(counter);
        }


        /// <summary>
        /// prüfen, ob zu lesender Wert vorhanden ist
        /// </summary>
        /// <param name="bytesToRead">anzahl zu lesender Bytes </param>
        private void checkReadLength(int bytesToRead)
        {
            if (ms.Position + bytesToRead > bytes.Length)
            {
                throw new ArgumentException("Nicht mehr genügend Bytes verfügbar (" + bytesToRead + ":" + (bytes.Length - ms.Position) + ")");
            }

            int lastReadPos = Convert.ToInt32(ms.Position + bytesToRead);
            this.firstNeverReadBytePos = Math.Max(this.firstNeverReadBytePos, lastReadPos);

            // alle gerade aktuellen MaxIndexCounter melden den zu lesenden Index
            foreach (MaxIndexCounter maxIdxCnt in this.nextBytePosMaxCounters)
            {
                maxIdxCnt.reportNewIdx(lastReadPos);
            }
        }


        /// <summary>
        /// MemoryStream postionieren, d.h. ReadPointer entsprechend neu setzen (soll nicht aktiv gesetzt werden)
        /// </summary>
        /// <param name="newPosition">neuer Pointer-Wert</param>
        private void moveReadPointer(int newPosition)
        {
            ms.Position = newPosition;

            // firstNeverReadBytePos-Wert ggf. aktualisieren
            this.firstNeverReadBytePos = Convert.ToInt32(Math.Max(this.firstNeverReadBytePos, newPosition));

            // alle gerade aktuellen MaxIndexCounter melden den zu lesenden Index
            foreach (MaxIndexCounter maxIdxCnt in this.nextBytePosMaxCounters)
            {
                maxIdxCnt.reportNewIdx(newPosition);
            }
        }


        /// <summary>
        /// dreht einen Bytefolge um
        /// </summary>
        /// <param name="bytePos">Position des ersten zu drehenden Bytes im Byte-Array</param>
        /// <param name="byteLength">Anzahl der zu drehenden Bytes</param>
        private void reverseBytes(int bytePos, int byteLength)
        {
            // Byteabfolge rückwärts
            byte b;
            int ende = bytePos + byteLength / 2;
            int z = (bytePos + byteLength - 1 + bytePos);
            for (int i = bytePos; i < ende; i++)
            {
                b = bytes[i];
                bytes[i] = bytes[z - i];
                bytes[z - i] = b;
            }
        }
    }
}
