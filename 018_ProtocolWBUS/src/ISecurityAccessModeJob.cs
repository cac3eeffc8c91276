using System;
using Business.Entities;

namespace Protocol.WBUS
{
    public interface ISecurityAccessModeJob
    {
        bool IsSAMModeActivate { get; }                                    // ist der Security-Access-Mode aktiviert

        event EventHandler SAMNotActivated;                                 //Event: Security Access Mode nicht aktiviert
        event EventHandler SAMNotDeactivated;                              // Event Security Access Mode nicht deaktiviert
        event EventHandler SAMDeactivated;                                 // Event: Security Access Mode deaktiviert
        event EventHandler<StringEventArgs> SAMActivated;                // Event: Security Access Mode aktiviert (mit den Parametern: Authentification-ID)

        void Deactivate();                                                 // Security-Access-Mode deaktivieren

        void Activate(string id = "");                                     // Security-Access-Mode aktivieren
    }
}
