/*
 * Probes a LIN link for a working baud rate. It sets each candidate rate on the DiagLin protocol,
 * sends a test message, and stops at the first rate that brings back a non-empty reply without
 * error. execute first validates the three registered job parameters and returns a JobResult with
 * a CONFIG error code for each kind of bad input. It then saves the protocol's baud rate and
 * tester-present setting and probes with tester-present handling switched off. The finally block
 * restores that setting, and restores the old baud rate only when no rate was found, so a found
 * rate stays active on the protocol.
 */
using System;
using PelteNix.Drivers;
using PelteNix.ODXData;
using PelteNix.Protocols;
using PelteNix.Tools;
using AS.Logging;

namespace PelteNix.Jobs
{
    /// <summary>
    /// Job zur Ermittlung der Baudrate an einer LIN-Schnittstelle
    /// </summary>
    public class LIN_DetectBaudrate_Job : ComJob
    {
        // benötigte Job-Parameter
        private JobParam jpBaudrates;
        private JobParam jpTestMessage;
        private JobParam jpIgnoreUnsupportedBaudrates;

        /// <summary>
        /// Fortschritt des gestarteten Jobs in Prozent
        /// </summary>
        public override double JobProgressPercent
        {
            get { return jobProgressPercent; }
        }

        /// <summary>
        /// JobManager creates instances through this one-argument constructor. Registration lets
        /// checkAllJobParams accept these names and lets getValue convert each supplied value: the
        /// BOOL parameter through Convert.ToBoolean, the STRING one to the internal string type,
        /// and the OBJECT one not at all.
        /// </summary>
        public LIN_DetectBaudrate_Job(AS.Logging.AsMessageManager msgMgr)
            :base(msgMgr)
        {
            // With this entry, checkProtocol accepts only DiagLin_Protocol and its subclasses.
            this.protocolTypes.Add(typeof(DiagLin_Protocol));
            registerJobParam(jpBaudrates = new JobParam("Baudrates", JobParamType.OBJECT /*int[]*/, new int[]{ 9600, 19200 }));
            registerJobParam(jpTestMessage = new JobParam("TestMessage", JobParamType.STRING, "B2 00 0000 0000"));
            registerJobParam(jpIgnoreUnsupportedBaudrates = new JobParam("IgnoreUnsupportedBaudrates", JobParamType.BOOL, false, false));
        }

        /// <summary>
        /// Job an ein Protokoll und Fahrzeug senden 
        /// </summary>
        /// <param name="driver">Instanz eines Treibers</param>
        /// <param name="comProtocol">Instanz eines Protokolls</param>
        /// <param name="parameters">Jobparameter</param>
        /// <returns>Ergebnis des Aufrufes</returns>
        public override JobResult execute(ComProtocol comProtocol, ODXDiagnosticLayer diagLayer, ComDriver driver, ODXCommunicator communicator, RequestResponseData parameters)
        {
            JobResult result = new JobResult();
            // Reset on each call, since the same job object keeps its progress between executions.
            jobProgressPercent = 0.0;

            // Besides the protocol's own check, the cast below needs an actual DiagLin_Protocol
            // instance.
            if (!comProtocol.isJobExecuteable(this) || comProtocol is DiagLin_Protocol == false)
            {
                throw new ArgumentException("Job (" + Name + ") ist mit Protokoll (" + comProtocol.Name + ") generell nicht ausführbar.");
            }
            this.diagLinProtocol = (DiagLin_Protocol)comProtocol;

            // 0a. prüfen, ob Parameter 'Baudrates' vorhanden ist
            object baudratesObj = jpBaudrates.getValue(parameters);
            if (baudratesObj == null)
            {
                result.Error = new ODXCommException(ODXErrorCategory.CONFIG, this, "LIN_DetectBaudrate_Job", 101, "Parameter 'Baudrates' nicht angegeben");
                return result;
            }

            // 0b. prüfen, ob Parameter 'Baudrates' vom korrekten Datentyp ist
            if (baudratesObj is int[] == false)
            {
                // The OBJECT parameter gets no conversion in JobParam, so the caller must supply
                // an int[] directly. The actual type name goes into the error.
                result.Error = new ODXCommException(ODXErrorCategory.CONFIG, this, "LIN_DetectBaudrate_Job", 102, "Parameter 'Baudrates' ist vom falschen Typ, int[] erwartet", "TypeName", baudratesObj.GetType().Name);
                return result;
            }

            int[] baudrates = (int[])baudratesObj;

            // 1. prüfen, ob Parameter 'Baudrates' nicht leer ist
            if (baudrates.Length == 0)
            {
                result.Error = new ODXCommException(ODXErrorCategory.CONFIG, this, "LIN_DetectBaudrate_Job", 103, "Parameter 'Baudrates' ist ein leere Array");
                return result;
            }

            // 2a. prüfen, ob Parameter 'TestMessage' vorhanden ist 
            string testMessageAsHex = (string)jpTestMessage.getValue(parameters);
            if (string.IsNullOrEmpty(testMessageAsHex))
            {
                result.Error = new ODXCommException(ODXErrorCategory.CONFIG, this, "LIN_DetectBaudrate_Job", 104, "Parameter 'TestMessage' nicht angegeben");
                return result;
            }

            // 2b. prüfen, ob Parameter 'TestMessage' zu einem korrekten Byte-Array konvertiert werden kann
            byte[] testMessage;
            // Hex parsing failures become error 105 instead of propagating to the caller.
            try { testMessage = Coder.HexStringToByteArray(testMessageAsHex); }
            catch (Exception e)
            {
                result.Error = new ODXCommException(ODXErrorCategory.CONFIG, this, "LIN_DetectBaudrate_Job", 105, "ungültiger Wert bei Parameter 'TestMessage'", "Fehler", e);
                return result;
            }

            // 2c. prüfen, ob Parameter 'testMessage' nicht leer ist
            if (testMessage.Length == 0)
            {
                result.Error = new ODXCommException(ODXErrorCategory.CONFIG, this, "LIN_DetectBaudrate_Job", 106, "Parameter 'TestMessage' ist ein leeres Array");
                return result;
            }

            // getValue has already passed the BOOL parameter through Convert.ToBoolean, so this
            // unboxing cast holds.
            bool ignoreUnsupportedBaudrates = (bool)jpIgnoreUnsupportedBaudrates.getValue(parameters);
            
            // Saved before anything is changed. The config errors above return earlier, so they
            // leave the protocol untouched.
            prot_Baudrate = diagLinProtocol.Baudrate.V;
            prot_TesterPresentHandling = diagLinProtocol.TesterPresentHandling.V;
            // Marks the saved values for restoring; undoParamChanges clears the mark, so a second
            // call restores nothing.
            prot_ValuesChanged = true;

            bool foundBaudrate = false;
            try
            {
                diagLinProtocol.TesterPresentHandling.V = false;
                // Example: three candidate rates give steps of 33.3 each. A skipped unsupported
                // rate adds nothing, so the value can stay below 100 until the final assignment
                // after success.
                double progressStep = 100.0 / Convert.ToDouble(baudrates.Length);
                foreach (int baudrate in baudrates)
                {
                    // Protokoll bekannt machen
                    try { diagLinProtocol.Baudrate.V = baudrate; }
                    catch (Exception e)
                    {
                        // An unsupported rate is skipped only when the parameter asks for it.
                        // Otherwise the job ends with error 111, and the finally block still
                        // restores the old settings.
                        if (ignoreUnsupportedBaudrates)
                        {
                            log(AsMessageCategory.MSG_WARNING, string.Format("Baudrate {0} wird vom Treiber nicht unterstützt, sie wurde übersprungen ({1})", baudrate, e.ToString()));
                            continue;
                        }
                        else
                        {
                            result.Error = new ODXCommException(ODXErrorCategory.CONFIG, this, "LIN_DetectBaudrate_Job", 111, "Fehler beim Setzen der Baudrate", "Baudrate", baudrate, "Fehler", e);
                            return result;
                        }
                    }

                    // Teilnehmer anpingen
                    ODXTransceiveResult transceiveResult;
                    // A thrown exception ends the whole probe with error 112. An error returned
                    // inside the result only moves the loop on to the next rate.
                    try { transceiveResult = diagLinProtocol.transceive(testMessage, true, false); }
                    catch (Exception e) 
                    {
                        result.Error = new ODXCommException(ODXErrorCategory.CONFIG, this, "LIN_DetectBaudrate_Job", 112, "Fehler beim Senden der TestMessage", "Fehler", e);
                        return result;
                    }
                    jobProgressPercent += progressStep;

                    // Antwort auswerten
                    if (transceiveResult.Error == null && transceiveResult.ReceivedMsg != null && transceiveResult.ReceivedMsg.Length > 0)
                    {
                        // Success needs no error and at least one received byte; the reply's
                        // content is not checked.
                        log(AsMessageCategory.MSG_INFO, "Baudrate gefunden: " + baudrate);
                        foundBaudrate = true;
                        break;
                    }
                }
                if (!foundBaudrate)
                {
                    result.Error = new ODXCommException(ODXErrorCategory.CONFIG, this, "LIN_DetectBaudrate_Job", 201, "Baudrate nicht gefunden");
                    return result;
                }
            }
            catch (Exception e) { result.Error = ODXCommException.Create(e, this, "LIN_DetectBaudrate_Job", 198, "Allgemein"); return result; }
            finally { undoParamChanges(foundBaudrate); }
            // Reached only when a rate was found, because every failure path returns inside the
            // try or the catch.
            jobProgressPercent = 100.0;
            return result;
        }

        /// <summary>
        /// When a rate was found, it stays set on the protocol and only tester-present handling is
        /// put back.
        /// </summary>
        private void undoParamChanges(bool dontResetBaudrate)
        {
            if (prot_ValuesChanged)
            {
                if(!dontResetBaudrate)
                    this.diagLinProtocol.Baudrate.V = prot_Baudrate;
                this.diagLinProtocol.TesterPresentHandling.V = prot_TesterPresentHandling;

                prot_ValuesChanged = false;
            }
        }

        /// <summary>
        /// Per-run state shared between execute and undoParamChanges; each execute overwrites it.
        /// </summary>
        private DiagLin_Protocol diagLinProtocol;
        private bool prot_ValuesChanged;
        private int prot_Baudrate;
        private bool prot_TesterPresentHandling;

        protected double jobProgressPercent;
    }
}
