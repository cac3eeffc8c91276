/*
 * Wraps the base job handler with one ServiceListIPCU, created at construction and exposed
 * read-only to callers.
 */
using Business;
using Business.Entities;
using Business.Jobs;
using Business.MultiLanguage;
namespace Protocol.IPCU
{
    public class IPCUJobHandler : JobHandler
    {
        public IPCUJobHandler()
            : base()
        {
            IPCUServiceCollection = new ServiceListIPCU();
        }

        public ServiceListIPCU IPCUServiceCollection { get; private set; }
    }
}
