using Business.Entities;

namespace Business.Services.Link
{
    /// <summary>
    /// Checks whether the message of a service is conformant.
    /// </summary>
    public interface IBaseServiceComformancyChecker
    {
        bool IsConformant(BaseService service, out string errorMessage);
    }
}
