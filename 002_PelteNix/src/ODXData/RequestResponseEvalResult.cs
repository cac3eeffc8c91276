namespace PelteNix.ODXData {
	/// <summary>
	/// Diese Klasse dient als Rückgabe bei der Auswertung einer Antwort (Response). Im Normalfall
	/// bezieht die Methode dabei alle notwendigen Informationen aus dieser Instanz, bestimmt bedarfsweise
	/// einen "Swap" der Instanz an einer neue hochgeladene Diag-Datenbank (DiagLayer)
	/// und schreibt die Auswertungsergebnissen und ggf. aufgetretene Fehler wieder in diese Instanz.
	/// </summary>
	public class RequestResponseEvalResult {

		public RequestResponseData Values { get { return values; } }
		private readonly RequestResponseData values = new RequestResponseData();

		public ODXCommException Error { get { return error; } }
		private ODXCommException error = null;

		public int ErrorBytePos { get { return errorBytePos; } }
		private int errorBytePos = -1;


		/// <summary>
		/// Erzeugt einen Auswertungsergebnis
		/// </summary>
		public RequestResponseEvalResult() {
		}

		//---------------------------------------------

		internal void setError(ODXCommException error, int errorBytePos) {
			this.error = error;
			this.errorBytePos = errorBytePos;
		}
	}
}
