#region Using

using System;
using System.Collections.Generic;

#endregion

namespace PelteNix.Drivers.Utilities
{
	/// <summary>
	/// Assistent, der anhand vorgegebener Längeninformationen Telegramme aus dem Empfangsstrom "schneidet".
	/// </summary>
	public class SimpleLengthTelegramReceiveAssistant : TelegramReceiveAssistant
	{
		#region Properties

		/// <summary>
		/// gibt an, ob aktive Längeninformationen konfiguriert wurden
		/// </summary>
		public override bool IsReady
		{
			get
			{
				for (int i = 0; i < lengthInfos.Count; i++)
				{
					// inaktive Längeninformationen werden ignoriert
					if (lengthInfos[i].active)
						return true;
				}
				return false;
			}
		}

		private int bytesLength = 0;
		/// <summary>
		/// gibt an, ob Bytes im Buffer liegen
		/// </summary>
		public override bool HasBytes
		{
			get { return bytesLength > 0; }
		}

		#endregion


		#region Locale Klassen

		/// <summary>
		/// Basisklasse für Längeninformationen (z.b. fix, dynamisch) über zu erwartende Informationen
		/// </summary>
		public abstract class LengthInfo
		{
			/// <summary>
			/// Gibt an, ob diese Längeninformation gerade aktiv ist oder als ignoriert gelten soll
			/// </summary>
			public bool active = true;

			/// <summary>
			/// Gibt die Länge eines Telegramms zurück, das am Beginn des Arrays der übergegebenen Länge zu erwarten ist oder -1 wenn noch keine eindeutige Aussage möglich ist
			/// </summary>
			/// <param name="b"></param>
			/// <param name="bLength"></param>
			/// <returns></returns>
			public abstract int getExpectedTelegramLength(byte[] b, int bLength);
		}

		/// <summary>
		/// feste Längeninformation
		/// </summary>
		public class FixLengthInfo : LengthInfo
		{
			/// <summary>
			/// erzeugt eine Instanz mit der vorgegeben Telegrammlänge
			/// </summary>
			/// <param name="telegramLength"></param>
			public FixLengthInfo(int telegramLength)
				: base()
			{
				this.telegramLength = telegramLength;
			}

			/// <summary>
			/// Länge eines jeden Telegrams
			/// </summary>
			public int telegramLength = -1;

			/// <summary>
			/// string-Repräsentanz
			/// </summary>
			public override String ToString()
			{
				return String.Format("FixLengthInfo({0})", telegramLength);
			}

			/// <summary>
			/// Gibt die vorgegebene Telegrammlänge zurück
			/// </summary>
			/// <param name="b"></param>
			/// <param name="bLength"></param>
			/// <returns></returns>
			public override int getExpectedTelegramLength(byte[] b, int bLength)
			{
				return telegramLength;
			}
		}

		/// <summary>
		/// dynamische Längeninformation
		/// </summary>
		public class DynamicLengthInfo : LengthInfo
		{
			/// <summary>
			/// Index des Byte-Arrays mit der transportierten Längeninformation
			/// </summary>
			public int byteIndex = 0;

			private byte[] byteMask;
			/// <summary>
			/// Bit-Maske auf das Byte-Array mit der Längeninformation
			/// </summary>
			public byte[] ByteMask
			{
				get { return byteMask; }
				set
				{
					if (value == null || value.Length < 1 || value.Length > 4)
						throw new ArgumentException("\"ByteMask\" ist NULL, leer oder länger als 4 Byte");
					
					// Durchlauf vom letzten Byte nach vorn, je Byte vom niederwertigsten Bit an
					// - solange Nullbits --> zeroBitsRight++
					// - sobald Einsbit gefunden --> abbrechen
					System.Collections.BitArray bits = new System.Collections.BitArray(value);
					bool oneBitFound = false;
					int zeroBitsRight = 0;
					for (int i = value.Length-1; !oneBitFound && i >= 0; i--)
					{
						for (int j = 0; !oneBitFound && j < 8; j++)
						{
							if (bits[i*8+j])
								oneBitFound = true;
							else
								zeroBitsRight++;
						}
					}
					if (zeroBitsRight == value.Length*8)
						throw new ArgumentException("\"ByteMask\" enthält nur Nullen");

					this.zeroBitsRight = zeroBitsRight;
					byteMask = value;
				}
			}

			private int zeroBitsRight;
			/// <summary>
			/// Gibt die Anzahl der Bits rechts im Byte-Array, die im Ergebnis immer nach unten abgehackt werden
			/// </summary>
			public int ZeroBitsRight
			{
				get { return zeroBitsRight; }
			}

			/// <summary>
			/// Wert muss um diesen Offset erhöht werden
			/// </summary>
			public int valueOffset = 0;


			/// <summary>
			/// Konstruktor
			/// </summary>
			/// <param name="byteIndex">Start-Index im Byte-Array</param>
			/// <param name="byteMask">Maske, in der die Bits, die die Längeninformation enthalten auf 1 gesetzt sind</param>
			/// <param name="valueOffset">Der aus der Kodierung hervorgehende Wert muss um diesen Wert erhöht werden</param>
			public DynamicLengthInfo(int byteIndex, byte[] byteMask, int valueOffset)
				: base()
			{
				this.byteIndex = byteIndex;
				this.ByteMask = byteMask;
				this.valueOffset = valueOffset;
			}

			/// <summary>
			/// string-Repräsentanz
			/// </summary>
			public override String ToString()
			{
				return String.Format("DynamicLengthInfo({0},{2}@{1}+{3})", active, byteIndex, byteMask.Length, valueOffset);
			}

			/// <summary>
			/// Gibt die Telegrammlänge zurück, die aus der vorgegebenen Bitmaske ermittelt werden kann
			/// </summary>
			/// <param name="b"></param>
			/// <param name="bLength"></param>
			/// <returns></returns>
			public override int getExpectedTelegramLength(byte[] b, int bLength)
			{
				if (byteIndex + byteMask.Length <= bLength)
				{
					// alle relevanten Bytes maskiert in einen gemeinsamen Wert "einschieben"
					ulong value = 0;
					int lshift = 0;
					for (int i = byteMask.Length-1; i >= 0; i--)
					{
						value |= (Convert.ToUInt64(b[byteIndex+i] & byteMask[i]) << lshift);
						lshift += 8;
					}
					// die nach Definition rechten 0-Bits verschwinden lassen
					int tLength = Convert.ToInt32(value >> zeroBitsRight);
					if (tLength > 0)
						return tLength + valueOffset;
				}
				return -1;
			}
		}
		#endregion


		#region Member

		private List<LengthInfo> lengthInfos = new List<LengthInfo>();

		private byte[] bytes = new byte[512];
		
		private int expectedTotalLength = -1;

		#endregion

		/// <summary>
		/// Konstruktor
		/// </summary>
		public SimpleLengthTelegramReceiveAssistant()
			: base()
		{ }


		#region Methoden

		/// <summary>
		/// Fügt eine Längeninformation hinzu
		/// </summary>
		/// <param name="lengthInfo"></param>
		public void addLengthInfo(LengthInfo lengthInfo)
		{
			lengthInfos.Add(lengthInfo);
		}

		/// <summary>
		/// Entfernt eine Längeninformation
		/// </summary>
		/// <param name="lengthInfo"></param>
		public void removeLengthInfo(LengthInfo lengthInfo)
		{
			lengthInfos.Remove(lengthInfo);
		}

		/// <summary>
		/// Löschen aller Längeninformationen
		/// </summary>
		public void clearLengthInfos()
		{
			lengthInfos.Clear();
		}
		
		/// <summary>
		/// Übergibt Bytes an den Assistenten und prüft, ob ein Telegramm zusammengesetzt werden kann
		/// </summary>
		/// <param name="telFragment"></param>
		/// <param name="telegram"></param>
		/// <param name="rest"></param>
		/// <returns></returns>
		public override bool processTelegramFragment(byte[] telFragment, out byte[] telegram, out byte[] rest)
		{
			bool noDataInBuffer = (bytesLength == 0);

			// Fragment in Buffer kopieren (sofern nicht schon im Buffer, da einzig vollständiges Telegramm)
			byte[] binBuff;
			int binBuffLength;
			if (noDataInBuffer)
			{
				binBuff = telFragment;
				binBuffLength = telFragment.Length;
			}
			else
			{
				ensureCapacity(bytesLength + telFragment.Length);
				Array.Copy(telFragment, 0, bytes, bytesLength, telFragment.Length);
				bytesLength += telFragment.Length;
				binBuff = bytes;
				binBuffLength = bytesLength;
			}

			// erwartete Telegrammlänge aus Längeninformationen bestimmen, sofern noch nicht vorhanden (evtl. im vorigen Anlauf ohne ausreichende Daten gescheitert)
			if (expectedTotalLength <= 0)
			{
				for (int i = 0; i < lengthInfos.Count; i++)
				{
					// inaktive Längeninformationen werden ignoriert
					if (!lengthInfos[i].active)
						continue;

					int tLength = lengthInfos[i].getExpectedTelegramLength(binBuff, binBuffLength);
					if (tLength > 0)
					{
						expectedTotalLength = tLength;
						break;
					}
				}
			}

			// Wenn das Telgramm abgeschlossen ist, dann ein Byte-Array mit dem Telegramm erzeugen
			int aboveLength = (expectedTotalLength > 0) ? (binBuffLength - expectedTotalLength) : -1;
			bool foundTelegram;
			if (aboveLength == 0)
			{	// genau ein Telegramm im Buffer
				if (noDataInBuffer)	// wenn einzig Telegramm in telFragment (kopiert):
				{	// Telegram-Array direkt neu erzeugen
					telegram = telFragment;
				}
				else
				{	// Telegram-Array neu erzeugen und aus Buffer kopieren
					telegram = new byte[expectedTotalLength];
					Array.Copy(binBuff, 0, telegram, 0, expectedTotalLength);
				}
				rest = null;
				foundTelegram = true;
			}
			else if (aboveLength > 0)
			{	// mehr als ein Telegramm im Buffer
				telegram = new byte[expectedTotalLength];
				Array.Copy(binBuff, 0, telegram, 0, expectedTotalLength);
				rest = new byte[aboveLength];
				Array.Copy(binBuff, expectedTotalLength, rest, 0, aboveLength);
				foundTelegram = true;
			}
			else
			{	// noch nicht genügend Bytes im Buffer
				if (noDataInBuffer)	// wenn Bytes direkt in telFragment (kopiert):
				{
					ensureCapacity(bytesLength + telFragment.Length);
					Array.Copy(telFragment, 0, bytes, bytesLength, telFragment.Length);
					bytesLength += telFragment.Length;
				}
				telegram = null;
				rest = null;
				foundTelegram = false;
			}

			if (foundTelegram)
			{
				bytesLength = 0;
				expectedTotalLength = -1;
			}

			return foundTelegram;
		}


		/// <summary>
		/// Bricht einen Assembly-Vorgang ohne Rückgabe eines Telegramms ab
		/// </summary>
		/// <returns></returns>
		public override byte[] abort()
		{
			byte[] returnBuff = new byte[bytesLength];
			Array.Copy(bytes, 0, returnBuff, 0, bytesLength);
			bytesLength = 0;
			expectedTotalLength = -1;
			return returnBuff;
		}

		/// <summary>
		/// Vergrößert den Buffer, falls er die angegebene Anzahl Bytes nicht aufnehmen kann
		/// </summary>
		/// <param name="required"></param>
		private void ensureCapacity(int required)
		{
			if (required > bytes.Length)
				Array.Resize(ref bytes, Math.Max(required, bytes.Length * 2));
		}

		#endregion
	}
}
