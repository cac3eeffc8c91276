using System;
using System.Runtime.InteropServices;

namespace PelteNix
{
    /// <summary>
    /// Kategorie der ODX_CommLib-Fehler
    /// </summary>
    [ComVisible(true)]
    public enum ODXErrorCategory 
    { 
        /// <summary>Anwortet ist unbekannt</summary>
        UNKNOWNANSWER = 10, 
        /// <summary>Antwort ist ungültig</summary>
        INVALIDANSWER = 20, 
        /// <summary>Keine Antwort</summary>
        NOANSWER = 30,
        /// <summary>Empfangsfehler (Protokoll/Treiber)</summary>
        RECEIVING = 40,
        /// <summary>Sendefehler (Protokoll/Treiber)</summary>
        SENDING = 50,
        /// <summary>Argument nicht in Ordnung (alle Methode, bitte nur einmal am Entwicklungsanfang!)</summary>
        ARGUMENT = 60,
        /// <summary>Konfiguration nicht in Ordnung (ODX, ODX&lt;--&gt;Code)</summary>
        CONFIG = 70,
        /// <summary>Fehler in Fremdsystemen (Catch von Exceptions auf tiefer Ebene außerhalb ODX_CommLib)</summary>
        EXTERN = 80,
        /// <summary>Fehler in eigenem System(Catch von Exceptions auf tiefer Ebene IN ODX_CommLib - ist immer fatal und nicht Programmverhalten (Assertion))</summary>
        INTERN = 90
    }

    /// <summary>
    /// Agregate-Basisklasse mit allen COM- und .Net relevanten ODX_CommLib-Exceptions
    /// </summary>
    [Guid("3ABB7888-B5C0-4df4-A890-7F6EAA56D65F")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IODXCommException
    {
        /* ... Exception ... */
        [DispId(101)] ODXErrorCategory ErrorCategory { get; }
        [DispId(102)] string ErrorCategoryName { get; }
        [DispId(111)] string DefClassName { get; }
        [DispId(112)] string ExecClassName { get; }
        [DispId(113)] string ErrorCode { get; }
        [DispId(114)] string Data2AsString { get; }
        [DispId(115)] string MessageOnly { get; }
        [DispId(121), ComAliasName("System.String")] new string Source { get; }
        [DispId(122), ComAliasName("System.String")] new string StackTrace { get; }
        [DispId(123), ComAliasName("System.String")] new string Message { get; }
        [DispId(0)] new string ToString();
        [DispId(1)] string toStringWithStackTrace();
    }
}
