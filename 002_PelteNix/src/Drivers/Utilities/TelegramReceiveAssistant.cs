#region Using

using System;

#endregion

namespace PelteNix.Drivers.Utilities
{
	/// <summary>
	/// Basisklasse für Assistenten, die Telegramme aus dem Empfangsstrom "schneiden".
	/// </summary>
	public abstract class TelegramReceiveAssistant
	{
		/// <summary>
		/// Gibt an, ob der Assistent konfiguriert wurde
		/// </summary>
		public abstract bool IsReady { get; }

		/// <summary>
		/// gibt an, ob Bytes im Buffer liegen
		/// </summary>
		public abstract bool HasBytes { get; }

		/// <summary>
		/// Konstruktor
		/// </summary>
		protected TelegramReceiveAssistant()
		{ }

		/// <summary>
		/// Übergibt Bytes an den Assistenten und prüft, ob ein Telegramm zusammengesetzt werden kann
		/// </summary>
		/// <param name="telFragment"></param>
		/// <param name="telegram"></param>
		/// <param name="rest"></param>
		/// <returns></returns>
		public abstract bool processTelegramFragment(byte[] telFragment, out byte[] telegram, out byte[] rest);

		/// <summary>
		/// Bricht einen Assembly-Vorgang ohne Rückgabe eines Telegramms ab
		/// </summary>
		/// <returns></returns>
		public abstract byte[] abort();
	}
}
