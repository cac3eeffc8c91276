#region Using

using PelteNix.Tools;
using PelteNix.Drivers;

#endregion

namespace PelteNix.ODXData
{
	/// <summary>
	/// Ergebnis einer Interpretation
	/// </summary>
	public class IntertreterResult
	{
		#region Properties

		private readonly byte[] bytes;
		/// <summary>
		/// Liste von Bytes
		/// </summary>
		public byte[] Bytes { get { return bytes; } }


		private int bytesEvaluated;
		/// <summary>
		/// Anzahl der interpretierten Bytes
		/// </summary>
		public int BytesEvaluated { get { return bytesEvaluated; } }


		private RequestResponseData values;
		/// <summary>
		/// Vom Interpretationsergebnis repräsentierte Daten
		/// </summary>
		public RequestResponseData Values { get { return values; } }


		private int constraintViolationCount;
		/// <summary>
		/// Anzahl der Constraint-Verletzungen
		/// </summary>
		public int ConstraintViolationCount { get { return constraintViolationCount; } }


		private ODXCommException error;
		/// <summary>
		/// Fehler, die während der Interpretation aufgetreten sind
		/// </summary>
		public ODXCommException Error { get { return error; } }


		private ODXDiagnosticLayer diagLayer;
		/// <summary>
		/// Diagnoselayer des Dienstes
		/// </summary>
		public ODXDiagnosticLayer DiagLayer { get { return diagLayer; } }


		private ODXDiagnosticService diagService;
		/// <summary>
		/// interpretierter Diagnosedienst
		/// </summary>
		public ODXDiagnosticService DiagService { get { return diagService; } }


		private ODXRequestResponse requestResponse;
		/// <summary>
		/// Request/Response des repräsentierten Diagnosedienstes
		/// </summary>
		public ODXRequestResponse RequestResponse { get { return requestResponse; } }
		#endregion

		#region Konstruktoren

		/// <summary>
		/// Erzeugt ein Ergebnis für die übergebenen Bytes
		/// </summary>
		/// <param name="bytes"></param>
		internal IntertreterResult(byte[] bytes)
		{
			this.bytes = bytes;
		}
		#endregion


		#region Methoden
		internal void setResults(int bytesEvaluated, RequestResponseData values, int constraintViolationCount, ODXCommException error, ODXDiagnosticLayer diagLayer, ODXDiagnosticService diagService, ODXRequestResponse requestResponse)
		{
			this.bytesEvaluated = bytesEvaluated;
			this.values = values;
			this.constraintViolationCount = constraintViolationCount;
			this.error = error;
			this.diagLayer = diagLayer;
			this.diagService = diagService;
			this.requestResponse = requestResponse;
		}
		#endregion
	}
}
