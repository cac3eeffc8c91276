using System;

using PelteNix.Tools;

namespace PelteNix.Protocols.Frames {
	/// <summary>
	/// ProtocolFrames sind für die "Aufmachung"/"Verpackung" von Diagnosedaten verantwortlich.
	/// 
	/// Sie bieten Methoden zum Verkapseln der eigentlichen Nachrichtendaten innerhalb des entsprechenden
	/// Protokollrahmens. Dabei kommen abhängig von der Protokoll- und Konfigurationsanforderung
	/// Methoden zur Adress- und Länge-Hinzufügung, Füllung und Berechnung zum Einsatz.
	/// 
	/// Außerdem bieten sie Methoden zum Entpacken von Empfangsdaten, wobei ähnlich ihre Verpackung-
	/// methoden vorgegangen wird und sie im Ausnahmefalle Verifizierungsmethoden zum Einsatz bringen.
	/// 
	/// Grundsätzlich sollten ProtokollFrames alle Einstellungen über in der Datenbank gesetzte Protokoll
	/// (ComParam-) Werte beziehen.
	/// </summary>
	public abstract class ProtocolFrame {
		/// <summary>
		/// Kapselt Sendedaten im eigenen Protokoll-Rahmen.
		/// 
		/// Hinweis: ist createOutput auf true, dann wird ein neuer Ausgabepuffer mit entsprechender Größe erstellt, der Buffer
		/// wird dann bei <paramref name="output"/> zurückgegeben, das Argument <paramref name="outIndex"/> ist dann unerheblich.
		/// </summary>
		/// <param name="input">Eingabepuffer</param>
		/// <param name="inIndex">erstes zu verpackendes gültiges Byte</param>
		/// <param name="inLength">Länge des zu verpackenden Telegrammabschnitts</param>
		/// <param name="createOutput">ist der Wert true, so wird ein neuer Ausgabepuffer mit entsprechender Größe erstellt</param>
		/// <param name="output">Ausgabepuffer</param>
		/// <param name="outIndex">erstes zu überschreibendes Byte im Ausgabepuffer</param>
		/// <param name="outLength">Länge des fertigen (überschriebenen) Telegrammabschnitts im Ausgabepuffer</param>
		/// <param name="outPacketSize">Größe des fertigen Telegramms (kann größer als <paramref name="outLength"/> sein bei Füll-Bytes...)</param>
		/// <returns>gibt null bei Erfolg zurück, eine Fehlerbeschreibung im Problemfalle</returns>
		protected abstract string pack( byte[] input, int inIndex, int inLength,
		                          bool createOutput, ref byte[] output, int outIndex,
		                          out int outLength, out int outPacketSize );
		/// <summary>
		/// Entkapselt Daten aus dem eigenen Protokoll-Rahmen.
		/// 
		/// Hinweis: ist createOutput auf true, dann wird ein neuer Ausgabepuffer mit entsprechender Größe erstellt, der Buffer
		/// wird dann bei <paramref name="output"/> zurückgegeben, das Argument <paramref name="outIndex"/> ist dann unerheblich.
		/// </summary>
		/// <param name="input">Eingabepuffer</param>
		/// <param name="inIndex">erstes zu entpackendes gültiges Byte im Eingabepuffer</param>
		/// <param name="inLength">Länge des zu entpackenden Telegrammabschnitts</param>
		/// <param name="createOutput">ist der Wert true, so wird ein neuer Ausgabepuffer mit entsprechender Größe erstellt</param>
		/// <param name="output">Ausgabepuffer</param>
		/// <param name="outIndex">erstes zurückzuschiebendes Antworttelegrammbyte im Ausgabepuffer</param>
		/// <param name="outLength">Länge des zurückgeschiebenen Antworttelegrammabschnitts im Ausgabepuffer</param>
		/// <param name="checkOnly">lässt die Ausgabe unbearbeitet, wenn auf true</param>
		/// <param name="msg">enthält bei Undeutlichkeit oder Fehlern eine Beschreibung</param>
		/// <returns>gibt ein <see cref="TelegramCheckResult"/> zurück</returns>
		protected abstract TelegramCheckResult unpack( byte[] input, int inIndex, int inLength,
		                                       bool createOutput, ref byte[] output, int outIndex,
		                                       out int outLength, bool checkOnly, out string msg );
		
		/// <summary>
		/// Initializiert eine ProtocolFrame-Instanz
		/// </summary>
		public ProtocolFrame() {}
		
		/// <summary>
		/// Kapselt Sendedaten gemäß der aktuellen Protokollkonfiguration
		/// im eigenen Protokoll-Rahmen.
		/// 
		/// Hinweis: Der Inhalt der Ausgabe <paramref name="output"/> wird beim Aufruf dieser Methode überschrieben.
		/// </summary>
		/// <param name="input">Eingabepuffer</param>
		/// <param name="inIndex">erstes zu verpackendes gültiges Byte</param>
		/// <param name="inLength">Länge des zu verpackenden Telegrammabschnitts</param>
		/// <param name="output">Ausgabepuffer</param>
		/// <param name="outIndex">erstes zu überschreibendes Byte im Ausgabepuffer</param>
		/// <param name="outLength">Länge des fertigen (überschriebenen) Telegrammabschnitts im Ausgabepuffer</param>
		/// <param name="outPacketSize">Größe des fertigen Telegramms (kann größer als <paramref name="outLength"/> sein bei Füll-Bytes...)</param>
		/// <returns>gibt null bei Erfolg zurück, eine Fehlerbeschreibung im Problemfalle</returns>
		public string pack( byte[] input, int inIndex, int inLength, byte[] output, int outIndex,
		                       out int outLength, out int outPacketSize ) {
			byte[] dummyBuf = output;
			return this.pack( input, inIndex, inLength, false, ref dummyBuf, outIndex, out outLength, out outPacketSize );
		}
		/// <summary>
		/// Kapselt Sendedaten gemäß der aktuellen Protokollkonfiguration
		/// im eigenen Protokoll-Rahmen.
		/// 
		/// Hinweis: Die interne Ausgabe-Referenz <paramref name="output"/> wird beim Aufruf dieser Methode gelöscht.
		/// </summary>
		/// <param name="input">Eingabepuffer</param>
		/// <param name="inIndex">erstes zu verpackendes gültiges Byte</param>
		/// <param name="inLength">Länge des zu verpackenden Telegrammabschnitts</param>
		/// <param name="output">Ausgabepuffer</param>
		/// <param name="outPacketSize">Größe des fertigen Telegramms (kann größer als die Länge der internen Ausgabe-Referenz sein bei Füll-Bytes...)</param>
		/// <returns>gibt null bei Erfolg zurück, eine Fehlerbeschreibung im Problemfalle</returns>
		public string pack( byte[] input, int inIndex, int inLength,
		                       out byte[] output, out int outPacketSize ) {
			output = null;
			int dummy1;
			return this.pack( input, inIndex, inLength, true, ref output, 0, out dummy1, out outPacketSize );
		}
		/// <summary>
		/// Entkapselt Daten aus dem eigenen Protokoll-Rahmen gemäß der aktuellen Protokollkonfiguration.
		/// </summary>
		/// <param name="input">Eingabepuffer</param>
		/// <param name="inIndex">erstes zu entpackendes gültiges Byte</param>
		/// <param name="inLength">Länge des zu entpackenden Telegrammabschnitts</param>
		/// <param name="output">Ausgabepuffer</param>
		/// <param name="outIndex">erstes zurückzuschiebendes Antworttelegrammbyte im Ausgabepuffer</param>
		/// <param name="outLength">Länge des zurückgeschiebenen Antworttelegrammabschnitts im Ausgabepuffer</param>
		/// <param name="checkOnly">lässt die Ausgabe unbearbeitet, wenn auf true</param>
		/// <param name="msg">enthält bei Undeutlichkeit oder Fehlern eine Beschreibung</param>
		/// <returns>gibt ein <see cref="TelegramCheckResult"/> zurück</returns>
		public TelegramCheckResult unpack( byte[] input, int inIndex, int inLength,
		                                   byte[] output, int outIndex, out int outLength,
		                                   bool checkOnly, out string msg ) {
			byte[] dummyBuf = output;
			return this.unpack( input, inIndex, inLength, false, ref dummyBuf, outIndex, out outLength, checkOnly, out msg );
		}
		/// <summary>
		/// Entkapselt Daten aus dem eigenen Protokoll-Rahmen gemäß der aktuellen Protokollkonfiguration.
		/// </summary>
		/// <param name="input">Eingabepuffer</param>
		/// <param name="inIndex">erstes zu entpackendes gültiges Byte</param>
		/// <param name="inLength">Länge des zu entpackenden Telegrammabschnitts</param>
		/// <param name="output">[out] Ausgabepuffer</param>
		/// <param name="checkOnly">lässt die Ausgabe unbearbeitet, wenn auf true</param>
		/// <param name="msg">enthält bei Undeutlichkeit oder Fehlern eine Beschreibung</param>
		/// <returns>gibt ein <see cref="TelegramCheckResult"/> zurück</returns>
		public TelegramCheckResult unpack( byte[] input, int inIndex, int inLength,
		                                   out byte[] output, bool checkOnly, out string msg ) {
			output = null;
			int dummy1;
			return this.unpack( input, inIndex, inLength, true, ref output, 0, out dummy1, checkOnly, out msg );
		}
		
		
		/// <summary>
		/// Rundet die Anzahl der zu sendenden Pakete automatisch auf vorhandene.
		/// </summary>
		/// <param name="allFramesLength">Gesamtlänge der zu Sendenden Nachricht</param>
		/// <param name="packetSize">Größe einer Nachricht</param>
		/// <returns>Aufgerundete Anzahl der zu verwendender Pakete</returns>
		public static int GetFrameCount( int allFramesLength, int packetSize ) {
			return Convert.ToInt32(Math.Ceiling(Convert.ToDouble(allFramesLength) / Convert.ToDouble(packetSize)));
		}
	}
}
