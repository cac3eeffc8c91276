/*
 * Extends the local database operations with access to session and log entry services.
 */
using Business.Entities;
using static Business.Services.Service.LocalDBServices;

namespace Business.Services
{
    public interface ILocalDBServices : ILocalDBOperations
    {
        SessionServices ServicesSessions { get; }
        LogEntryServices ServicesLogEntrys { get; }
    }
}
