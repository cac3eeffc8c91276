namespace Business.Services
{
	using Business.Entities;

	/// <summary>
	/// Statistical evaluation of ODXConformity Checks. 
	/// </summary>
	public class DiagnosticServiceTreeViewModelStatistics : IDiagnosticServiceTreeViewModelStatistics
    {
        private int _conformantRequests = 0;
        private int _nonConformantRequests = 0;
        private int _conformantDiagnosticServices = 0;
        private int _nonConformantDiagnosticServices = 0;
        private int _conformantResponses = 0;
        private int _nonConformantResponses = 0;

        /// <summary>
        /// positive ODXConformity Checks of Requests. 
        /// </summary>
        public int ConformantRequests { get { return _conformantRequests; } }
        /// <summary>
        /// negative Statistical evaluation of Requests. 
        /// </summary>
        public int NonConformantRequests { get { return _nonConformantRequests; } }

        /// <summary>
        /// positive Statistical evaluation of DiagnosticService. 
        /// </summary>
        public int ConformantDiagnosticServices { get { return _conformantDiagnosticServices; } }
        /// <summary>
        /// negative Statistical evaluation of DiagnosticService. 
        /// </summary>
        public int NonConformantDiagnosticServices { get { return _nonConformantDiagnosticServices; } }

        /// <summary>
        /// positive Statistical evaluation of Responses. 
        /// </summary>
        public int ConformantResponses { get { return _conformantResponses; } }
        /// <summary>
        /// negative Statistical evaluation of Responses. 
        /// </summary>
        public int NonConformantResponses { get { return _nonConformantResponses; } }

        /// <summary>
        /// % of positive Statistical evaluation of DiagnosticServices. 
        /// </summary>
        public double ConformantPercentage
        {
            get
            {
                double retVal = 1;
                if (ConformantDiagnosticServices + NonConformantDiagnosticServices > 0)
                {
                    retVal = ConformantDiagnosticServices / (double)(ConformantDiagnosticServices + NonConformantDiagnosticServices);
                }
                return retVal;
            }
        }

		/// <summary>
		/// initiates a DiagnosticServiceModelStatistics.
		/// </summary>
        public DiagnosticServiceTreeViewModelStatistics(int conformantDiagnosticServices, int nonConformantDiagnosticServices,  int conformantRequests, int nonConformantRequests, int conformantResponses, int nonConformantResponses)
        {
            this._conformantDiagnosticServices = conformantDiagnosticServices;
            this._nonConformantDiagnosticServices = nonConformantDiagnosticServices;
            this._conformantRequests = conformantRequests;
            this._nonConformantRequests = nonConformantRequests;
            this._conformantResponses = conformantResponses;
            this._nonConformantResponses = nonConformantResponses;
        }
    }
}
