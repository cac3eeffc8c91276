/*
 * Declares the members that services and jobs share: owning communicator, execute readiness,
 * clearing parameters and switching communicator.
 */
using System.Runtime.InteropServices;
using PelteNix.COM;
using PelteNix.Tools;

namespace PelteNix
{
    public interface IODXCommObject
    {
        /* ... Object ... */
        [DispId(101)]
        ODXCommunicator Communicator { get; }
        [DispId(102)]
        bool IsExecuteAble { get; }
        [DispId(1)]
        void clearParams();
        [DispId(3)]
        bool changeCommunicator(ODXCommunicator newCommunicator);

    }
}
