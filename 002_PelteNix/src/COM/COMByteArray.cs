using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Collections;

namespace PelteNix.COM
{
    /// <summary>
    /// Klasse enthält ein ByteArray, deren Size beliebig groß erstellt und danach verändert werden kann.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("D982A11E-A842-447C-BFF0-398128B58730")]
    [ComVisible(true)]
    public class COMByteArray : ICOMByteArray, IEnumerable
    {
        public const int INITIALCAPACITY = 32;

        #region Properties

        private byte[] bytes;
        private int count;

        public int Capacity
        {
            get
            {
                return bytes.Length;
            }
            set
            {
                setCapacity(value);
            }
        }

        /// <summary>
        /// bei einer Änderung der Kapazität des byteArrayes, aufgrund eines anzufügenden bytes,
        /// wird die Kapazität um capacityGrow erhöht.
        /// </summary>
        private int capacityGrow = INITIALCAPACITY;
        public int CapacityGrow
        {
            get
            {
                return capacityGrow;
            }
            set
            {
                if (value < 1)
                {
                    throw new ArgumentException("Der Wert für \"CapacityGrow\" muss mind. 1 sein.");
                }

                capacityGrow = value;
            }
        }

        public int Length
        {
            get
            {
                return count;
            }
            set
            {
                checkAndManageCapacity(value);
                count = value;
            }
        }

        public byte this[int index]
        {
            get
            {
                checkLength(index);

                return bytes[index];
            }
            set
            {
                checkLength(index);

                bytes[index] = value;
            }
        }

        #endregion

        #region Constructors

        public COMByteArray()
        {
            bytes = new byte[INITIALCAPACITY];
        }

        /// <summary>
        /// Erzeugt ein leeres ByteArray mit der angegebenen Anfangskapazität.
        /// </summary>
        /// <param name="initialCapacity">Anfangskapazität des inneren byte[]-Arrays</param>
        public COMByteArray(int initialCapacity)
        {
            bytes = new byte[initialCapacity];
        }

        public COMByteArray(byte[] buffer, int index, int count)
        {
            bytes = new byte[count];
            Array.Copy(buffer, index, bytes, 0, count);
            this.count = count;
        }

        /// <summary>
        /// Array wird NICHT kopiert, eigentliche Arrayverwaltung (Capacity etc.) verwendet nur die vorhandene leere Arraykapazität!
        /// Bytearray wird von COMByteArray übernommen, und von COMByteArray genutzt
        /// und natürlich auch verändert!
        /// </summary>
        /// <param name="byteArrayToAdopt">Zu übernehmendes ByteArray, darf nicht NULL sein.</param>
        public COMByteArray(byte[] byteArrayToAdopt)
        {
            if (byteArrayToAdopt == null)
            {
                throw new ArgumentNullException("bytes", "Bei Erzeugung eines ByteArray_COM's mit einem externen ByteArray darf dieses nicht NULL sein.");
            }

            bytes = byteArrayToAdopt;
            count = bytes.Length;
        }

        public COMByteArray(string hexString)
        {
            bytes = new byte[INITIALCAPACITY];
            addBytesFromHexString(hexString);
        }

        #endregion

        /// <summary>
        /// Fügt dem BytArray am Ende ein Byte an.
        /// </summary>
        /// <param name="value">Byte, welches angefügt werden soll.</param>
        public void addByte(byte value)
        {
            checkAndManageCapacity(count + 1);

            bytes[count] = value;
            count++;
        }

        /// <summary>
        /// Fügt dem BytArray am Ende die Bytes an.
        /// </summary>
        /// <param name="values">Byte[], welches angefügt werden soll.</param>
        public void addBytes(byte[] values)
        {
            checkAndManageCapacity(count + values.Length);

            Array.Copy(values, 0, bytes, count, values.Length);
            count += values.Length;
        }

        /// <summary>
        /// Fügt dem BytArray am Ende die Bytes an.
        /// </summary>
        /// <param name="buffer">Byte[], aus welchem angefügt werden soll.</param>
        /// <param name="index">Startposition im buffer</param>
        /// <param name="count">Anzahl der anzufügenden Bytes</param>
        public void addBytesEx(byte[] buffer, int index, int count)
        {
            checkAndManageCapacity(this.count + count);

            Array.Copy(buffer, index, bytes, this.count, count);
            this.count += count;
        }

        public void addByteArray(COMByteArray byteArray)
        {
            checkAndManageCapacity(count + byteArray.Length);

            Array.Copy(byteArray.bytes, 0, bytes, count, byteArray.Length);
            count += byteArray.Length;
        }

        public void addByteArrayEx(COMByteArray byteArray, int index, int count)
        {
            checkAndManageCapacity(this.count + count);

            Array.Copy(byteArray.bytes, index, bytes, this.count, count);
            this.count += count;
        }

        /// <summary>
        /// Bytes müssen als Hex-String eingetragen sein, z.b.: addBytesFromHexString("0123456789abcdef");
        /// </summary>
        /// <param name="hexString">String mit Bytes als Hex-String.</param>
        public void addBytesFromHexString(string hexString)
        {
            this.addBytes(Tools.Coder.HexStringToByteArray(hexString));
        }

        /// <summary>
        /// Löscht alle bisher angeführten bytes (setzt den Index auf 0)
        /// </summary>
        public void clear()
        {
            count = 0;
        }


        #region remove

        /// <summary>
        /// Löscht das einzelne Byte an der Stelle index
        /// </summary>
        /// <param name="index">Position des zu löschenden Bytes</param>
        public void remove(int index)
        {
            checkLength(index);

            Array.Copy(bytes, index + 1, bytes, index, count - index - 1); //copy über bytes, ok!
            count--;
        }

        public void removeEx(int index, int count)
        {
            checkLength(index + count - 1);

            Array.Copy(bytes, index + count, bytes, index, this.count - index - count); //copy über bytes, ok!
            this.count -= count;
        }

        #endregion


        #region copy

        public void copyFrom(int ownIndex, byte[] buffer)
        {
            checkAndManageCapacity(ownIndex + buffer.Length);

            Array.Copy(buffer, 0, bytes, ownIndex, buffer.Length); //copy über bytes, ok!
            count = Math.Max(ownIndex + buffer.Length, count);
        }

        public void copyFromEx(int ownIndex, byte[] buffer, int bufferIndex, int count)
        {
            checkAndManageCapacity(ownIndex + count);

            Array.Copy(buffer, bufferIndex, bytes, ownIndex, count); //copy über bytes, ok!
            this.count = Math.Max(ownIndex + count, this.count);
        }

        public void copyTo(byte[] buffer, int bufferIndex)
        {
            Array.Copy(bytes, 0, buffer, bufferIndex, count);
        }

        public void copyToEx(int ownIndex, byte[] buffer, int bufferIndex, int count)
        {
            Array.Copy(bytes, ownIndex, buffer, bufferIndex, count);
        }

        #endregion


        #region ver- und entzerrung

        /// <summary>
        /// Wandelt die vorhandenen Daten im ByteArray_COM in ein ordentliches Byte[] um.
        /// </summary>
        public byte[] toArray()
        {
            byte[] returnBytes = new byte[this.count];
            Array.Copy(bytes, returnBytes, this.count);

            return returnBytes;
        }

        /// <summary>
        /// Wandelt die vorhandenen Daten im ByteArray_COM in ein ordentliches Byte[] um.
        /// Um Arraykopiervorgang zu minimieren, wird nur der gewünschte Bereich zurückgeliefert.
        /// </summary>
        public byte[] toArrayEx(int index, int count)
        {
            byte[] returnBytes = new byte[count];
            Array.Copy(bytes, index, returnBytes, 0, count);

            return returnBytes;
        }


        /// <summary>
        /// Wandelt das ByteArray in einen Hex-String um.
        /// </summary>
        /// <param name="separator">Trennzeichen zwischen den Bytes im Hex-String</param>
        public string toHexString(string separator)
        {
            return Tools.Coder.ByteArrayToHexString(bytes, 0, count, separator);
        }

        /// <summary>
        /// Wandelt das ByteArray in einen Hex-String um.
        /// </summary>
        /// <param name="separator">Trennzeichen zwischen den Bytes im Hex-String</param>
        /// <param name="index">Startposition in das Array</param>
        /// <param name="count">Anzahl an Bytes, welche in den String umgewandelt werden soll</param>
        public string toHexStringEx(string separator, int index, int count)
        {
            checkLength(index + count - 1);

            return Tools.Coder.ByteArrayToHexString(bytes, index, count, separator);
        }

        #endregion

        #region Hilfsmethoden

        /// <summary>
        /// Gibt einen Enumerator über die enthaltenen Bytes (bis Length) zurück. Somit können COMByteArrays
        /// auch mit Enumeratoren ausgewertet werden oder in foreach-Schleifen durchgelaufen werden.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return toArray().GetEnumerator();
        }

        /// <summary>
        /// Ändert die Kapazität des byte[]-Arrays innerhalb der Klasse.
        /// </summary>
        /// <param name="newCapacity">Neue Kapazität, mindestens Length</param>
        private void setCapacity(int newCapacity)
        {
            if (newCapacity < count)
            {
                throw new ArgumentException(String.Format("\"Capacity\" ({0}) darf nicht kleiner als \"Length\" ({1}) sein", newCapacity, count));
            }

            byte[] newBytes = new byte[newCapacity];
            Array.Copy(bytes, newBytes, count);

            bytes = newBytes;
        }

        /// <summary>
        /// Wird vor jedem Daten-Append darauf geprüft, ob die Capacity des byte[]-
        /// Arrays mindestens minCapacityNeeded Bytes beträgt, ansonsten wird sie
        /// bei bedarf erhöht.
        /// </summary>
        /// <param name="minCapacityNeeded">Benötigte Mindestkapazität</param>
        private void checkAndManageCapacity(int minCapacityNeeded)
        {
            if (minCapacityNeeded > Capacity)
            {
                byte[] newBytes = new byte[Capacity + capacityGrow * Convert.ToInt32(Math.Ceiling(Convert.ToDouble(minCapacityNeeded - Capacity) / Convert.ToDouble(capacityGrow)))];
                Array.Copy(bytes, 0, newBytes, 0, count);

                bytes = newBytes;
            }
        }


        /// <summary>
        /// Prüft im Hintergrund, ob der angegebene Index existiert.
        /// </summary>
        /// <param name="indexThatMustExists">Zu prüfender Index</param>
        private void checkLength(int indexThatMustExists)
        {
            if (indexThatMustExists >= count)
            {
                throw new ArgumentException(String.Format("Index ({0}) größer als ByteArray ({1})", indexThatMustExists, count));
            }
            else if (indexThatMustExists < 0)
            {
                throw new ArgumentException(String.Format("Index ({0}) ist zu klein", indexThatMustExists));
            }
        }

        #endregion
    }
}
