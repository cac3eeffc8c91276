#region Using

using System;

#endregion

namespace PelteNix.Drivers.Utilities
{
	/// <summary>
	/// Assistent, der anhand einer voreingestellten Länge Telegramme aus dem Empfangsstrom "schneidet".
	/// </summary>
	public class FixLengthTelegramReceiveAssistant : TelegramReceiveAssistant
	{
		#region Properties

		private int telLength = 0;

		/// <summary>
		/// Länge, die für jedes Telegramm erwartet wird
		/// </summary>
		public int TelLength
		{
			get { return telLength; }
			set { telLength = value; }
		}

		/// <summary>
		/// Gibt an, ob die Länge der zu erwartenden Telegramme konfiguriert wurde
		/// </summary>
		public override bool IsReady
		{
			get { return telLength > 0; }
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

		#region Member

		private byte[] bytes = new byte[512];

		#endregion
		

		/// <summary>
		/// Konstruktor
		/// </summary>
		public FixLengthTelegramReceiveAssistant()
			: base()
		{ }


		#region Methoden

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

			// Wenn ein Telgramm abgeschlossen ist, dann ein Byte-Array mit dem Telegramm erzeugen
			int aboveLength = binBuffLength - telLength;
			bool foundTelegram;
			if (aboveLength == 0)
			{	// genau ein Telegramm im Buffer
				if (noDataInBuffer)	// wenn einzig Telegramm in telFragment (kopiert):
				{	// Telegram-Array direkt neu erzeugen
					telegram = telFragment;
				}
				else
				{	// Telegram-Array neu erzeugen und aus Buffer kopieren
					telegram = new byte[telLength];
					Array.Copy(binBuff, 0, telegram, 0, telLength);
				}
				rest = null;
				foundTelegram = true;
			}
			else if (aboveLength > 0)
			{	// mehr als ein Telegramm im Buffer
				telegram = new byte[telLength];
				Array.Copy(binBuff, 0, telegram, 0, telLength);
				rest = new byte[aboveLength];
				Array.Copy(binBuff, telLength, rest, 0, aboveLength);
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
				bytesLength = 0;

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
