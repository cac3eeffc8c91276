using PelteNix.Tools;


namespace PelteNix.ODXData {
	/// <summary>
	/// Interface für Parameterübergabe an die Interpreter in den Sub-Klassen
	/// </summary>
	internal class InterpreterContainer {
		public readonly ODXDiagnosticService diagService;
		public readonly ODXRequestResponse requestResponse;

		public InterpreterContainer(ODXDiagnosticService diagService, ODXRequestResponse requestResponse) {
			this.diagService = diagService;
			this.requestResponse = requestResponse;
		}
	}
}
