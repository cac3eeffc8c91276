using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Text;

namespace PelteNix.Tools {
    /// <summary>
    /// Zum byteweisen Zusammenschreiben von Bytes Dezimalzahlen, Chars, Strings
    /// 
    /// Zunächst wird das weitere Vorgehen beim Einschreiben genau geplant
    /// </summary>
    class ByteArrayEncoder {

        private static int BYTEMASK = 0xff;

        private byte[] bytes = new Byte[512];
        private int bytesLength = 0;

        // Laufende Daten
        private MemoryStream ms = null;
        private BinaryWriter bw = null;
        private List<ValueParam> vParams = new List<ValueParam>();
        private int firstNeverWrittenBytePos = 0;
        private int nextBytePos;
        public int NextBytePos { get { return nextBytePos; } }
        private List<MaxIndexCounter> nextBytePosMaxCounters = new List<MaxIndexCounter>();

        public ByteArrayEncoder() {
            for (int i = 0; i < bytes.Length; i++) {
                bytes[i] = 0;
            }
            firstNeverWrittenBytePos = 0;
        }

        /// <summary>
        /// Einen Wert in den Byte-Stream schreiben
        /// </summary>
        /// <param name="value">Geschriebener Wert</param>
        /// <param name="bitLength">Bit-Länge im Byte-Stream</param>
        /// <param name="bytePos">Byte-Position im Byte-Stream</param>
        /// <param name="bitPos">Bit-Position im Byte-Stream</param>
        /// <param name="bigEndian">True, falls BigEndian gegeben ist</param>
        public void writeInt(int value, int bitLength, int bytePos, int bitPos, bool bigEndian) {
            int minVal = bitLength < 32 ? -Convert.ToInt32(1u << (bitLength - 1)) : Int32.MinValue;
            int maxVal = bitLength < 32 ? Convert.ToInt32((1u << (bitLength - 1)) - 1) : Int32.MaxValue;
            if (value < minVal || value > maxVal) {
                throw new ArgumentException("Wert (" + value + ", BitLength: " + bitLength + ") außerhalb des gültigen Bereichs (" + minVal + ".." + maxVal + ")");
            }

            //Anzahl der Bytes
            int streamByteLength = Convert.ToInt32(Math.Ceiling(Convert.ToDouble(bitLength) / 8));
            if (streamByteLength < 1 || streamByteLength > 4) {
                throw new ArgumentException("Ungültige BitLength (" + bitLength + ")");
            }
            if (!bigEndian && bitLength % 8 != 0) {
                throw new ArgumentException("LittleEndian-Kodierung bei BitLength " + bitLength + " nicht erlaubt");
            }

            if (bitLength <= 8) {
                prepareAndCheckNewNumber(1, bitLength, bytePos, bitPos, bigEndian);

                sbyte valByte = Convert.ToSByte(value);
                bw.Write(valByte);

            } else if (bitLength <= 16) {
                prepareAndCheckNewNumber(2, bitLength, bytePos, bitPos, bigEndian);

                short valShort = Convert.ToInt16(value);
                bw.Write(valShort);

            } else {
                prepareAndCheckNewNumber(4, bitLength, bytePos, bitPos, bigEndian);

                int valInt = Convert.ToInt32(value);
                bw.Write(valInt);
            }
        }
        /// <summary>
        /// Einen Wert in den Byte-Stream schreiben
        /// </summary>
        /// <param name="value">Geschriebener Wert</param>
        /// <param name="bitLength">Bit-Länge im Byte-Stream</param>
        /// <param name="bytePos">Byte-Position im Byte-Stream</param>
        /// <param name="bitPos">Bit-Position im Byte-Stream</param>
        /// <param name="bigEndian">True, falls BigEndian gegeben ist</param>
        public void writeUInt(uint value, int bitLength, int bytePos, int bitPos, bool bigEndian) {
            uint minVal = 0;
            uint maxVal = (uint)(bitLength < 32 ? (1 << bitLength) - 1 : -1);
            if (value < minVal || value > maxVal) {
                throw new ArgumentException("Wert (" + value + ", BitLength: " + bitLength + ") außerhalb des gültigen Bereichs (" + minVal + ".." + maxVal + ")");
            }

            //Anzahl der Bytes
            int streamByteLength = Convert.ToInt32(Math.Ceiling(Convert.ToDouble(bitLength) / 8));
            if (streamByteLength < 1 || streamByteLength > 4) {
                throw new ArgumentException("Ungültige BitLength (" + bitLength + ")");
            }
            if (!bigEndian && bitLength % 8 != 0) {
                throw new ArgumentException("LittleEndian-Kodierung bei BitLength " + bitLength + " nicht erlaubt");
            }

            if (bitLength <= 8) {
                prepareAndCheckNewNumber(1, bitLength, bytePos, bitPos, bigEndian);

                byte valByte = Convert.ToByte(value);
                bw.Write(valByte);

            } else if (bitLength <= 16) {
                prepareAndCheckNewNumber(2, bitLength, bytePos, bitPos, bigEndian);

                UInt16 valShort = Convert.ToUInt16(value);
                bw.Write(valShort);

            } else {
                prepareAndCheckNewNumber(4, bitLength, bytePos, bitPos, bigEndian);

                UInt32 valInt = Convert.ToUInt32(value);
                bw.Write(valInt);
            }
        }

        /// <summary>
        /// Schreibt Float-Wert in den Byte-Stream, berücksichtigt nicht festgelegte Bit-Position (immer 0 Bitpos genutzt)
        /// </summary>
        /// <param name="value">Geschriebener Wert</param>
        /// <param name="bytePos">Byte-Position im Byte-Stream</param>
        /// <param name="bigEndian">True, falls BigEndian gegeben ist</param>
        public void writeSingle(float value, int bytePos, bool bigEndian) {
            prepareAndCheckNewNumber(4, 32, bytePos, 0, bigEndian);
            
            bw.Write(value);
        }
        /// <summary>
        /// Schreibt Double-Wert in den Byte-Stream
        /// </summary>
        /// <param name="value">Geschriebener Wert</param>
        /// <param name="bytePos">Byte-Position im Byte-Stream</param>
        /// <param name="bigEndian">True, falls BigEndian gegeben ist</param>
        public void writeDouble(double value, int bytePos, bool bigEndian) {
            prepareAndCheckNewNumber(8, 64, bytePos, 0, bigEndian);
            
            bw.Write(value);
        }

        /// <summary>
        /// Schreibt ASCII-Zeichenkette in den Byte-Stream
        /// </summary>
        /// <param name="value">Geschriebener Wert</param>
        /// <param name="bytePos">Byte-Position im Byte-Stream</param>
        /// <param name="bigEndian">True, falls BigEndian gegeben ist</param>
        public void writeString(string value, int bytePos, bool bigEndian) {
            byte[] data = Encoding.GetEncoding(28591).GetBytes(value);  // ISO-8859-1: ein Byte je Zeichen
            prepareAndCheckNewBytes(data.Length + 1, bytePos, !bigEndian, 1);
            
            bw.Write((byte)data.Length);
            bw.Write(data);
        }
        /// <summary>
        /// Schreibt Byte-Array in den Byte-Stream
        /// </summary>
        /// <param name="value">Geschriebener Wert</param>
        /// <param name="bytePos">Byte-Position im Byte-Stream</param>
        /// <param name="bigEndian">True, falls BigEndian gegeben ist</param>
        public void writeByteArray(byte[] value, int bytePos, bool bigEndian) {
            prepareAndCheckNewBytes(value.Length, bytePos, !bigEndian, 0);
            
            bw.Write(value);
        }


        /// <summary>
        /// Bereitet die nächste Zahl bei Bedarf vor, überprüft die Daten und legt die Parameter für die Einschreib-Planung fest
        /// </summary>
        /// <param name="streamByteLength">Anzahl der Bytes, die im Stream größenweise für den Einschreibvorgang reserviert werden (wichtiger für BigEnidan)</param>
        /// <param name="realBitLength">Anzahl der Bits, die im Stream real für die Zahl-Darstellung reserviert werden (wichtiger für LittleEndian, falls bei BigEndian eingespart werden soll)</param>
        /// <param name="bytePos">Byte-Position im Byte-Stream</param>
        /// <param name="bitPos">Bit-Position im Byte-Stream</param>
        /// <param name="reverseByteOrder">True, to reverse the byte order, e.g. to generate BigEndian</param>
        private void prepareAndCheckNewNumber(int streamByteLength, int realBitLength, int bytePos, int bitPos, bool reverseByteOrder) {
            if (ms == null) {
                ms = new MemoryStream();
                bw = new BinaryWriter(ms);
                vParams.Clear();
            }

            addValueParam(streamByteLength, realBitLength, bytePos, bitPos, reverseByteOrder);
        }
        /// <summary>
        /// Bereitet die nächste ASCII-ZK bei Bedarf vor, überprüft die Daten und legt die Parameter für die Einschreib-Planung fest
        /// </summary>
        /// <param name="streamByteLength">Anzahl der Bytes, die im Stream größenweise für den Einschreibvorgang reserviert werden (wichtiger für BigEnidan)</param>
        /// <param name="bytePos">Byte-Position im Byte-Stream</param>
        /// <param name="reverseByteOrder">True, to reverse the byte order</param>
        /// <param name="leftCut">Anzahl Bytes, die links am Wert für das Einschreiben abgeschnitten werden</param>
        private void prepareAndCheckNewBytes(int streamByteLength, int bytePos, bool reverseByteOrder, int leftCut) {
            if (streamByteLength < 1) {
                return;
            }
            if (ms == null) {
                ms = new MemoryStream();
                bw = new BinaryWriter(ms);
                vParams.Clear();
            }

            addValueParam(streamByteLength, bytePos, reverseByteOrder, leftCut, 0);
        }
        private void addValueParam(int streamByteLength, int realBitLength, int bytePos, int bitPos, bool reverseByteOrder) {
            ValueParam vParam = new ValueParam(streamByteLength, realBitLength, bytePos, bitPos, reverseByteOrder);

            vParams.Add(vParam);

            moveWritePointer(vParam.bytePos + Convert.ToInt32(Math.Ceiling(Convert.ToDouble(vParam.bitPos + vParam.realBitLength) / 8)));
        }
        public void addValueParam(int streamByteLength, int bytePos, bool reverseByteOrder, int leftByteCut, int rightByteCut) {
            ValueParam vParam = new ValueParam(streamByteLength, bytePos, reverseByteOrder, leftByteCut, rightByteCut);
            vParams.Add(vParam);

            moveWritePointer(vParam.bytePos + Convert.ToInt32(Math.Ceiling(Convert.ToDouble(vParam.bitPos + vParam.realBitLength) / 8)));
        }
        private void moveWritePointer(int newPosition) {
            nextBytePos = newPosition;
            firstNeverWrittenBytePos = Math.Max(firstNeverWrittenBytePos, newPosition);
            foreach (MaxIndexCounter counter in nextBytePosMaxCounters) {
                counter.reportNewIdx(nextBytePos);
            }
        }
        /// <summary>
        /// Setzt den aktuellen Bytestream-Pointer, falls der neue Wert höher ist. Ansonsten wird der aktuelle Pointer nicht verändert
        /// </summary>
        /// <param name="newHigherNextBytePos">Neuer Wert für den Bytestream-Pointer, falls der Wert größer als der aktuelle Pointer-Wert ist</param>
        public void increaseNextBytePos(int newHigherNextBytePos) {
            moveWritePointer(Math.Max(nextBytePos, newHigherNextBytePos));
        }
        /// <summary>
        /// Erzeugt einen Counter, der den höchsten Bytestream-Pointer merkt, wenn zwischenzeitlich mit der Funktion increaseNextBytePos(...) geändert worden ist
        /// 
        /// Counter mit disconnectNextBytePosMaxCounter(...) trennen
        /// </summary>
        public MaxIndexCounter createNextBytePosMaxCounter() {
            MaxIndexCounter counter = new MaxIndexCounter(nextBytePos);
            nextBytePosMaxCounters.Add(counter);

            return counter;
        }
        /// <summary>
        /// Trennt den Counter von der Bytestream-Position
        /// </summary>
        public void disconnectNextBytePosMaxCounter(MaxIndexCounter counter) {
            nextBytePosMaxCounters.Remove(counter);
        }


        /// <summary>
        /// Wandelt die eingetragenen Werte in einen Byte-Stream um und überprüft die Werte dabei auf Basis der Planung
        /// </summary>
        public byte[] toByteArray() {
            applyNewValues();

            //Rückgabe entsprechend der maximalen Länge einstellen
            byte[] byteReturn = new byte[Math.Max(firstNeverWrittenBytePos, bytesLength)];

            for (int i = 0; i < bytesLength; i++) {
                byteReturn[i] = this.bytes[i];
            }

            return byteReturn;
        }

        /// <summary>
        /// Wandelt die eingetragenen Werte in einen Byte-Stream um und überprüft die Werte dabei auf Basis der Planung
        /// </summary>
        private void applyNewValues() {
            byte[] workArea = new byte[256];

            if (ms != null) {
                bw.Close();
                byte[] newData = ms.ToArray();
                ms.Close();

                int newDataPos = 0;
                foreach (ValueParam param in vParams) {
                    int realByteLength = Convert.ToInt32(Math.Ceiling(Convert.ToDouble(param.realBitLength) / 8));
                    int realBitOverlap = param.realBitLength + param.bitPos > realByteLength * 8 ? 1 : 0;
                    if (workArea.Length < realByteLength + 2) {
                        workArea = new byte[realByteLength + 2];
                    }
                    ensureBytesCapacity(param.bytePos + realByteLength + 2);

                    int idxW;
                    //Schreibarbeitsbereich wird kopiert
                    if (param.reverseByteOrder) {
                        idxW = 0;
                        for (int i = 0; i < realByteLength; i++) {
                            idxW = i + realBitOverlap;

                            workArea[idxW] = newData[newDataPos + param.streamByteLength - 1 - param.rightByteCut - i];
                        }
                    } else {
                        for (int i = 0; i < realByteLength; i++) {
                            idxW = i + realBitOverlap;

                            workArea[idxW] = newData[newDataPos + param.leftByteCut + i];
                        }
                    }
                    //Frontüberstand LeftReservedBits löschen (aufschieben, setzt in workarea[0] als Auffangvariable voraus)
                    if (param.bitPos > 0) {
                        int bitShift = 8 - param.bitPos;
                        byte valueMask = Convert.ToByte((((1u << param.bitPos) - 1u) << bitShift));
                        for (int i = 0; i < realByteLength + realBitOverlap; i++) {
                            idxW = i;
                            workArea[idxW] = Convert.ToByte(BYTEMASK & ((workArea[idxW] << param.bitPos) | ((workArea[1 + idxW] & valueMask) >> bitShift)));
                        }
                    }

                    //Byte-Wert in Bytes eintragen
                    int idxR = 0;
                    int idxRealTarget = param.bytePos;
                    if (param.realBitLength < 8 && param.realBitLength + param.bitPos <= 8) {
                        //Während "realByteLength + realBitOverlap = 1" wurde in den Schreibarbeitsbereich kopiert
                        //Feststellung, ob BitFelder im ersten Byte des Schreibarbeitsbereichs liegen
                        byte targetMask = Convert.ToByte((((1u << 8 - param.bitPos - param.realBitLength) - 1u) << (param.bitPos + param.realBitLength)) | ((1u << param.bitPos) - 1u));
                        byte sourceMask = (byte)~targetMask;
                        bytes[idxRealTarget] = Convert.ToByte((bytes[idxRealTarget] & targetMask) | (workArea[idxR] & sourceMask));
                        idxRealTarget++;
                    } else {
                        //restliche Freibits davor sind ungenutzt
                        //Die maximal in diesem Schritt beanspruchten Bits im Schreibarbeitsbereich
                        int currentAreaByteLength = realByteLength + realBitOverlap;

                        //Setzt voraus, dass bitPos und LeftReservedBits normalisiert sind, also die Anzahl der linksseitigen Freibits reduziert ist
                        //Die Lücke im Schreibarbeitsbereich bis gültige Bits kommen
                        int emptySpaceInWorkArea = currentAreaByteLength * 8 - (param.realBitLength + param.bitPos);

                        //Eintrag in Ziel-Byte-Position
                        if (emptySpaceInWorkArea > 0) {
                            byte targetMask = Convert.ToByte(((1u << 8 - emptySpaceInWorkArea) - 1u));
                            byte sourceMask = (byte)~targetMask;
                            bytes[idxRealTarget] = Convert.ToByte((bytes[idxRealTarget] & sourceMask) | (workArea[idxR] & targetMask));
                            idxR++;
                            idxRealTarget++;
                        }

                        //Um volle Bytes unter den gültigen Bits einzutragen, muss noch den Überhang aus Schreibarbeitsbereich von Freibits berücksichtigen
                        int filledBits = emptySpaceInWorkArea + param.realBitLength;
                        int fullByteCnt = filledBits / 8 - (emptySpaceInWorkArea > 0 ? 1 : 0);
                        for (int i = 0; i < fullByteCnt; i++) {
                            bytes[idxRealTarget] = workArea[idxR];

                            idxR++;
                            idxRealTarget++;
                        }

                        //Restliche Bits eintragen
                        int remainingBitCnt = param.bitPos;
                        if (remainingBitCnt > 0) {
                            byte targetMask = Convert.ToByte((1u << remainingBitCnt) - 1u);
                            byte sourceMask = (byte)~targetMask;
                            bytes[idxRealTarget] = Convert.ToByte((bytes[idxRealTarget] & targetMask) | (workArea[idxR] & sourceMask));
                            idxR++;
                            idxRealTarget++;
                        }
                    }
                    checkSetArrayLength(idxRealTarget - 1);

                    newDataPos += param.streamByteLength;
                }

                ms = null;
                bw = null;
                vParams.Clear();
            }
        }
        private void ensureBytesCapacity(int minLength) {
            if (bytes.Length < minLength) {
                Array.Resize(ref bytes, Math.Max(minLength, bytes.Length * 2));
            }
        }
        private void checkSetArrayLength(int byteIdx) {
            if (byteIdx >= bytesLength) {
                bytesLength = byteIdx + 1;
            }
        }


        /// <summary>
        /// Definiert, welche Werte im Byte-Stream geplant sind
        /// </summary>
        private class ValueParam {
            public int streamByteLength;
            public int realBitLength;
            public int bytePos;
            public int bitPos;
            public bool reverseByteOrder;
            public int leftByteCut;
            public int rightByteCut;

            /// <summary>
            /// Für Bit-Felder
            /// </summary>
            /// <param name="streamByteLength">Anzahl der Bytes im Stream geplant</param>
            /// <param name="realBitLength">Anzahl der real genutzten Bits im Stream</param>
            /// <param name="bytePos">Byte-Position im Byte-Stream</param>
            /// <param name="bitPos">Bit-Position im Byte-Stream</param>
            /// <param name="reverseByteOrder">Kehrt die Reihenfolge der Bytes im Stream um</param>
            public ValueParam(int streamByteLength, int realBitLength, int bytePos, int bitPos, bool reverseByteOrder) {
                this.streamByteLength = streamByteLength;
                this.realBitLength = realBitLength;
                this.bytePos = bytePos;
                this.bitPos = bitPos;
                this.reverseByteOrder = reverseByteOrder;
                rightByteCut = streamByteLength - Convert.ToInt32(Math.Ceiling(Convert.ToDouble(realBitLength) / 8));
            }
            /// <summary>
            /// Für Byte-Felder
            /// </summary>
            /// <param name="streamByteLength">Anzahl der Bytes im Stream geplant</param>
            /// <param name="bytePos">Byte-Position im Byte-Stream</param>
            /// <param name="reverseByteOrder">Kehrt die Reihenfolge der Bytes im Stream um</param>
            /// <param name="leftByteCut">Anzahl Bytes, die links am Wert für das Einschreiben abgeschnitten werden</param>
            /// <param name="rightByteCut">Anzahl Bytes, die rechts am Wert für das Einschreiben abgeschnitten werden</param>
            public ValueParam(int streamByteLength, int bytePos, bool reverseByteOrder, int leftByteCut, int rightByteCut) {
                this.streamByteLength = streamByteLength;
                realBitLength = (streamByteLength - leftByteCut - rightByteCut) * 8;
                this.bytePos = bytePos;
                this.reverseByteOrder = reverseByteOrder;
                this.leftByteCut = leftByteCut;
                this.rightByteCut = rightByteCut;
            }
        }
    }
}
