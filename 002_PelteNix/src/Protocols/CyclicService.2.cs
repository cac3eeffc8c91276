using System;
using System.Runtime.InteropServices;

namespace PelteNix.Protocols
{
    /// <summary>
    /// diagnostic message types
    /// </summary>
    [ComVisible(true)]
    public enum CyclicServiceType { SERVICE, MESSAGE, NATIVE, NONDIAGNOSTIC }

    [Guid("DB14EF50-4EC7-43FE-889D-442AF829DC02")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ICyclicService
    {
        [DispId(101)] CyclicServiceType Type { get; }
        [DispId(102)] bool NoResponse { get; set; }

        [DispId(103)] ODXCommService CommService { get; set; }

        [DispId(105)] uint SourceAddress { get; set; }
        [DispId(106)] uint TargetAddress { get; set; }
        
        [DispId(111)] int CycleTime { get; set; }

        [DispId(113)] bool ExecuteRightOnStart { get; set; }
        [DispId(114)] bool IdleCommOnly { get; set; }

        
        [DispId(121)] bool IsActive { get; set; }
       
        [DispId(131)] DateTime TimeLastExecution { get; }
        [DispId(132)] DateTime TimeNextExecution { get; }
        [DispId(133)] ODXExecuteResult LastResult { get; }
        [DispId(134)] bool ProtocolNotReady { get; }
        [DispId(135)] int LastCycleTime { get; } //over all in ms (diff. to requested cycle time)

        [DispId(141)] bool ExecutionIsOK { get; }
        [DispId(142)] bool ExecutionHasError { get; }

        [DispId(0)] new string ToString();
    }
}
