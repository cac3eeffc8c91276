using Business.Entities;
using Business.Services.Service.LocalDBServices;

namespace Business.Services
{
    public interface ILocalDBServices : ILocalDBOperations
    {
        SessionServices ServicesSessions { get; }
        LogEntryServices ServicesLogEntrys { get; }
    }
}
