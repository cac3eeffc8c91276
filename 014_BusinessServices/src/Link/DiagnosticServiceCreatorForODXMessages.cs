/*
 * Turns raw message bytes into diagnostic services by passing every call straight on to the
 * IASAMDatabaseServices object it holds. The caller can leave it to the database to decide whether
 * the bytes are a request, a response or an event, or can name the kind itself. The database can
 * be replaced at any time through DatabaseServices, and later calls use the new one.
 */
using System;
using Business.Entities;
using DataAccess.ASAMCommunication;
using DataAccess.FileIO;

namespace Business.Services.Link
{
    public class DiagnosticServiceCreatorForODXMessages
        : IDiagnosticServiceCreator
    { 
        #region properties

        IASAMDatabaseServices _databaseServices;

        public IASAMDatabaseServices DatabaseServices
        {
            get { return _databaseServices; }
            set { _databaseServices = value; }
        }

        #endregion

        #region IDiagnosticServiceCreator Members

        public DiagnosticService ConvertAnyMessageToDiagnosticService(byte[] bytes, out string serviceName, out Exception creationException)
        {
            // Alle Nachrichten in automatischer Interpretation, ohne zu wissen, ob es sich bei den zu interpretierenden Bytes um Request/Response/Event handelt
            return _databaseServices.ConvertAnyODXMessageToDiagnosticService(bytes, out serviceName, out creationException);
        }

        public DiagnosticService ConvertRequestMessageToDiagnosticService(byte[] bytes, out string serviceName, out Exception creationException)
        {
            return _databaseServices.ConvertODXRequestMessageToDiagnosticService(bytes, out serviceName, out creationException);
        }

        public bool IsRequest(byte[] bytes)
        {
            return _databaseServices.IsRequest(bytes);
        }

        /// <summary>
        /// Any byte sequence the database does not call a request counts as a response, including
        /// bytes it does not recognise at all.
        /// </summary>
        public bool IsResponse(byte[] bytes)
        {
            return !IsRequest(bytes);
        }

        public bool AssignServiceType(BaseService service, byte[] bytes)
        {
            return _databaseServices.AssignServiceType(service, bytes);
        }

        public DiagnosticService ConvertResponseMessageToDiagnosticService(byte[] bytes, out string serviceName, out Exception creationException)
        {
            return _databaseServices.ConvertODXResponseMessageToDiagnosticService(bytes, out serviceName, out creationException);
        }

        #endregion

        #region constructor

        /// <summary>
        /// The database services are not checked here; a null value surfaces only when the first
        /// conversion or test is made.
        /// </summary>
        public DiagnosticServiceCreatorForODXMessages(IASAMDatabaseServices databaseServices)
        {
            _databaseServices = databaseServices;
        }

        #endregion
    }
}
