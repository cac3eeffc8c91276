using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.InteropServices;
using AS.Logging;
using PelteNix.COM;
using PelteNix.Drivers;
using PelteNix.ODXData;
using PelteNix.Protocols;
using PelteNix.Tools;

namespace PelteNix
{
    #region delegates

    /// <summary>
    /// Delegat - übergibt das Ergebnis einer Kommunikation zwischen ODX-Pc und Steuergerät via Event
    /// </summary>
    public delegate void OdxCommLib_responseMsg(COMByteArray data);

    #endregion delegates

    /// <summary>
    /// Hauptklasse für die ODX-Kommunikation
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("5F38BE70-F9D1-45D1-AA69-D91469008B34")]
    [ComVisible(true)]
    public class ODXCommunicator : IODXCommunicator
    {
        #region constants

        /// <summary>
        /// Werte, der besagt, dass diese nicht gesetzt worden ist (S-Adresse, T-Adresse)
        /// </summary>
        public const uint ADDRESS_NOVALUE = UInt32.MaxValue; // =4294967295;

        #endregion constants

        #region properties

        /// <summary>
        /// Anzahl der erstellten Instanzen - diese Anzahl sollte stets sehr übersichtlich gehalten werden
        /// </summary>
        private static int createdInstanceCount = 0;
        /// <summary>
        /// Anzahl der erstellten Instanzen - diese Anzahl sollte stets sehr übersichtlich gehalten werden
        /// </summary>
        public static int CreatedInstanceCount { get { return createdInstanceCount; } }

        /// <summary>
        /// Finalisieren wurde durchgeführt
        /// </summary>
        private bool isFinalized = false;

        /// <summary>
        /// Kommunikations-Object
        /// </summary>
        private ODXCommSystem commSystem = null;

        /// <summary>
        /// Meldungs-Manager
        /// </summary>
        private AsMessageManager msgMgr = null;
        /// <summary>
        /// ODX-Diagnosedaten-Referenz
        /// </summary>
        private ODXDiagnosticLayer diagLayer = null;
        /// <summary>
        /// Kommunikationsprotokoll
        /// </summary>
        private ComProtocol comProtocol = null;
        #endregion properties

        #region eventProperties

        /// <summary>
        /// Ereignis - Active Geändert
        /// </summary>
        public event EventHandler ActiveChanged;
        /// <summary>
        /// Ereignis - Ready Geändert
        /// </summary>
        public event EventHandler ReadyChanged;
        /// <summary>
        /// Ereignis - DiagnosticLayer Geändert
        /// </summary>
        public event EventHandler DiagLayerChanged;
        /// <summary>
        /// Ereignis - DeviceCode Geändert
        /// </summary>
        public event EventHandler DeviceCodeChanged;

        /// <summary>
        /// führe ich kurz vor dem Zerstören aus
        /// </summary>
        internal event EventHandler OnDestroy;

        #endregion eventProperties

        #region readOnlyProperties

        /// <summary>
        /// gibt den Meldungs-Manager zurück
        /// </summary>
        internal AsMessageManager MsgMgr { get { return msgMgr; } }

        /// <summary>
        /// DiagnosticLayer
        /// </summary>
        public ODXDiagnosticLayer DiagLayer { get { return diagLayer; } }

        /// <summary>
        /// DiagnosticLayer-Name
        /// </summary>
        public string DiagLayerName { get { return diagLayer.ShortName; } }

        /// <summary>
        /// gibt das verwendete ComProtocol zurück
        /// </summary>
        public ComProtocol Protocol { get { return comProtocol; } }
        /// <summary>
        /// gibt den Namen des verwendeten Protokolls zurück
        /// </summary>
        public string ComProtocolName { get { return comProtocol.Name; } }
        /// <summary>
        /// DeviceCode
        /// </summary>
        public string DeviceCode { get { return comProtocol.DeviceCode; } }

        /// <summary>
        /// gibt an, ob die Datenübertragung aktiviert wurde
        /// </summary>
        public bool Active { get { return comProtocol.Active; } }
        /// <summary>
        /// gibt an, ob das Gerät kommunikationsbereit ist
        /// </summary>
        public bool Ready { get { return comProtocol.Ready; } }
        /// <summary>
        /// gibt an, ob zyklische Abfragen unterstützt werden
        /// </summary>
        public bool CyclicService_IsSupported { get { return comProtocol.CyclicService_IsSupported; } }

        #endregion readOnlyProperties

        #region member

        private List<TrafficEventHandler> trafficEventHandler = new List<TrafficEventHandler>();

        #endregion member

        #region constructors/destructors

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="msgMgr">Meldungs-Manager</param>
        /// <param name="diagLayer">zu verwendende ODX-Diagnosedaten</param>
        /// <param name="deviceCode">Gerätevariante (konkretes Steuergerät)</param>
        internal ODXCommunicator(ODXCommSystem commSystem, AsMessageManager msgMgr, ODXDiagnosticLayer diagLayer, string deviceCode)
        {
            this.commSystem = commSystem;
      
            this.msgMgr = msgMgr;

            this.diagLayer = diagLayer;

            createdInstanceCount++;

            //Nun die Prot-Instanz holen
            try
            {
                AsMessageManager protMsgMgr = new AsMessageManager(diagLayer.RootProtocol.ShortName + "_Protocol" + "(" + deviceCode + ")");
                protMsgMgr.addObserver(this.msgMgr);

                this.comProtocol = ProtocolManager.CurrentInstance.getProtocol(diagLayer.RootProtocol.ShortName, protMsgMgr, diagLayer, deviceCode);
                comProtocol.ActiveChange += new EventHandler(comProtocol_ActiveChange);
                comProtocol.ReadyChange += new EventHandler(comProtocol_ReadyChange);
            }
            catch (Exception ex)
            {
                this.msgMgr.addMsg(AsMessageCategory.ERROR, ex.Message);
                throw;
            }
        }

        /// <summary>
        /// Destructor
        /// </summary>
        ~ODXCommunicator()
        {
            if (isFinalized)
            {
                return;
            }
            isFinalized = true;

            try
            {
                if (Active)
                {
                    msgMgr.addMsg(AsMessageCategory.DUMMY, "Finalize-Deactivation");
                    deactivateCommunication();
                }
            }
            catch (Exception) { }

            if (OnDestroy != null)
            {
                try { OnDestroy(this, null); }
                catch (Exception) { }
            }
        }

        #endregion constructors/destructors

        #region methods

        #region create methods

        /// <summary>
        /// erstellt ein spezielles Kommunikations-Service-Objekt (für einen Dienst)
        /// </summary>
        /// <param name="diagService_shortName">u.a. für den Meldungs-Manager</param>
        /// <returns>spezifisches Kommunikationsservice-Objekt</returns>
        public ODXCommService createCommService(string diagService_shortName)
        {
            string serviceName = "Service" + (ODXCommObject<ODXExecuteResult>.CreatedInstanceCount + 1) + "(" + diagService_shortName + ")";
            msgMgr.addMsg(AsMessageCategory.DUMMY, "Erstelle \"" + serviceName + "\" ...");

            ODXDiagnosticService diagService = diagLayer.getDiagServiceByShortName_withEx(diagService_shortName);

            AsMessageManager serviceMsgMgr = new AsMessageManager(serviceName);
            serviceMsgMgr.addObserver(msgMgr);

            ODXCommService service = new ODXCommService(this, serviceMsgMgr, diagLayer, diagService);

            msgMgr.addMsg(AsMessageCategory.DUMMY, "\"" + serviceName + "\" erstellt");
            return service;
        }

        /// <summary>
        /// erstellt ein spezielles Kommunikations-Service-Objekt (für einen Dienst)
        /// </summary>
        /// <param name="diagService">vorhandener Dienst</param>
        /// <returns>spezifisches Kommunikationsservice-Objekt</returns>
        public ODXCommService createCommService(ODXDiagnosticService diagService)
        {
            string serviceName = "Service" + (ODXCommObject<ODXExecuteResult>.CreatedInstanceCount + 1) + "(" + diagService.ShortName + ")";
            msgMgr.addMsg(AsMessageCategory.DUMMY, "Erstelle \"" + serviceName + "\" ...");

            AsMessageManager serviceMsgMgr = new AsMessageManager(serviceName);
            serviceMsgMgr.addObserver(msgMgr);

            ODXCommService service = new ODXCommService(this, serviceMsgMgr, diagLayer, diagService);

            msgMgr.addMsg(AsMessageCategory.DUMMY, "\"" + serviceName + "\" erstellt");
            return service;
        }

        /// <summary>
        /// erstellt ein spezielles Kommunikations-Job-Objekt (für einen Job)
        /// </summary>
        /// <param name="jobName"></param>
        /// <returns>spezifisches Kommunikationsservice-Objekt</returns>
        public ODXCommJob createCommJob(string jobName)
        {
            string serviceName = "Job" + (ODXCommObject<ODXJobResult>.CreatedInstanceCount + 1) + "(" + jobName + ")";
            msgMgr.addMsg(AsMessageCategory.DUMMY, "Erstelle \"" + serviceName + "\" ...");

            AsMessageManager serviceMsgMgr = new AsMessageManager(serviceName);
            serviceMsgMgr.addObserver(msgMgr);

            ODXCommJob service = new ODXCommJob(this, serviceMsgMgr, jobName);

            msgMgr.addMsg(AsMessageCategory.DUMMY, "\"" + serviceName + "\" erstellt");
            return service;
        }

        #endregion create methods
        //=====================================================

        #region management

        /// <summary>
        /// prüft, ob ein DiagnosticLayer und ein DeviceCode vorhanden ist
        /// </summary>
        /// <returns>TRUE - sofern DL und DC gesetzt sind</returns>
        public bool hasValidDiagLayerAndDeviceCode()
        {
            return (this.comProtocol.GetType() != typeof(Dummy_Protocol));
        }

        /// <summary>
        /// Ändere DiagnosticLayer und DeviceCode
        /// </summary>
        /// <param name="databaseName">Name der Datenbank</param>
        /// <param name="activeDiagLayer_shortName">ShortName des DiagnosticLayers</param>
        /// <param name="deviceCode">Gerätevariante (konkretes Steuergerät)</param>
        public void changeDiagnosticLayerAndDeviceCode(string databaseName, string activeDiagLayer_shortName, string deviceCode)
        {
            string dl_dbSource = (this.diagLayer.ParentDiagContainer == null) ? "----------" : this.diagLayer.ParentDiagContainer.Database.SourceInfo;
            msgMgr.addMsg(AsMessageCategory.INFORMATION, "Wechsle DiagnosticLayer: \"" + this.diagLayer.ShortName + "\" (DB: " + dl_dbSource + ") mit DeviceCode \"" + this.comProtocol.DeviceCode + "\" ==> \"" + activeDiagLayer_shortName + "\" der Datenbank \"" + databaseName + "\" mit DeviceCode \"" + deviceCode + "\" ...");

            if (changeDiagnosticLayerAndDeviceCode_intern(databaseName, activeDiagLayer_shortName, deviceCode, false))
            {
                msgMgr.addMsg(AsMessageCategory.INFORMATION, "Wechsel auf DiagnosticLayer \"" + activeDiagLayer_shortName + "\" der Datenbank \"" + databaseName + "\" mit DeviceCode \"" + deviceCode + "\" erfolgt");
            }
            else
            {
                msgMgr.addMsg(AsMessageCategory.WARNING, "Kein Wechsel durchgeführt");
            }
        }

        /// <summary>
        /// Ändere nur DiagnosticLayer
        /// </summary>
        /// <param name="databaseName">Name der Datenbank</param>
        /// <param name="activeDiagLayer_shortName">ShortName des DiagnosticLayers</param>
        public void changeDiagnosticLayer(string databaseName, string activeDiagLayer_shortName)
        {
            string dl_dbSource = (this.diagLayer.ParentDiagContainer == null) ? "----------" : this.diagLayer.ParentDiagContainer.Database.SourceInfo;
            msgMgr.addMsg(AsMessageCategory.INFORMATION, "Wechsle DiagnosticLayer: \"" + this.diagLayer.ShortName + "\" (DB: " + dl_dbSource + ") ==> \"" + activeDiagLayer_shortName + "\" der Datenbank \"" + databaseName + "\" ...");

            if (changeDiagnosticLayerAndDeviceCode_intern(databaseName, activeDiagLayer_shortName, this.comProtocol.DeviceCode, false))
            {
                msgMgr.addMsg(AsMessageCategory.INFORMATION, "Wechsel auf DiagnosticLayer \"" + activeDiagLayer_shortName + "\" der Datenbank \"" + databaseName + "\" erfolgt");
            }
            else
            {
                msgMgr.addMsg(AsMessageCategory.WARNING, "Kein Wechsel durchgeführt");
            }
        }

        /// <summary>
        /// Ändere nur DiagnosticLayer
        /// </summary>
        /// <param name="databaseName">Name der Datenbank</param>
        /// <param name="activeDiagLayer_shortName">ShortName des DiagnosticLayers</param>
        /// <param name="deviceCode">Gerätevariante (konkretes Steuergerät)</param>
        /// <param name="useDummyDiagLayer">TRUE=useDummyLayer, false=normal</param>
        /// <returns>TRUE, wenn DL- oder DC-Änderung durchgeführt wurde</returns>
        private bool changeDiagnosticLayerAndDeviceCode_intern(string databaseName, string activeDiagLayer_shortName, string deviceCode, bool useDummyDiagLayer)
        {
            ODXDiagnosticLayer newDiagLayer = null;

            if (useDummyDiagLayer)
            {
                newDiagLayer = ODXDiagnosticLayer.CreateDummyDiagLayer();
            }
            else
            {
                //Prüfe Datenbank
                ODXDatabase db = commSystem.getDatabase(databaseName);
                if (db == null)
                {
                    throw new ArgumentException(msgMgr.addMsg(AsMessageCategory.ERROR, "Datenbank \"" + databaseName + "\" ist nicht geladen").Text);
                }

                try
                {
                    newDiagLayer = db.DiagLayerContainer.getDiagLayerByShortName_withEx(activeDiagLayer_shortName);
                }
                catch (Exception e)
                {
                    msgMgr.addMsg(AsMessageCategory.ERROR, e.Message);
                    throw;
                }
            }
            //--

            bool diagLayerDiffers = !ReferenceEquals(this.diagLayer, newDiagLayer);
            bool deviceCodeDiffers = this.DeviceCode.CompareTo(deviceCode) != 0;

            //--
            if (diagLayerDiffers == false)
            {
                msgMgr.addMsg(AsMessageCategory.INFORMATION, "DiagnosticLayer sind identisch");
            }

            if (deviceCodeDiffers == false)
            {
                msgMgr.addMsg(AsMessageCategory.INFORMATION, "DeviceCodes sind identisch");
            }

            if (diagLayerDiffers == false && deviceCodeDiffers==false)
            {
                return false;
            }
            //--

            //prüfe ob kom-Protokoll gleich ist und überschreibe ggf. die Referenzen
            if (diagLayerDiffers)
            {
                ComProtocol newProtocol = null;
                try
                {
                    AsMessageManager protMsgMgr = new AsMessageManager(newDiagLayer.RootProtocol.ShortName + "_Protocol" + "(" + deviceCode + ")");
                    protMsgMgr.addObserver(msgMgr);

                    newProtocol = ProtocolManager.CurrentInstance.getProtocol(newDiagLayer.RootProtocol.ShortName, protMsgMgr, newDiagLayer, deviceCode);
                    newProtocol.ActiveChange += new EventHandler(comProtocol_ActiveChange);
                    newProtocol.ReadyChange += new EventHandler(comProtocol_ReadyChange);

                    foreach(TrafficEventHandler trafficEventHandler_prot in trafficEventHandler)
                    {
                        newProtocol.addTrafficObserver(trafficEventHandler_prot);
                    }
                }
                catch (Exception e)
                {
                    msgMgr.addMsg(AsMessageCategory.ERROR, e.Message);
                    throw;
                }

                deactivateCommunication();
                this.diagLayer = newDiagLayer;
                this.comProtocol = newProtocol;
            }
            else
            {
                this.comProtocol.DeviceCode = deviceCode;
            }

            //--

            //melde DiagLayer-Änderung
            if (diagLayerDiffers == true && DiagLayerChanged != null)
            {
                DiagLayerChanged(this, null);
            }
            //melde DeviceCode-Änderung
            if (deviceCodeDiffers == true && DeviceCodeChanged != null)
            {
                DeviceCodeChanged(this, null);
            }

            //--

            return true;
        }

        /// <summary>
        /// Ändere nur DeviceCode
        /// </summary>
        /// <param name="deviceCode">Gerätevariante (konkretes Steuergerät)</param>
        public void changeDeviceCode(string deviceCode)
        {
            string oldDeviceCode = this.DeviceCode;
            msgMgr.addMsg(AsMessageCategory.INFORMATION, "Wechsle DeviceCode \"" + oldDeviceCode + "\" ==> \"" + deviceCode + "\" ...");

            if (oldDeviceCode.CompareTo(deviceCode) == 0)
            {
                msgMgr.addMsg(AsMessageCategory.INFORMATION, "DeviceCodes sind identisch");
            }
            else
            {
                this.comProtocol.DeviceCode = deviceCode;
                msgMgr.addMsg(AsMessageCategory.INFORMATION, "Wechsel auf DeviceCode \"" + deviceCode + "\" erfolgt");

                if (DeviceCodeChanged != null)
                {
                    DeviceCodeChanged(this, null);
                }
            }
        }

        /// <summary>
        /// leere die intern gehaltenen Referenzen (E-Adress und Pyhsical DL)
        /// </summary>
        public void clearDiagnosticLayer()
        {
            string dl_dbSource = (this.diagLayer.ParentDiagContainer == null) ? "----------" : this.diagLayer.ParentDiagContainer.Database.SourceInfo;
            msgMgr.addMsg(AsMessageCategory.INFORMATION, "Clear DiagnosticLayer: \"" + this.diagLayer.ShortName + "\" (DB: " + dl_dbSource + ") ==> Dummy-DiagLayer ...");

            if (changeDiagnosticLayerAndDeviceCode_intern(null, null, this.comProtocol.DeviceCode, true))
            {
                msgMgr.addMsg(AsMessageCategory.INFORMATION, "Clear DiagnosticLayer erfolgt");
            }
            else
            {
                msgMgr.addMsg(AsMessageCategory.WARNING, "Kein Clear durchgeführt");
            }
        }

        /// <summary>
        /// Kommunikation aktivieren (dies öffnet Schnittstelle)
        /// </summary>
        /// <param name="readyTimeout">in ms, Zeitspanne, bis Gerätebereitschaft bzw. Erreichbarkeit erwartet wird</param>
        /// <returns>Wert wird Event-Ready zurückgemeldet</returns>
        public bool activateCommunication(int readyTimeout)
        {
            return comProtocol.activate(readyTimeout);
        }

        /// <summary>
        /// Kommunikation deaktivieren (dies schließt Schnittstelle)
        /// </summary>
        public void deactivateCommunication()
        {
            comProtocol.deactivate();
        }

        /// <summary>
        /// gibt die Info (verfügbare Informationen) zu einem Kommunikations-Parameters zurück
        /// </summary>
        /// <param name="paramName"></param>
        /// <returns></returns>
        public ComParamDataWrapperInfo getProtComParamInfo(string paramName)
        {
            return comProtocol.getComParamInfo(paramName);
        }

        /// <summary>
        /// gibt die Info (verfügbare Informationen) zu einem Kommunikations-Parameters zurück
        /// </summary>
        /// <param name="paramName"></param>
        /// <returns></returns>
        public ComParamDataWrapperInfo getProtComParamInfoWithEx(string paramName)
        {
            return comProtocol.getComParamInfoWithEx(paramName);
        }
        
        /// <summary>
        /// setze einen physikalischen Wert (ggf. wird der WorkValue automatisch ermittelt)
        /// </summary>
        /// <param name="paramName"></param>
        /// <param name="physicalValue"></param>
        public void setProtComParamPhysicalValue(string paramName, object physicalValue)
        {
            comProtocol.setComParamPhysicalValue(paramName, physicalValue, false);
        }

        /// <summary>
        /// setze einen physikalischen Wert (ggf. wird der WorkValue automatisch ermittelt)
        /// </summary>
        /// <param name="paramName"></param>
        /// <param name="physicalValue"></param>
        /// <param name="dontThrowExOnParamNotFound"></param>
        public void setProtComParamPhysicalValue(string paramName, object physicalValue, bool dontThrowExOnParamNotFound)
        {
            comProtocol.setComParamPhysicalValue(paramName, physicalValue, dontThrowExOnParamNotFound);
        }

        /// <summary>
        /// setze einen Wroking-Wert (undekodiert)
        /// </summary>
        /// <param name="paramName"></param>
        /// <param name="workValue"></param>
        public void setProtComParamWorkValue(string paramName, object workValue)
        {
            comProtocol.setComParamWorkValue(paramName, workValue, false);
        }

        /// <summary>
        /// setze einen Wroking-Wert (undekonedirt) 
        /// </summary>
        /// <param name="paramName"></param>
        /// <param name="workValue"></param>
        /// <param name="dontThrowExOnParamNotFound"></param>
        public void setProtComParamWorkValue(string paramName, object workValue, bool dontThrowExOnParamNotFound)
        {
            comProtocol.setComParamWorkValue(paramName, workValue, dontThrowExOnParamNotFound);
        }



        /// <summary>
        /// gibt die Info (verfügbare Informationen) zu einem Kommunikations-Parameters des Treibers weiter
        /// </summary>
        /// <param name="paramName"></param>
        /// <returns></returns>
        public ComParamDataWrapperInfo getDrvComParamInfo(string paramName)
        {
            return comProtocol.Driver.getComParamInfo(paramName);
        }

        /// <summary>
        /// gibt die Info (verfügbare Informationen) zu einem Kommunikations-Parameters des Treibers weiter
        /// </summary>
        /// <param name="paramName"></param>
        /// <returns></returns>
        public ComParamDataWrapperInfo getDrvComParamInfoWithEx(string paramName)
        {
            return comProtocol.Driver.getComParamInfoWithEx(paramName);
        }
        
        /// <summary>
        /// setze einen physikalischen Wert (ggf. wird der WorkValue automatisch ermittelt)
        /// </summary>
        /// <param name="paramName"></param>
        /// <param name="physicalValue"></param>
        public void setDrvComParamPhysicalValue(string paramName, object physicalValue)
        {
            comProtocol.Driver.setComParamPhysicalValue(paramName, physicalValue, false);
        }

        /// <summary>
        /// setze einen physikalischen Wert (ggf. wird der WorkValue automatisch ermittelt)
        /// </summary>
        /// <param name="paramName"></param>
        /// <param name="physicalValue"></param>
        /// <param name="dontThrowExOnParamNotFound"></param>
        public void setDrvComParamPhysicalValue(string paramName, object physicalValue, bool dontThrowExOnParamNotFound)
        {
            comProtocol.Driver.setComParamPhysicalValue(paramName, physicalValue, dontThrowExOnParamNotFound);
        }

        /// <summary>
        /// setze einen Wroking-Wert (undekodiert)
        /// </summary>
        /// <param name="paramName"></param>
        /// <param name="workValue"></param>
        public void setDrvComParamWorkValue(string paramName, object workValue)
        {
            comProtocol.Driver.setComParamWorkValue(paramName, workValue, false);
        }

        /// <summary>
        /// setze einen Wroking-Wert (undekonedirt) 
        /// </summary>
        /// <param name="paramName"></param>
        /// <param name="workValue"></param>
        /// <param name="dontThrowExOnParamNotFound"></param>
        public void setDrvComParamWorkValue(string paramName, object workValue, bool dontThrowExOnParamNotFound)
        {
            comProtocol.Driver.setComParamWorkValue(paramName, workValue, dontThrowExOnParamNotFound);
        }

        #endregion management
        //=====================================================

        #region communication

        /// <summary>
        /// sendet die NutzDaten-Nachricht und gibt die Antwort zurück
        /// </summary>
        /// <param name="message">Nutzdaten-Nachricht</param>
        /// <param name="noResponse">TRUE - Antwort wird nicht gewartet</param>
        /// <returns>Ergebnis (einschl. empfangenen Nutzdaten)</returns>
        public ODXExecuteResult sendMessage_COM(COMByteArray message, bool noResponse)
        {
            return new ODXExecuteResult(sendMessage2(message.toArray(), noResponse));
        }

        /// <summary>
        /// sendet die NutzDaten-Nachricht und gibt die Antwort zurück
        /// </summary>
        /// <param name="message">Nutzdaten-Nachricht</param>
        /// <param name="noResponse">TRUE - Antwort wird nicht gewartet</param>
        /// <returns>Ergebnis (einschl. empfangenen Nutzdaten)</returns>
        public ODXExecuteResult sendMessage(byte[] message, bool noResponse)
        {
            return new ODXExecuteResult(sendMessage2(message, noResponse));
        }

        /// <summary>
        /// sendet die NutzDaten-Nachricht und gibt die Antwort zurück
        /// </summary>
        /// <param name="message">Nutzdaten-Nachricht</param>
        /// <param name="noResponse">TRUE - Antwort wird nicht gewartet</param>
        /// <returns>Ergebnis (einschl. empfangenen Nutzdaten)</returns>
        public ODXTransceiveResult sendMessage2(byte[] message, bool noResponse)
        {
            return send_intern(message, noResponse, false, ADDRESS_NOVALUE, ADDRESS_NOVALUE, "Message");
        }



        /// <summary>
        /// sendet native PDU (interne proprietäre Nachricht) und gibt die Antwort zurück
        /// </summary>
        /// <param name="nativePDU">native PDU Nachricht</param>
        /// <param name="noResponse">TRUE - Antwort wird nicht gewartet</param>
        /// <returns>Ergebnis (einschl. empfangenen Nutzdaten)</returns>
        public ODXExecuteResult sendNativePDU_COM(COMByteArray nativePDU, bool noResponse)
        {
            return new ODXExecuteResult(sendNativePDU2(nativePDU.toArray(), noResponse));
        }

        /// <summary>
        /// sendet native PDU (interne proprietäre Nachricht) und gibt die Antwort zurück
        /// </summary>
        /// <param name="nativePDU">native PDU Nachricht</param>
        /// <param name="noResponse">TRUE - Antwort wird nicht gewartet</param>
        /// <returns>Ergebnis (einschl. empfangenen Nutzdaten)</returns>
        public ODXExecuteResult sendNativePDU(byte[] nativePDU, bool noResponse)
        {
            return new ODXExecuteResult(sendNativePDU2(nativePDU, noResponse));
        }

        /// <summary>
        /// sendet native PDU (interne proprietäre Nachricht) und gibt die Antwort zurück
        /// </summary>
        /// <param name="nativePDU">native PDU Nachricht</param>
        /// <param name="noResponse">TRUE - Antwort wird nicht gewartet</param>
        /// <returns>Ergebnis (einschl. empfangenen Nutzdaten)</returns>
        public ODXTransceiveResult sendNativePDU2(byte[] nativePDU, bool noResponse)
        {
            return send_intern(nativePDU, noResponse, true, ADDRESS_NOVALUE, ADDRESS_NOVALUE, "native PDU");
        }



        /// <summary>
        /// sendet NonDiagnosticPDU und gibt die Antwort zurück
        /// </summary>
        /// <param name="nonDiagnosticPDU">nichtdiagnostische PDU Nachricht</param>
        /// <param name="noResponse">TRUE - Antwort wird nicht gewartet</param>
        /// <returns>Ergebnis (einschl. empfangenen Nutzdaten)</returns>
        public ODXExecuteResult sendNonDiagnosticPDU_COM(uint sourceAddress, uint targetAddress, COMByteArray nonDiagnosticPDU, bool noResponse)
        {
            return new ODXExecuteResult(sendNonDiagnosticPDU2(sourceAddress, targetAddress, nonDiagnosticPDU.toArray(), noResponse));
        }

        /// <summary>
        /// sendet NonDiagnosticPDU und gibt die Antwort zurück
        /// </summary>
        /// <param name="nonDiagnosticPDU">nichtdiagnostische PDU Nachricht</param>
        /// <param name="noResponse">TRUE - Antwort wird nicht gewartet</param>
        /// <returns>Ergebnis (einschl. empfangenen Nutzdaten)</returns>
        public ODXExecuteResult sendNonDiagnosticPDU(uint sourceAddress, uint targetAddress, byte[] nonDiagnosticPDU, bool noResponse)
        {
            return new ODXExecuteResult(sendNonDiagnosticPDU2(sourceAddress, targetAddress, nonDiagnosticPDU, noResponse));
        }

        /// <summary>
        /// sendet NonDiagnosticPDU und gibt die Antwort zurück
        /// </summary>
        /// <param name="nonDiagnosticPDU">nichtdiagnostische PDU Nachricht</param>
        /// <param name="noResponse">TRUE - Antwort wird nicht gewartet</param>
        /// <returns>Ergebnis (einschl. empfangenen Nutzdaten)</returns>
        public ODXTransceiveResult sendNonDiagnosticPDU2(uint sourceAddress, uint targetAddress, byte[] nonDiagnosticPDU, bool noResponse)
        {
            return send_intern(nonDiagnosticPDU, noResponse, false, sourceAddress, targetAddress, "NonDiagnosticPDU");
        }



        //----------

        /// <summary>
        /// sendet eine Nachricht (KEINE Prüfung, ob ODX erlaubt)
        /// </summary>
        /// <param name="message">zu sendende Nachricht</param>
        /// <param name="noResponse">TRUE - Antwort wird nicht gewartet</param>
        /// <param name="noFrame">TRUE - rohe native PDU übermit, statt Message-PDU</param>
        /// <param name="dataName">Datenname für Meldungs-Manager</param>
        /// <returns>empfangene Daten</returns>
        private ODXTransceiveResult send_intern(byte[] sendData, bool noResponse, bool noFrame, uint sourceAddress, uint targetAddress, string dataName)
        {
            ODXTransceiveResult result = new ODXTransceiveResult(sendData);

            try
            {
                //----------

                msgMgr.addMsg(AsMessageCategory.COM_DATA, string.Format("Sende {0} ({1}{2}Bytes: {3}, mitAntwort: {4})", dataName, sourceAddress != ODXCommunicator.ADDRESS_NOVALUE ? "SrcAddress: 0x" + sourceAddress.ToString("X2") + ", " : string.Empty, targetAddress != ODXCommunicator.ADDRESS_NOVALUE ? "DstAddress: 0x" + targetAddress.ToString("X2") + ", " : string.Empty, Coder.ByteArrayToHexString(sendData, " "), !noResponse));

                try
                {
                    result = comProtocol.transceive(sendData, !noResponse, noFrame, sourceAddress, targetAddress);
                }
                catch (Exception e)
                {
                    if ((!(e is ODXCommException)) || ((ODXCommException)e).ErrorCategory == ODXErrorCategory.INTERN)
                    {
                        msgMgr.addMsg(AsMessageCategory.ERROR, e.ToString());
                    }
                    result.Error = ODXCommException.Create(e, this, "ODXCommunicator", 101, "Transmit");
                    return result;
                }

                //Meldung Antwort
                if (result.ReceivedMsg != null)
                {
                    msgMgr.addMsg(AsMessageCategory.COM_DATA, "Antwort (" + result.ReceivedMsg.Length + "): " + Coder.ByteArrayToHexString(result.ReceivedMsg, " "));
                }

                //Meldung Fehler bei Senden
                if (result.Error != null)
                {
                    msgMgr.addMsg(AsMessageCategory.ERROR, dataName + " (" + Coder.ByteArrayToHexString(sendData, " ") + "): " + result.Error.ToString());
                }

            }
            catch (Exception e)
            {
                result.Error = ODXCommException.Create(e, this, "ODXCommunicator", 199, "Allgemein");
                return result;
            }
            finally
            {
                //Trace vom Fehler aufheben, damit dieser später ausgewertet werden kann

                if ((result.Error != null) && (result.Error.ErrorCategory == ODXErrorCategory.INTERN))
                {
                    log("send_intern(): Trace für: " + result.Error.ToString() + "\n" + result.Error.StackTrace);
                }
            }

            return result;
        }

        /// <summary>
        /// empfange Daten - und gib diese als Antwort zurück
        /// </summary>
        /// <returns>Ergebnis wird als Event gemeldet (\"responseMsg\") - sofern dieses angefordert wurde</returns>
        public ODXExecuteResult receiveMessage_COM()
        {
            return new ODXExecuteResult(receiveMessage2());
        }

        /// <summary>
        /// empfange Daten - und gib diese als Antwort zurück
        /// </summary>
        /// <returns>Ergebnis wird als Event gemeldet (\"responseMsg\") - sofern dieses angefordert wurde</returns>
        public ODXExecuteResult receiveMessage()
        {
            return new ODXExecuteResult(receiveMessage2());
        }

        /// <summary>
        /// empfange Daten - und gib diese als Antwort zurück
        /// </summary>
        /// <returns>Ergebnis wird als Event gemeldet (\"responseMsg\") - sofern dieses angefordert wurde</returns>
        public ODXReceiveResult receiveMessage2()
        {
            return receive_intern(false, "Message");
        }

        /// <summary>
        /// empfange native PDU - und gib diese als Antwort zurück
        /// </summary>
        /// <returns>Ergebnis wird als Event gemeldet (\"responseMsg\") - sofern dieses angefordert wurde</returns>
        public ODXExecuteResult receiveNativePDU_COM()
        {
            return new ODXExecuteResult(receiveNativePDU2());
        }
        
        /// <summary>
        /// empfange native PDU - und gib diese als Antwort zurück
        /// </summary>
        /// <returns>Ergebnis wird als Event gemeldet (\"responseMsg\") - sofern dieses angefordert wurde</returns>
        public ODXExecuteResult receiveNativePDU()
        {
            return new ODXExecuteResult(receiveNativePDU2());
        }

        /// <summary>
        /// empfange Daten - und gib diese als Antwort zurück
        /// </summary>
        /// <returns>Ergebnis wird als Event gemeldet (\"responseMsg\") - sofern dieses angefordert wurde</returns>
        public ODXReceiveResult receiveNativePDU2()
        {
            return receive_intern(true, "native PDU");
        }


        //----------


        /// <summary>
        /// empfange (NutzDaten bzw. abhängig von noFrame auch native PDU) - und gib diese als Antwort zurück
        /// </summary>
        /// <param name="noFrame">TRUE, wenn nur reine NutzDaten empfangen werden sollen, ansonsten native PDU</param>
        /// <returns>Ergebnis</returns>
        private ODXReceiveResult receive_intern(bool noFrame, string dataName)
        {
            ODXReceiveResult result = new ODXReceiveResult();

            try
            {

                msgMgr.addMsg(AsMessageCategory.COM_DATA, "Empfange " + dataName);

                try
                {
                    result = comProtocol.receive(noFrame);
                }
                catch (Exception e)
                {
                    result.Error = ODXCommException.Create(e, this, "ODXCommunicator", 301, "Receive");
                    return result;
                }

                //Meldung empfangene Nachricht
                if ((result.ReceivedMsg != null) && (result.ReceivedMsg.Length != 0))
                {
                    msgMgr.addMsg(AsMessageCategory.COM_DATA, "Empfangene " + dataName + " (" + result.ReceivedMsg.Length + "): " + Coder.ByteArrayToHexString(result.ReceivedMsg, " "));
                }

                //Meldung Fehler bei Empfang
                if (result.Error != null)
                {
                    msgMgr.addMsg(AsMessageCategory.ERROR, "Empfangen: " + result.Error.ToString());
                }
            }
            catch (Exception e)
            {
                result.Error = ODXCommException.Create(e, this, "ODXCommunicator", 399, "Allgemein");
                return result;
            }

            return result;
        }

        //----------

        /// <summary>
        /// interpretiert die Daten als Request
        /// </summary>
        /// <param name="requestMsg">Nachricht (z.B. empfangene)</param>
        /// <returns>Interpretations-Ergebnis</returns>
        public IntertreterResult interpreteRequestMsg(byte[] requestMsg)
        {
            return diagLayer.interpreteRequestMsg(requestMsg, Protocol.InterpreterShouldIgnoreFillerBytes);
        }

        /// <summary>
        /// interpretiert die Daten als Response-Nachricht
        /// </summary>
        /// <param name="responseMsg">Antwort-Nachricht (z.B. empfangene)</param>
        /// <returns>Interpretations-Ergebnis</returns>
        public IntertreterResult interpreteResponseMsg(byte[] responseMsg)
        {
            return diagLayer.interpreteResponseMsg(responseMsg, null, Protocol.InterpreterShouldIgnoreFillerBytes);
        }

        /// <summary>
        /// interpretiert die Daten als Response-Nachricht (ggf. Unterstützung für MBasisCalculation)
        /// </summary>
        /// <param name="responseMsg">Antwort-Nachricht (z.B. empfangene)</param>
        /// <param name="requestMsg">Anfrage-Nachricht (sofern vorhanden)</param>
        /// <returns>Interpretations-Ergebnis</returns>
        public IntertreterResult interpreteResponseMsg(byte[] responseMsg, byte[] requestMsg)
        {
            return diagLayer.interpreteResponseMsg(responseMsg, requestMsg, Protocol.InterpreterShouldIgnoreFillerBytes);
        }

        /// <summary>
        /// interpretiert die Daten
        /// </summary>
        /// <param name="anyMsg">Nachricht (z.B. empfangene)</param>
        /// <returns>Interpretations-Ergebnis</returns>
        public IntertreterResult interpreteAnyMsg(byte[] anyMsg)
        {
            return diagLayer.interpreteAnyMsg(anyMsg, null, Protocol.InterpreterShouldIgnoreFillerBytes);
        }

        /// <summary>
        /// interpretiert die Daten
        /// </summary>
        /// <param name="anyMsg">Nachricht (z.B. empfangene)</param>
        /// <param name="requestMsg">Anfrage-Nachricht (sofern vorhanden)</param>
        /// <returns>Interpretations-Ergebnis</returns>
        public IntertreterResult interpreteAnyMsg(byte[] anyMsg, byte[] requestMsg)
        {
            return diagLayer.interpreteAnyMsg(anyMsg, requestMsg, Protocol.InterpreterShouldIgnoreFillerBytes);
        }

        #region Cyclic-Service

        /// <summary>
        /// fügt einen Dienst der Dienst-Liste hinzu
        /// </summary>
        /// <param name="cyclicService">hinzuzufügender Dienst</param>
        public void cyclicService_Add(CyclicService cyclicService)
        {
            this.comProtocol.cyclicService_Add(cyclicService);
        }

        /// <summary>
        /// holt die vorhandenen Dienste
        /// </summary>
        /// <returns>Menge der Dienste</returns>
        public ReadOnlyCollection<CyclicService> cyclicService_GetList()
        {
            return this.comProtocol.cyclicService_GetList();
        }

        /// <summary>
        /// entfernt einen Dienst der Dienst-Liste hinzu
        /// </summary>
        /// <param name="cyclicService">zu entfernender Dienst</param>
        public void cyclicService_Remove(CyclicService cyclicService)
        {
            this.comProtocol.cyclicService_Remove(cyclicService);
        }

        /// <summary>
        /// entferne einen Job
        /// </summary>
        /// <param name="commService"></param>
        /// <returns></returns>
        internal bool cyclicService_Remove(ODXCommService commService)
        {
            return this.comProtocol.cyclicService_Remove(commService);
        }

        /// <summary>
        /// entfernt alle Einträge der Dienst-Liste hinzu
        /// </summary>
        public void cyclicService_Clear()
        {
            this.comProtocol.cyclicService_Clear();
        }

        /// <summary>
        /// Aktiviert/Deaktiviert alle zyklischen Dienste
        /// </summary>
        /// <param name="activate"></param>
        public void cyclicService_ActivateAll(bool activate)
        {
            this.comProtocol.cyclicService_ActivateAll(activate);
        }

        /// <summary>
        /// prüft, ob alle aufgetretenen Fehler OK sind
        /// </summary>
        /// <returns></returns>
        public bool cyclicService_AreAllOK()
        {
            return this.comProtocol.cyclicService_AreAllOK();
        }

        /// <summary>
        /// prüft ob es einen Fehler gibt
        /// </summary>
        /// <returns></returns>
        public bool cyclicService_HasOneAnError()
        {
            return this.comProtocol.cyclicService_HasOneAnError();
        }

        #endregion Cyclic-Service

        //----------

        /// <summary>
        /// leert alle Arten von Empfangspuffer
        /// </summary>
        public void clear()
        {
            msgMgr.addMsg(AsMessageCategory.COM_DATA, "Leere Empfangspuffer");

            try
            {
                comProtocol.clear(false);
            }
            catch (Exception er)
            {
                msgMgr.addMsg(AsMessageCategory.ERROR, "Clear: " + er.Message);
            }
        }

        //----------

        /// <summary>
        /// log-Message --> wird am Meldungs-Manager gemeldet
        /// </summary>
        /// <param name="msgText">Meldungstext</param>
        public void log(string msgText)
        {
            msgMgr.addMsg(AsMessageCategory.COM_DATA, msgText);
        }

        /// <summary>
        /// observer für die Protokollregelung
        /// </summary>
        /// <param name="trafficEventHandler">TrafficEventHandler aus der Anwendung</param>
        /// <returns></returns>
        public void addTrafficObserver(TrafficEventHandler trafficEventHandler)
        {
            //Merke diesen Handler, damit wir ihn bei einem Wechsel des Protokolls wieder hinzufügen können
            this.trafficEventHandler.Add(trafficEventHandler);

            //Füge Server bei dem aktuellen Protokoll hinzu
            comProtocol.addTrafficObserver(trafficEventHandler);
        }

        #endregion communication

        #endregion methods

        #region callBacks

        private void comProtocol_ActiveChange(object sender, EventArgs e)
        {
            if (ActiveChanged != null)
            {
                ActiveChanged(this, null);
            }
        }

        private void comProtocol_ReadyChange(object sender, EventArgs e)
        {
            if (ReadyChanged != null)
            {
                ReadyChanged(this, null);
            }
        }

        #endregion callBacks
    }
}
