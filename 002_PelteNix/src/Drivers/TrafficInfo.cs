#region Using

using System;
using System.Text;
using PelteNix.Tools;

#endregion

namespace PelteNix.Drivers
{
	/// <summary>
	/// Wird vom Driver bei jeder Nachrichtenausgabe erzeugt
	/// </summary>
	public class TrafficInfo
	{
		#region Properties

		private DateTime time;
		/// <summary>
		/// Zeitstempel, zu dem die Information gesammelt wurde
		/// </summary>
		public DateTime Time { get { return time; } }


		private TimeSpan timeSinceStart;
		/// <summary>
		/// zeigt an, wieviel Zeit seit dem Startzeitpunkt verstrichen ist
		/// </summary>
		public TimeSpan TimeSinceStart { get { return timeSinceStart; } }


		private TimeSpan timeSinceLastMsg;
		/// <summary>
		/// zeigt an, wieviel Zeit nach der letzten Nachricht verstrichen ist
		/// </summary>
		public TimeSpan TimeSinceLastMsg { get { return timeSinceLastMsg; } }


		private TrafficType type;
		/// <summary>
		/// Art der übertragenen Nachricht
		/// </summary>
		public TrafficType Type { get { return type; } }


		private String message;
		/// <summary>
		/// zur den Daten gehörige, lesbare Nachricht
		/// (z.B. interpretierter Nutzdatenanteil)
		/// </summary>
		public String Message { get { return message; } }


		private ODXCommException error;
		/// <summary>
		/// Fehlerinformation
		/// </summary>
		public ODXCommException Error { get { return error; } }


		private uint address = uint.MaxValue;
		/// <summary>
		/// Adresse des Empfängers (bzw. Absenders bei Empfang)
		/// </summary>
		public uint Address { get { return address; } }
		

		private byte[] bytes;
		/// <summary>
		/// Byte-Array der gesendeten Nachricht
		/// </summary>
		public byte[] Bytes { get { return bytes; } }


		private TrafficFilterInfo filterInfo;
		/// <summary>
		/// gibt an, ob die Info gefiltert hätte werden können oder durch den Message-Filter nicht gefiltert wurde
		/// </summary>
		public TrafficFilterInfo FilterInfo { get { return filterInfo; } }


		private bool dataChanged;
		/// <summary>
		/// gibt an, ob nachträglich Änderungen an der Message-Info vorgenommen wurden
		/// </summary>
		public bool DataChanged { get { return dataChanged; } }

		#endregion

		#region Konstruktoren
		internal TrafficInfo(DateTime time, DateTime timeStart, DateTime timeLastMsg, TrafficType type, String message, ODXCommException error, uint address, byte[] bytes)
		{
			this.time = time;
			this.timeSinceStart = new TimeSpan(time.Subtract(timeStart).Ticks);
			this.timeSinceLastMsg = new TimeSpan(time.Subtract(timeLastMsg).Ticks);
			this.type = type;
			this.message = message;
			this.error = error;
			this.address = address;
			this.bytes = bytes;
			this.filterInfo = (bytes == null) ? TrafficFilterInfo.NA : TrafficFilterInfo.PENDING;
		}
		#endregion

		#region Methoden
		/// <summary>
		/// Löscht das Änderungs-Flag (DataChanged)
		/// </summary>
		public void resetDataChangeFlag()
		{
			this.dataChanged = false;
		}

		/// <summary>
		/// Gibt die TrafficInfo als Strings zurück
		/// </summary>
		/// <returns></returns>
		public override String ToString()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append(type);
			if (address != uint.MaxValue || (bytes != null && bytes.Length > 0)) sb.Append(", ");
			if (address != uint.MaxValue) sb.Append(String.Format("0x{0:X2}: ", address));
			if (bytes != null && bytes.Length > 0) sb.Append(Coder.ByteArrayToHexString(bytes, " "));
			if (!String.IsNullOrEmpty(message))
			{
				sb.Append(", ");
				sb.Append(message);
			}
			if (error != null)
			{
				sb.Append(", Err: ");
				sb.Append(error.ToString());
			}
			return sb.ToString();
		}

		/// <summary>
		/// Wird ggf. vom InfoFilter aufgerufen um einen Intertpretations- oder Filtervorgang zu vermerken
		/// </summary>
		/// <param name="wasFiltered"></param>
		public void reportMsgWasFilteredOrEvaluated(bool wasFiltered)
		{
			TrafficFilterInfo newFilterInfo = wasFiltered ? TrafficFilterInfo.FILTERED : TrafficFilterInfo.EVALUATED;
			if (newFilterInfo != this.filterInfo)
			{
				this.filterInfo = newFilterInfo;
				dataChanged = true;
			}
		}
		
		/// <summary>
		/// Ändert die bisherie Message (z.B. nach Interpretation)
		/// </summary>
		/// <param name="newMessage"></param>
		public void changeMessage(String newMessage)
		{
			this.message = newMessage;
			dataChanged = true;
		}

		/// <summary>
		/// Setzt die Fehlerinformation, falls sie nicht schon vorhanden ist
		/// </summary>
		/// <param name="error"></param>
		public void setError(ODXCommException error)
		{
			// sollte Fehler jetzt zum ersten Mal zugewiesen werden
			if (this.error == null && error != null)
			{
				this.error = error;
				dataChanged = true;
			}
		}

		#endregion

		#region Static Methods
		/// <summary>
		/// Erzeugt eine TrafficInfo mit Traffic-Anteil
		/// </summary>
		/// <param name="inTraffic"></param>
		/// <param name="message"></param>
		/// <param name="bytes"></param>
		/// <param name="address"></param>
		/// <param name="time"></param>
		/// <returns></returns>
		public static TrafficInfo CreateInfoWithTraffic(DateTime time, DateTime timeStart, DateTime timeLastMsg, bool inTraffic, uint address, byte[] bytes, String message, ODXCommException error)
		{
			// ohne Traffic-Anteil ist keine IN/OUT-Info möglich
			if (bytes == null || bytes.Length == 0)
				throw new ArgumentException("\"bytes\" darf bei einer IN/OUT-TrafficInfo nicht NULL oder leer sein");
			
			// je nachdem, ob im oder out spezifizierte Nachricht erstellen
			return new TrafficInfo(time, timeStart, timeLastMsg, (inTraffic) ? TrafficType.TRAFFIC_IN : TrafficType.TRAFFIC_OUT, message, error, address, bytes);
		}


		/// <summary>
		/// Erzeugt eine TrafficInfo ohne Traffic-Anteil
		/// </summary>
		/// <param name="type"></param>
		/// <param name="message"></param>
		/// <param name="time"></param>
		/// <returns></returns>
		public static TrafficInfo CreateOtherInfo(DateTime time, DateTime timeStart, DateTime timeLastMsg, TrafficType type, String message, ODXCommException error)
		{
			if (type == TrafficType.TRAFFIC_IN || type == TrafficType.TRAFFIC_OUT)
				throw new ArgumentException("Mit dieser Methode kann keine IN/OUT-TrafficInfo erzeugt werden.");

			return new TrafficInfo(time, timeStart, timeLastMsg, type, message, error, uint.MaxValue, null);
		}
		#endregion
	}
}
