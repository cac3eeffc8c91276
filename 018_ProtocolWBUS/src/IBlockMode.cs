using System;
using Business.Entities;


namespace Protocol.WBUS
{
    public interface IBlockMode
    {
        event EventHandler StepProgressed;                                // Event: Schritt bearbeitet
        event EventHandler ApplicationNotReseted;                         // Event: Applikation nicht resetet (Trotzdem machen?)
        event EventHandler ApplicationReseted;                            // Event: Applikation resetet

        event EventHandler LoaderActivated;                               // Event: Loader aktiviert
        event EventHandler LoaderNotActivated;                            // Event: Loader nicht aktiviert

        DataSetConfiguration DatasetConfiguration { get; set; }            // Konfiguration für die Datensatz-Abarbeitung
        event EventHandler<StringEventArgs> StartBlockModeFailed;        // Event: Start-Blockmode fehlgeschlagen

    }
}
