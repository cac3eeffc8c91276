/*
 * Wraps one diagnostic service of the communicator's current diagnostic layer so that it can be
 * built, sent and interpreted. Callers put parameter values into the inherited parameter store,
 * and execute then builds a PDU from either the service request or a selected response. It can
 * check that every set value is used, sends the PDU through the communicator's protocol and
 * interprets any reply against the possible responses. The built bytes are cached in
 * lastRequestResponseBytes and rebuilt only while the inherited changed flag is set or no cache
 * exists. A mismatch with the communicator's layer switches to that layer and looks the service up
 * again by name, which can leave diagService null.
 */
using System;
using System.Collections.Generic;
using System.IO;

using AS.Logging;
using PelteNix;
using PelteNix.Tools;
using PelteNix.ODXData;
using System.Runtime.InteropServices;
using System.ComponentModel;
using PelteNix.COM;

namespace PelteNix
{
    /// <summary>
    /// With ClassInterfaceType.None, COM generates no class interface, so COM clients reach this
    /// object only through the interfaces it implements, such as IODXCommService.
    /// </summary>
    [ComVisible(true),
    ClassInterface(ClassInterfaceType.None),
    Guid("4728AC5E-BEC9-43BB-A892-BD97ED47F2FE")]
    public class ODXCommService : ODXCommObject<ODXExecuteResult>, IODXCommService
    {
        #region Attribute

        /// <summary>
        /// The layer that diagService was resolved in. IsExecuteAble and changeCommunicator compare
        /// it with the communicator's DiagLayer to detect a layer switch.
        /// </summary>
        private ODXDiagnosticLayer diagLayer = null;
        /// <summary>
        /// Becomes null when changeDiagLayer finds no service of this name in the new layer, and
        /// IsExecuteAble then reports false.
        /// </summary>
        private ODXDiagnosticService diagService = null;
        /// <summary>
        /// When set, execute rejects a freshly built PDU if any parameter that has a value is
        /// missing from the PDU's parameter infos.
        /// </summary>
        private bool checkForUselessParams = false;

        //interpreter
        private InterpreterContainer inter_request = null;
        /// <summary>
        /// Built lazily on the first interpretation together with inter_request. changeDiagLayer
        /// only nulls inter_request, but that null forces interpreteMessage to rebuild all three.
        /// </summary>
        private List<InterpreterContainer> inter_posResponses = null;
        private List<InterpreterContainer> inter_negResponses = null;

        /// <summary>
        /// Cached PDU. It is reused as long as changed stays false, so repeated executes with
        /// unchanged settings skip buildPDU.
        /// </summary>
        private byte[] lastRequestResponseBytes = null;


        #endregion
        #region Attribute für Aufruf aus gen7

        /// <summary>
        /// When true, execute sends the selected response instead of the request and never waits
        /// for an answer.
        /// </summary>
        private bool useServiceForResponse = false;
        private ODXResponse selectedResponse = null;
        /// <summary>
        /// Passed as the request context to buildPDU and getParamInfos, but only in response mode.
        /// </summary>
        private byte[] requestMessageForBuildingResponse = null;

        /// <summary>
        /// Never filled. It serves the script helpers as a parameter set with no values for the
        /// side that the parameters are not meant for.
        /// </summary>
        private RequestResponseData emptyParameterList = new RequestResponseData();

        #endregion
        #region Properties

        /// <summary>
        /// Reading this property has a side effect. If the communicator has switched layers, the
        /// service is re-resolved in the new layer before diagService is tested.
        /// </summary>
        public override bool IsExecuteAble
        {
            get
            {
                //Sicherheitsmaßnahme
                if (this.communicator.DiagLayer != this.diagLayer)
                {
                    // The message reads this.diagLayer before changeDiagLayer replaces it, so the
                    // old layer name is logged.
                    msgMgr.addMsg(AsMessageCategory.ODX_COMM_SERVICE_NOT_USABLE, "Der \"" + this.communicator.MsgMgr.Name +
                        "\" hat neuen DiagLayer (" + this.diagLayer.ShortName + " => " + this.communicator.DiagLayer.ShortName + ")");
                    this.changeDiagLayer(this.communicator.DiagLayer);
                }
                return this.diagService != null;
            }
        }

        public bool CheckForUselessParams
        {
            get { return this.checkForUselessParams; }
            set { this.checkForUselessParams = value; }
        }

        public bool UseServiceForResponse
        {
            get { return this.useServiceForResponse; }
            set
            {
                // Only a real change marks the cached PDU stale. Setting the same value again
                // keeps the cache.
                if (this.useServiceForResponse != value)
                {
                    this.useServiceForResponse = value;
                    this.changed = true;
                }
            }
        }

        public ODXResponse SelectedResponse
        {
            get { return this.selectedResponse; }
        }

        public byte[] RequestMessageForBuildingResponse
        {
            get { return this.requestMessageForBuildingResponse; }
            set
            {
                // A reference check comes first. A different array with equal contents is still
                // stored but leaves the cache valid.
                if (this.requestMessageForBuildingResponse != value)
                {
                    if (this.useServiceForResponse)
                    {
                        // A null on either side counts as a change without comparing bytes.
                        // Outside response mode the value is stored without dirtying, because the
                        // request PDU does not use it. Switching UseServiceForResponse on sets
                        // changed anyway.
                        if (value == null || this.requestMessageForBuildingResponse == null ||
                            ByteArrayTools.CompareByteArrays(this.requestMessageForBuildingResponse, value) != 0)
                        {
                            this.changed = true;
                        }
                    }
                    this.requestMessageForBuildingResponse = value;
                }
            }
        }

        #endregion
        #region Konstruktoren

        //ist "internal", damit Instanzen dieser Klasse nur von einem ODXCommunicator erstellt werden dürfen
        internal ODXCommService(ODXCommunicator communicator, AsMessageManager msgMgr, ODXDiagnosticLayer activeDiagLayer, ODXDiagnosticService diagService)
            : base(diagService.ShortName, communicator, msgMgr)
        {
            this.diagLayer = activeDiagLayer;
            this.diagService = diagService;

            // The parameter store is filled with the request's defaults for the active layer.
            // diagService must not be null here, and the base call above already dereferences it.
            this.diagService.Request.setDefaultParameter(this.parameters, activeDiagLayer);

            if (this.diagService.PosResponses.Count > 0)
            {
                // Defaults to the first positive response. A service without positive responses
                // leaves selectedResponse null, and response-mode execute then fails with error
                // 104.
                this.selectedResponse = this.diagService.PosResponses[0];
            }
        }

        #endregion
        #region Setzen Parameter

        /// <summary>
        /// Each typed overload funnels into the same coded-value path of the base class and differs
        /// only in the parameter type offered to callers.
        /// </summary>
        public void addSetCodedParam_Int(string fullQualifiedName, Int32 value)
        {
            addSetParamIntern_CodedValue(fullQualifiedName, value);
        }

        public void addSetCodedParam_UInt(string fullQualifiedName, UInt32 value)
        {
            addSetParamIntern_CodedValue(fullQualifiedName, value);
        }

        public void addSetCodedParam_String(string fullQualifiedName, string value)
        {
            addSetParamIntern_CodedValue(fullQualifiedName, value);
        }

        public void addSetCodedParam_ByteArray(string fullQualifiedName, byte[] value)
        {
            addSetParamIntern_CodedValue(fullQualifiedName, value);
        }

        public void addSetCodedParam_COMByteArray(string fullQualifiedName, COMByteArray value)
        {
            // The COM array is converted with toArray before storing, so a null value throws here.
            addSetParamIntern_CodedValue(fullQualifiedName, value.toArray());
        }


        public void addSetCodedParam(string fullQualifiedName, object codedValue)
        {
            addSetParamIntern_CodedValue(fullQualifiedName, codedValue);
        }

        public void addSetRawParam(string fullQualifiedName, object rawValue)
        {
            addSetParamIntern_RawValue(fullQualifiedName, rawValue);
        }

        public void addSetPhysicalParam(string fullQualifiedName, object physicalValue)
        {
            addSetParamIntern_PhysicalValue(fullQualifiedName, physicalValue);
        }

        #endregion
        #region Methoden für Abfrage von Parametern

        /// <summary>
        /// Both getters read from the inherited store through getParamWithEx and return one facet
        /// of the stored parameter object.
        /// </summary>
        public object getCodedParam(string fullQualifiedName)
        {
            return this.getParamWithEx(fullQualifiedName).CodedValue;
        }

        public object getPhysicalParam(string fullQualifiedName)
        {
            return this.getParamWithEx(fullQualifiedName).PhysicalValue;
        }

        #endregion
        #region execute...

        /// <summary>
        /// The parameterless form expects a response.
        /// </summary>
        public override ODXExecuteResult execute()
        {
            return this.execute(false);
        }

        /// <summary>
        /// Returns a result object instead of throwing for configuration, build, check and transmit
        /// errors; each error path records an ODXCommException with its own code. The steps run in
        /// order: applicability check, choice of request or response, cached or fresh PDU, optional
        /// parameter check, transceive, then interpretation of requests only.
        /// </summary>
        public ODXExecuteResult execute(bool noResponse)
        {
            ODXExecuteResult retVal = new ODXExecuteResult(this);

            //Sicherheitsmaßnahme
            if (!this.IsExecuteAble)
            {
                // IsExecuteAble may already have switched diagLayer, so the message names the new
                // layer.
                msgMgr.addMsg(AsMessageCategory.ERROR, "Service ist auf aktuellen DiagLayer (" + diagLayer.ShortName + 
                    ", " + diagLayer.ParentDiagContainer.Database.Name + ") nicht anwendbar");
                retVal.setError(new ODXCommException(ODXErrorCategory.CONFIG, this, "ODXCommService",
                    101,
                    "Service ist auf aktuellen DiagLayer nicht anwendbar", "Service", this.name, "DiagLayer", diagLayer.ShortName));
                return retVal;
            }

            ODXRequestResponse reqRes;

            // Response mode forces noResponse to true, so the transceive call below neither waits
            // for nor interprets an answer.
            if( this.useServiceForResponse)
            {                
                 // es wird kein Request, sondern die im Service bereits selektierte Antwort verwendet (noResponse = true)

                noResponse = true;

                if (this.selectedResponse == null)
                {
                    retVal.setError(new ODXCommException(ODXErrorCategory.CONFIG, this, "ODXCommService",
                        104,
                        "Kein Response ausgewählt"));
                    msgMgr.addMsg(AsMessageCategory.ERROR, retVal.Error.Message);
                    return retVal;
                }

                reqRes = this.selectedResponse;
            }
            else
            {
                reqRes = this.diagService.Request;
            }

            try
            {
                //Telegramm erstellen
                if (this.changed || this.lastRequestResponseBytes == null)
                {
                    msgMgr.addMsg(AsMessageCategory.COMM_EXECUTE,
                        String.Format("Erstelle {0} (\"{1}\") mit:", reqRes.Type, reqRes.ShortName));

                    foreach (string key in this.parameters.Keys)
                    {
                        object value = this.parameters[key];
                        msgMgr.addMsg(AsMessageCategory.COMM_EXECUTE,
                            "  " + key + " = " + paramValueToString(value) + " (" + value.GetType().Name + ")");
                    }

                    try
                    {
                        // The request context is passed only in response mode. Request building
                        // gets null.
                        this.lastRequestResponseBytes = reqRes.buildPDU(this.diagLayer, this.parameters,
                            useServiceForResponse ? this.requestMessageForBuildingResponse : null);
                    }
                    catch (Exception ex)
                    {
                        retVal.setError(ODXCommException.Create(ex, this, "ODXCommService", 102, "BuildPDU"));
                        msgMgr.addMsg(AsMessageCategory.ERROR, retVal.Error.ToString());
                        return retVal;
                    }

                    //Muss jede Parameter-Wert-Kombination verwendet werden? (verhindert Verschicken von fehlerhaften Telegrammen)
                    if (this.checkForUselessParams)
                    { 
                        try
                        {
                            Dictionary<string, RequestResponseParamInfo> usedParamInfos =
                                reqRes.getParamInfos(this.diagLayer, this.parameters,
                                    useServiceForResponse ? this.requestMessageForBuildingResponse : null).ParamInfos_FlatList;

                            // Only entries with a value are checked. For example, a value set for
                            // "A.B" that does not appear in the flat list of used parameter infos
                            // stops execution with error 103 before anything is sent.
                            foreach (RequestResponseData.DataObject param in this.parameters)
                            {
                                if (param.hasOdxValue() && !usedParamInfos.ContainsKey(param.FullQualifiedName))
                                {
                                    retVal.setError(new ODXCommException(ODXErrorCategory.CONFIG, this, "ODXCommService",
                                        103,
                                        "Parameter wird nicht verwendet", "ParamName", param.FullQualifiedName));
                                    msgMgr.addMsg(AsMessageCategory.ERROR, retVal.Error.ToString());
                                    return retVal;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            msgMgr.addMsg(AsMessageCategory.ERROR, "Fehler bei der Prüfung der Parameter eines ODXService auf zu viele Parameter: " + ex.Message);
                        }
                    }
                }
                // This line is reached only when the build and check succeeded. The early returns
                // above keep changed set, so the next execute rebuilds and checks again.
                this.changed = false;

                //Telegramm senden
                retVal.setSentMsg(this.lastRequestResponseBytes);

                msgMgr.addMsg(AsMessageCategory.COMM_EXECUTE,
                    String.Format("Sende {0} von \"{1}\" (erwarte {2}Antwort): {3}", reqRes.Type,
                        reqRes.ShortName, noResponse ? "keine " : "", Coder.ByteArrayToHexString(this.lastRequestResponseBytes, " ")));

                try
                {
                    // The second argument tells the protocol whether to wait for a response.
                    ODXTransceiveResult ttResult =
                        communicator.Protocol.transceive(this.lastRequestResponseBytes, !noResponse, false);

                    retVal.copyFrom(ttResult);
                }
                catch (Exception ex)
                {
                    // The full exception is logged only when it is not an ODXCommException or is
                    // INTERN. Other communication errors go into the result only.
                    if (ex is ODXCommException == false ||
                        ((ODXCommException)ex).ErrorCategory == ODXErrorCategory.INTERN)
                    {
                         msgMgr.addMsg(AsMessageCategory.ERROR, ex.ToString());
                    }
                    retVal.setError(ODXCommException.Create(ex, this, "ODXCommService", 103, "Transmit"));
                    return retVal;
                }

                //Empfangenes Telegramm interpretieren
                if (retVal.ReceivedMsg != null)
                {
                    msgMgr.addMsg(AsMessageCategory.COMM_EXECUTE,
                        String.Format("Antwort ({0}): {1}", retVal.ReceivedMsg.Length, Coder.ByteArrayToHexString(retVal.ReceivedMsg, " ")));
                }
                if (retVal.Error != null)
                {
                    msgMgr.addMsg(AsMessageCategory.ERROR, String.Format("{0} ({1}): {2}: {3}", reqRes.Type,
                        Coder.ByteArrayToHexString(retVal.SentMsg, " "), retVal.Error.ErrorCode, retVal.Error.Message));
                }

                // Interpretation needs an expected answer, no error so far and a PDU built from
                // the request. The sent bytes are passed as the request context for decoding the
                // answer.
                if (noResponse == false && retVal.Error == null && reqRes.Type == RequestResponseType.REQUEST)
                {
                    IntertreterResult itResult = interpreteResponseMsg(retVal.ReceivedMsg, retVal.SentMsg);
                    retVal.setReceivedData((ODXResponse)itResult.RequestResponse, itResult.BytesEvaluated, itResult.Values);
                    retVal.setError(itResult.Error);
                }
            }
            catch (Exception ex)
            {
                // Unexpected failures become error 199. The finally block still runs on this
                // return and on the returns inside the try, but not on the two early returns above
                // the try.
                retVal.setError(ODXCommException.Create(ex, this, "ODXCommService", 199, "Allgemein"));
                return retVal;
            }
            finally
            {
                //Bei internen Fehlern zusätzlich den Stacktrace ausgeben
                if (retVal.Error != null && retVal.Error.ErrorCategory == ODXErrorCategory.INTERN)
                {
                    msgMgr.addMsg(AsMessageCategory.COMM_EXECUTE, "execute(): Trace für: " + retVal.Error.ToString() + "\n" + retVal.Error.StackTrace);
                }
            }

            return retVal;
        }

        /// <summary>
        /// These wrappers choose which definitions to match against: the request, the responses, or
        /// both. A request message can be supplied as decoding context.
        /// </summary>
        public IntertreterResult interpreteRequestMsg(byte[] requestMsg)
        {
            return interpreteMessage(requestMsg, true, false, null);
        }

        public IntertreterResult interpreteResponseMsg(byte[] responseMsg)
        {
            return interpreteMessage(responseMsg, false, true, null);
        }

        public IntertreterResult interpreteResponseMsg(byte[] responseMsg, byte[] requestMsg)
        {
            return interpreteMessage(responseMsg, false, true, requestMsg);
        }

        public IntertreterResult interpreteAnyMsg(byte[] anyMsg)
        {
            return interpreteMessage(anyMsg, true, true, null);
        }

        public IntertreterResult interpreteAnyMsg(byte[] anyMsg, byte[] requestMsg)
        {
            return interpreteMessage(anyMsg, true, true, requestMsg);
        }

        /// <summary>
        /// Tries each candidate definition and keeps the best match. An error-free candidate beats
        /// one with an error. Among equal error status, more evaluated bytes win, then fewer
        /// constraint violations. Ties keep the earlier candidate. For example, with a 6-byte
        /// message, a positive response failing at byte 3 loses to a negative response that decodes
        /// all 6 bytes.
        /// </summary>
        private IntertreterResult interpreteMessage(byte[] bytes, bool useRequest, bool useResponses, byte[] requestMessage)
        {
            // Creating all containers on first use depends on changeDiagLayer nulling
            // inter_request whenever the layer changes.
            if (this.inter_request == null)
            {
                this.inter_request = new InterpreterContainer(this.diagService, this.diagService.Request);

                this.inter_posResponses = new List<InterpreterContainer>();
                addResponseListToList(this.inter_posResponses, this.diagService.PosResponses);

                this.inter_negResponses = new List<InterpreterContainer>();
                addResponseListToList(this.inter_negResponses, this.diagService.NegResponses);
            }

            IntertreterResult results = new IntertreterResult(bytes);

            List<InterpreterContainer> interpreterContLst = new List<InterpreterContainer>();

            //response-Liste füllen
            if (useResponses)
            {
                // Candidate order matters because ties keep the earlier entry. Positive responses
                // come first, then service negative responses, then the layer's global negative
                // responses, and the request last.
                interpreterContLst.AddRange(this.inter_posResponses);
                interpreterContLst.AddRange(this.inter_negResponses);
                interpreterContLst.AddRange(this.diagLayer.inter_globNegResponses);
            }

            //ggf. request überprüfen
            if (useRequest)
            {
                interpreterContLst.Add(this.inter_request);
            }

            //interpretieren
            RequestResponseEvalResult evalResult = null;
            bool first = true;
            bool errorOnBest = false;
            // Whether filler bytes are ignored is a protocol setting, so the same bytes can match
            // differently on different protocols.
            bool ignoreFiller = this.communicator.Protocol.InterpreterShouldIgnoreFillerBytes;
            foreach ( InterpreterContainer interCont in interpreterContLst )
            {
                evalResult = interCont.requestResponse.evaluatePDU(bytes, this.diagLayer, requestMessage, ignoreFiller);

                bool thisError = evalResult.Error != null;
                // An error-free evaluation counts as having consumed the whole message. With equal
                // error status, comparing evaluated bytes therefore only separates two failing
                // candidates, by the position of their error.
                int bytesEval = (evalResult.Error == null) ? bytes.Length : evalResult.ErrorBytePos;
                int constraintVioalationCount = evalResult.Values.getConstraintViolationCount();

                bool useThis;
                // The first candidate is always taken, so results hold a match, possibly an
                // erroneous one, whenever the list is non-empty.
                if (first)
                {
                    useThis = true;
                }
                else if (errorOnBest && !thisError ||
                    (errorOnBest == thisError &&
                        (results.BytesEvaluated < bytesEval ||
                            (results.BytesEvaluated == bytesEval && results.ConstraintViolationCount > constraintVioalationCount))))
                {
                    useThis = true;
                }
                else
                {
                    useThis = false;
                }

                //ggf. übernehmen
                if (useThis)
                {
                    results.setResults(bytesEval, evalResult.Values, constraintVioalationCount, evalResult.Error,
                        this.diagLayer, interCont.diagService, interCont.requestResponse);
                    first = false;
                    errorOnBest = thisError;

                    //muss keine andere Response mehr geprüft werden?
                    if (evalResult.Error == null && constraintVioalationCount == 0)
                    {
                        break;
                    }
                }
            }

            return results;
        }

        /// <summary>
        /// Each response is wrapped together with this service, so the result can report which
        /// service and definition matched.
        /// </summary>
        private void addResponseListToList(List<InterpreterContainer> interContList, IEnumerable<ODXResponse> resList)
        {
            foreach (ODXResponse res in resList)
            {
                interContList.Add(new InterpreterContainer(this.diagService, res));
            }
        }

        #endregion
        #region changeCommunicator

        /// <summary>
        /// Re-homing to the same communicator is a no-op that reports success. The return value
        /// tells whether the service still resolves in the new communicator's layer.
        /// </summary>
        public override bool changeCommunicator(ODXCommunicator newCommunicator)
        {
            if (this.communicator == newCommunicator)
            {
                return true;
            }

            ODXCommunicator oldCommunicator = this.communicator;
            base.changeCommunicator(newCommunicator);
            // The service is removed from the old communicator's cyclic list after the base
            // switch, and a removal is logged as a possible problem.
            if (oldCommunicator.cyclicService_Remove(this))
            {
                msgMgr.addMsg(AsMessageCategory.COMM_POSSIBLE_PROBLEM, "Service war beim alten Communicator als CyclicService gemeldet, er wurde dort abgemeldet");
            }

            //DiagLayer erst nachträglich setzen, damit debug-Meldung weiter oben stimmt
            if (this.diagLayer != newCommunicator.DiagLayer)
            {
                this.changeDiagLayer(newCommunicator.DiagLayer);
            }

            bool retVal = this.diagService != null;
            if (retVal)
            {
                msgMgr.addMsg(AsMessageCategory.ODX_COMM_SERVICE_NOT_USABLE, "Service einsatzbereit");
            }
            else
            {
                msgMgr.addMsg(AsMessageCategory.ODX_COMM_SERVICE_NOT_USABLE, "Service NICHT einsatzbereit");
            }

            return retVal;
        }

        /// <summary>
        /// The log message reads the old layer before it is replaced. The cache is marked stale and
        /// the interpreter containers are dropped. The service is then looked up by this.name, and
        /// any lookup exception is swallowed, leaving diagService null.
        /// </summary>
        private void changeDiagLayer(ODXDiagnosticLayer newDiagLayer)
        {
            msgMgr.addMsg(AsMessageCategory.ODX_COMM_SERVICE_NOT_USABLE, "Wechsle von DiagLayer \"" + this.diagLayer.ShortName +
                "\" (" + diagLayer.ParentDiagContainer.Database.Name +") auf \"" + newDiagLayer.ShortName +
                "\" (" + newDiagLayer.ParentDiagContainer.Database.Name + ")");

            this.changed = true;
            this.diagLayer = newDiagLayer;
            this.inter_request = null;

            //hier besser sowohl "null" als auch Exception abfangen
            this.diagService = null;
            try
            {
                this.diagService = newDiagLayer.getDiagServiceByShortName_withEx(this.name);
            }
            catch (Exception) { }
        }

        #endregion
        #region Funktionen für externe Skripte

        /// <summary>
        /// In response mode the parameter store holds response values, so the request is built with
        /// no values set.
        /// </summary>
        public byte[] getRequestMsg()
        {
            if (!useServiceForResponse)
            {
                return this.diagService.Request.buildPDU(this.diagLayer, this.parameters);
            }

            //erstmal alle null-Werte
            return this.diagService.Request.buildPDU(this.diagLayer, this.emptyParameterList);
        }

        public byte[] getResponseMsg()
        {
            return getResponseMsg(null);
        }

        /// <summary>
        /// Mirrors getRequestMsg. Only in response mode do the stored parameters apply to the
        /// response; otherwise it is built without values. Returns null when no response is
        /// selected.
        /// </summary>
        public byte[] getResponseMsg(byte[] requestMessage)
        {
            if (this.selectedResponse == null)
            {
                return null;
            }

            if (useServiceForResponse)
            {
                return this.selectedResponse.buildPDU(this.diagLayer, this.parameters, requestMessage);
            }

            //erstmal alle null-Werte
            return this.selectedResponse.buildPDU(this.diagLayer, this.emptyParameterList, requestMessage);
        }

        /// <summary>
        /// The same split as the message builders, but returning parameter infos instead of bytes.
        /// </summary>
        public RequestResponseParamInfos getRequestParamInfos()
        {
            if ( !useServiceForResponse )
            {
                return this.diagService.Request.getParamInfos(this.diagLayer, this.parameters);
            }

            //erstmal alle null-Werte
            return this.diagService.Request.getParamInfos(this.diagLayer, this.emptyParameterList);
        }

        public RequestResponseParamInfos getResponseParamInfos()
        {
            return getResponseParamInfos(null);
        }

        public RequestResponseParamInfos getResponseParamInfos(byte[] requestMessage)
        {
            if (this.selectedResponse == null)
            {
                return null;
            }

            if (useServiceForResponse)
            {
                return this.selectedResponse.getParamInfos(this.diagLayer, this.parameters, requestMessage);
            }

            //erstmal alle null-Werte
            return this.selectedResponse.getParamInfos(this.diagLayer, this.emptyParameterList, requestMessage);
        }

        /// <summary>
        /// Accepts only responses from this service's positive or negative lists or the layer's
        /// global negative responses, and throws ArgumentException otherwise. Selecting a different
        /// response marks the cache stale.
        /// </summary>
        public void setResponse(ODXResponse response)
        {
            if (this.diagService.PosResponses.Contains(response) ||
                this.diagService.NegResponses.Contains(response) ||
                this.diagLayer.AllGlobNegResponses.Contains(response))
            {
                if (this.selectedResponse != response)
                {
                    this.selectedResponse = response;
                    this.changed = true;
                }
            }
            else
            {
                throw new ArgumentException("Das Response (" + response + ") gehört nicht zu diesem DiagService (" +
                    this.diagService + ")");
            }
        }

        public void setResponse(string responseShortName)
        {
            this.setResponse(this.getResponse(responseShortName));
        }

        public void setResponse(RequestResponseType responseType, int index)
        {
            this.setResponse(this.getResponse(responseType, index));
        }

        /// <summary>
        /// Searches positive, then negative, then global negative responses, and returns the first
        /// whose short name compares equal under String.CompareTo, which is culture-sensitive.
        /// Returns null when nothing matches, and a null name throws.
        /// </summary>
        public ODXResponse getResponse(string responseShortName)
        {
            foreach (ODXResponse response in this.diagService.PosResponses)
            {
                if (responseShortName.CompareTo(response.ShortName) == 0)
                {
                    return response;
                }
            }
            foreach (ODXResponse response in this.diagService.NegResponses)
            {
                if (responseShortName.CompareTo(response.ShortName) == 0)
                {
                    return response;
                }
            }
            foreach (ODXResponse response in this.diagLayer.AllGlobNegResponses)
            {
                if (responseShortName.CompareTo(response.ShortName) == 0)
                {
                    return response;
                }
            }
            return null;
        }

        /// <summary>
        /// A request type always yields null, and an index beyond a list's Count falls through to
        /// null instead of throwing.
        /// </summary>
        public ODXResponse getResponse(RequestResponseType responseType, int index)
        {
            switch (responseType)
            {
                case RequestResponseType.REQUEST:
                    return null;

                case RequestResponseType.POS_RESPONSE:
                    if (this.diagService.PosResponses.Count > index)
                    {
                        return this.diagService.PosResponses[index];
                    }
                    break;

                case RequestResponseType.NEG_RESPONSE:
                    if (this.diagService.NegResponses.Count > index)
                    {
                        return this.diagService.NegResponses[index];
                    }
                    break;

                case RequestResponseType.GLOBAL_NEG_RESPONSE:
                    if (this.diagLayer.AllGlobNegResponses.Count > index)
                    {
                        return this.diagLayer.AllGlobNegResponses[index];
                    }
                    break;
            }

            return null;
        }

        #endregion
    }
}
