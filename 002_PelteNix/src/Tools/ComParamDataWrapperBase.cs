/*
 * Wraps one communication or driver parameter value and keeps it in three forms: a work value in
 * the parameter's CLR type, a coded value, and a physical value. A constructor first looks the
 * name up in the protocol's diagnostic layer. If it is found, the ODX parameter's DOP converts
 * between coded and physical values and supplies the initial value; if not, work, coded and
 * physical values are the same object. Every setter funnels into setWorkValue_intern or
 * setPhysicalValue_intern, which run the same steps in order: skip if equal, read-only check,
 * ValueChanging, store, log, protocol reactivation, update connected wrappers, ValueChanged.
 * Connected wrappers share changes both ways through a linear scale/offset.
 */
using System;
using System.Collections.Generic;
using AS.Logging;
using PelteNix.ODXData;
using PelteNix.Protocols;

namespace PelteNix.Tools
{
    public class ComParamDataWrapperBase
    {

        #region enums / delegates
        /// <summary>
        /// Value categories a wrapper can hold; GetParamType maps CLR types onto them and folds
        /// every enum type into INT32.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        public enum ParamType
        {
            INT32,
            UINT32,
            INT16,
            UINT16,
            FLOAT32,
            FLOAT64,
            BYTE,
            BOOL,
            STRING,
            CHAR,
            BYTEARRAY
        }

        [System.Runtime.InteropServices.ComVisible(true)]
        public enum TakeEffectType
        {
            Immediately,            // Wert wird unmittelbar beim ändern an das Protokoll übergeben
            AtObjectActivation,     // Wert wird bei der nächsten Protokokoll-Aktivierung übergeben (es findet selbstständig eine Deaktivierung / Reaktivierung statt)
            Never                   // Wert wird _niemals_ an das Protokoll übergeben (er dient nur zur intern zur Verwaltung und wird ggf. an andere DPWs geklinkt)
        }

        /// <summary>
        /// Tags where a change came from; it picks the log wording, and EXTERN on a database-backed
        /// wrapper also triggers the constraint check in setWorkValue_intern.
        /// </summary>
        private enum WorkValueSource
        {
            INIT,       // der initiale Wert
            EXTERN,     // von außerhalb
            DERIVED,    // von innerhalb
            CONNECTED,  // durch Operation
            NOTINDB     // durch Protokoll
        }

        /// <summary>
        /// Raised before the stored value is replaced, with the current and the new work value; an
        /// exception thrown by a handler leaves the old value in place.
        /// </summary>
        public delegate void ValueChangingEventHandler(object sender, object currValue, object newValue);

        #endregion

        #region private members
        private readonly string paramName;
        /// <summary>
        /// Keeps the exact CLR type given at construction, so an enum wrapper still knows its enum
        /// type for display even though type says INT32.
        /// </summary>
        private readonly Type realType;
        private readonly ParamType type;
        private readonly TakeEffectType takesEffect;
        private readonly ComProtocol comProtocol;
        private readonly ComParamDataWrapperInfo info;
        private readonly string paramTypeName;
        private readonly AsMessageManager msgMgr;

        private bool isReadOnly;
        private object workValue;
        /// <summary>
        /// Non-null only when the diagnostic layer knew paramName; while set, every conversion
        /// between work, coded and physical value goes through its DOP.
        /// </summary>
        private ODXComParam comParam;

        /// <summary>
        /// Coded numbers that stand for true and false in a BOOL wrapper; they default to 1 and 0.
        /// </summary>
        private int codedTrueValue = 1;
        private int codedFalseValue;
        /// <summary>
        /// Holds both directions of each link: connectWrapper adds one entry here and a mirror
        /// entry on the partner wrapper.
        /// </summary>
        private readonly List<WrapperConnection> wrapperConnections = new List<WrapperConnection>();

        /// <summary>
        /// One side of a link to a partner wrapper; wrapper is the partner, and transformForward
        /// says which side of the scale/offset formula the partner is on.
        /// </summary>
        private class WrapperConnection
        {
            public readonly ComParamDataWrapperBase wrapper;
            public readonly bool transformOn;
            
            public readonly bool transformForward = true;
            public readonly double scale = 1;
            public readonly double offset;

            public WrapperConnection(ComParamDataWrapperBase wrapper)
            {
                this.wrapper = wrapper;
            }

            public WrapperConnection(ComParamDataWrapperBase wrapper, double scale, double offset, bool transformForward)
            {
                this.wrapper = wrapper;

                // With scale 1 and offset 0 no arithmetic is done, so values of any type,
                // including bool, string and byte[], pass through unchanged.
                this.transformOn = (scale != 1) || (offset != 0);

                this.transformForward = transformForward;
                this.scale = scale;
                this.offset = offset;
            }

            /// <summary>
            /// Reads the partner's current value and converts it into this side's units; used once
            /// by connectWrapper to align the new slave.
            /// </summary>
            public object getTransformedWorkValue()
            {
                return transformWorkValue(wrapper.WorkValue, false);
            }

            /// <summary>
            /// Pushes this side's new value to the partner as a CONNECTED change, which can in turn
            /// update the partner's own links.
            /// </summary>
            public void transformAndSetWorkValue(object newWorkValue)
            {
                wrapper.setWorkValue_intern(transformWorkValue(newWorkValue, true), WorkValueSource.CONNECTED);
            }

            /// <summary>
            /// Applies value = scale*x + offset in one direction and (x - offset)/scale in the
            /// other. Example with scale 2, offset 10: when the master changes to 30, the slave
            /// gets (30-10)/2 = 10; when the slave is set to 5, the master gets 2*5+10 = 20.
            /// </summary>
            public object transformWorkValue(object workValue, bool valueIsInSizeOfCaller)
            {
                if (!this.transformOn)
                {
                    // The same object is handed on, so a byte array ends up shared by both
                    // wrappers.
                    return workValue;
                }

                // All numeric types go through double; a non-numeric value makes Convert throw
                // here.
                double value = Convert.ToDouble(workValue);
                // The direction flag and the caller flag together choose the formula: they match
                // when the value comes from the master-side formula input, otherwise the inverse
                // is used.
                if (this.transformForward == valueIsInSizeOfCaller)
                {
                    value = (this.scale * value) + this.offset;
                }
                else
                {
                    value = (value - this.offset) / this.scale;
                }

                // Converts the result back to the input's own type; Convert rounds to the nearest
                // whole number and throws OverflowException if the result is outside the target
                // range, for example 300 for a byte.
                if (workValue is byte)
                {
                    return Convert.ToByte(value);
                }
                if (workValue is short)
                {
                    return Convert.ToInt16(value);
                }
                if (workValue is ushort)
                {
                    return Convert.ToUInt16(value);
                }
                // Enum values are rebuilt as the same enum type from a rounded Int32.
                if (workValue.GetType().IsEnum)
                {
                    return Enum.ToObject(workValue.GetType(), Convert.ToInt32(value));
                }
                if (workValue is int)
                {
                    return Convert.ToInt32(value);
                }
                if (workValue is uint)
                {
                    return Convert.ToUInt32(value);
                }
                if (workValue is Single)
                {
                    return Convert.ToSingle(value);
                }
                if (workValue is double)
                {
                    return value;
                }
                else
                {
                    // Reached for bool, char, string and byte[] values when a real scale or offset
                    // is set.
                    throw new ArgumentException("Typ (" + workValue.GetType().Name + ") nicht unterstützt");
                }
            }
        }
        #endregion

        #region Sonstige Methoden

        /// <summary>
        /// Changes how BOOL values are coded and, for a database-backed BOOL wrapper, decodes the
        /// database value again with the new true/false codes.
        /// </summary>
        public void reconfigAndReinitBoolType(int codedTrueValue, int codedFalseValue)
        {
            this.codedTrueValue = codedTrueValue;
            this.codedFalseValue = codedFalseValue;

            // Only runs when comParam is set, so the repeated lookup supplies a physical value;
            // clearing the work value first makes the decoded result differ from the current one,
            // so storing, logging and linked updates all run.
            if ((type == ParamType.BOOL) && (comParam != null))
            {
                // erneutes initialisieren
                this.workValue = null;
                setComParamAndInitValue(this.paramName, null);
            }
        }

        private static string GetValueSourceText(WorkValueSource valueSource)
        {
            switch (valueSource)
            {
                case WorkValueSource.INIT: return "initial";
                case WorkValueSource.EXTERN: return "von außen";
                case WorkValueSource.DERIVED: return "intern";
                case WorkValueSource.CONNECTED: return "durch Verknüpfung";
                case WorkValueSource.NOTINDB: return "durch Protokoll";
                default: return "unbekannt";
            }
        }

        /// <summary>
        /// For example "5[INT32]" for an Int32 wrapper holding 5.
        /// </summary>
        public override string ToString()
        {
            return this.WorkValueString + "[" + this.type + "]";
        }

        /// <summary>
        /// One indented line for listings, e.g. name = work value, type in angle brackets, physical
        /// value with unit in parentheses, then DB or INTERN, when it takes effect and the
        /// CONNECTED/READONLY flags.
        /// </summary>
        public string toDetailString()
        {
            return string.Format("  {0} = {1} <{2}> ({3}) [{4}, {5}{6}{7}]",
                this.ParamName,
                this.WorkValueString,
                this.Type,
                this.PhysicalValueStringWithUnit,
                this.IsFromDB ? "DB" : "INTERN",
                this.TakesEffect,
                this.IsConnected ? ", CONNECTED" : "",
                this.IsReadOnly ? ", READONLY" : "");
        }

        #endregion

        #region Konstruktoren

        /// <summary>
        /// Non-bool wrapper bound to a protocol. GetParamType throws ArgumentException for an
        /// unsupported type such as long, and the database value, if found, overrides
        /// initWorkValue.
        /// </summary>
        public ComParamDataWrapperBase(
            string paramName, Type realType, object initWorkValue, TakeEffectType takesEffect,
            ComProtocol comProtocol)
        {
            if (string.IsNullOrEmpty(paramName))
            {
                throw new ArgumentException("Der \"paramName\" ist ungültig.");
            }

            // Bool wrappers need the constructors that set codedTrueValue and codedFalseValue.
            if (realType == typeof(bool))
            {
                throw new ArgumentException("Der Typ BOOL ist bei diesem Konstruktor nicht erlaubt.");
            }

            this.paramName = paramName;
            this.realType = realType;
            this.type = GetParamType(realType);
            this.takesEffect = takesEffect;
            this.comProtocol = comProtocol;
            this.info = new ComParamDataWrapperInfo(this);

            // Messages are only logged when the protocol is given; logMsg drops them otherwise.
            this.msgMgr = this.comProtocol != null ? comProtocol.MsgMgr : null;
            this.paramTypeName = getParamTypeName();

            // Must come last: the conversions it triggers read type,
            // codedTrueValue/codedFalseValue and msgMgr.
            setComParamAndInitValue(this.paramName, initWorkValue);
        }

        /// <summary>
        /// Bool wrapper bound to a protocol, with explicit coded values for true and false.
        /// </summary>
        public ComParamDataWrapperBase(
            string paramName,
            int codedTrueValue, int codedFalseValue,
            object initWorkValue,
            TakeEffectType takesEffect, ComProtocol comProtocol)
        {
            if (string.IsNullOrEmpty(paramName))
            {
                throw new ArgumentException("Der \"paramName\" ist ungültig.");
            }

            // Equal codes would make every coded value decode as true, so they are rejected.
            if (codedTrueValue == codedFalseValue)
            {
                throw new ArgumentException("\"codedTrueValue\" und \"codedFalseValue\" dürfen nicht gleich sein.");
            }

            this.paramName = paramName;
            this.realType = typeof(bool);
            this.type = ParamType.BOOL;
            this.takesEffect = takesEffect;
            this.comProtocol = comProtocol;
            this.info = new ComParamDataWrapperInfo(this);

            this.codedTrueValue = codedTrueValue;
            this.codedFalseValue = codedFalseValue;
            this.msgMgr = this.comProtocol != null ? comProtocol.MsgMgr : null;
            this.paramTypeName = getParamTypeName();

            setComParamAndInitValue(this.paramName, initWorkValue);
        }

        /// <summary>
        /// Non-bool wrapper without a protocol: comProtocol stays null, so there is no database
        /// lookup, comParam stays null, the value comes from initWorkValue, and no reactivation is
        /// ever reported.
        /// </summary>
        public ComParamDataWrapperBase(
            string paramName, Type realType,
            object initWorkValue,
            AsMessageManager msgMgr, TakeEffectType takesEffect)
        {
            if (string.IsNullOrEmpty(paramName))
            {
                throw new ArgumentException("Der \"paramName\" ist ungültig.");
            }

            if (realType == typeof(bool))
            {
                throw new ArgumentException("Der Typ BOOL ist bei diesem Konstruktor nicht erlaubt.");
            }

            this.paramName = paramName;
            this.realType = realType;
            this.type = GetParamType(realType);
            this.takesEffect = takesEffect;
            this.info = new ComParamDataWrapperInfo(this);

            this.msgMgr = msgMgr;
            this.paramTypeName = getParamTypeName();

            setComParamAndInitValue(this.paramName, initWorkValue);
        }

        /// <summary>
        /// Bool wrapper without a protocol, using the default codes 1 for true and 0 for false.
        /// </summary>
        public ComParamDataWrapperBase(
            string paramName, bool initWorkValue,
            AsMessageManager msgMgr, TakeEffectType takesEffect)
        {
            if (string.IsNullOrEmpty(paramName))
            {
                throw new ArgumentException("Der \"paramName\" ist ungültig.");
            }

            this.paramName = paramName;
            this.realType = typeof(bool);
            this.type = ParamType.BOOL;
            this.takesEffect = takesEffect;
            this.info = new ComParamDataWrapperInfo(this);
            this.codedTrueValue = 1;
            this.codedFalseValue = 0;
            this.msgMgr = msgMgr;
            this.paramTypeName = getParamTypeName();

            this.setComParamAndInitValue(this.paramName, initWorkValue);
        }

        /// <summary>
        /// Binds comParam from the diagnostic layer and sets the first value. A database hit wins
        /// over initWorkValue and is stored as a physical value via the DOP; otherwise the given
        /// value is converted to the work type.
        /// </summary>
        private void setComParamAndInitValue(string paramDbName, object initWorkValue)
        {
            object initValue;

            ODXDiagnosticLayer.ComParamRef dbParamType = null;
            if (this.comProtocol != null && this.comProtocol.DiagnosticLayer != null)
            {
                // paramDbName is matched against the layer's ODX short names.
                dbParamType = this.comProtocol.DiagnosticLayer.getComParamByShortName(paramDbName);
            }
            if (dbParamType != null)
            {
                this.comParam = dbParamType.ComParam;
                initValue = dbParamType.PhysicalValue;
            }
            else
            {
                this.comParam = null;
                initValue = initWorkValue;
            }

            // Fails only when neither the database nor the caller supplies a value and there is no
            // previous work value to keep.
            if (initValue == null && this.workValue == null)
            {
                throw new Exception("Kein Init-Value gefunden bzw. übergeben worden.");
            }

            try
            {
                // Initial als WorkValue oder PhysicalValue setzen ?
                if (dbParamType != null)
                {
                    setPhysicalValue_intern(initValue, WorkValueSource.INIT);
                }
                else
                {
                    setWorkValue_intern(similiarTypeToWorkType(initValue), WorkValueSource.INIT);
                }
            }
            catch (Exception sysexc)
            {
                // Any conversion error, e.g. OverflowException or InvalidCastException, is turned
                // into a FormatException with the same message and no inner exception.
                throw new FormatException(sysexc.Message);
            }
        }

        /// <summary>
        /// Label used in log messages: "DrvParam" for wrappers without a protocol, "ComParam"
        /// otherwise.
        /// </summary>
        private string getParamTypeName()
        {
            if (this.comProtocol == null)
            {
                return "DrvParam";
            }

            return "ComParam";
        }
        #endregion

        #region Verknüpfungen verwalten (Connections)
        /// <summary>
        /// Verknüpft diesen ComParamDataWrapper mit einem geg. ComParamDataWrapper. Wird der "masterWrapper"-Wert geändert,
        /// wird automatisch der Wert dieses Wrappers aktualisiert (transformiert über scale und offset).
        /// </summary>
        /// <param name="masterWrapper"></param>
        /// <param name="scale"></param>
        /// <param name="offset"></param>
        public void connectWrapper(ComParamDataWrapperBase masterWrapper, double scale, double offset)
        {
            // Prüfen, ob schon eine Verknüpfung besteht
            foreach (WrapperConnection connection in this.wrapperConnections)
            {
                // A second connect to the same master is ignored silently, keeping the existing
                // scale and offset.
                if (connection.wrapper == masterWrapper)
                {
                    return;
                }
            }

            // Both sides must have the same ParamType, e.g. INT32 with INT32, or ArgumentException
            // is thrown before anything changes.
            if (type != masterWrapper.type)
            {
                throw new ArgumentException("Der geg. ComParamDataWrapper ist von einem anderen Typ (Ist: " + masterWrapper.type + ", Soll: " + type + ").");
            }

            // The entry stored here points to the master with forward=true, and the mirror entry
            // on the master points back here with forward=false; together they give slave =
            // (master - offset)/scale and master = scale*slave + offset.
            WrapperConnection mConnection = new WrapperConnection(masterWrapper, scale, offset, true);
            WrapperConnection nmConnection = new WrapperConnection(this, scale, offset, false);

            // The slave takes the master's current converted value before the links exist, so this
            // first alignment does not echo back to the master.
            setWorkValue_intern(mConnection.getTransformedWorkValue(), WorkValueSource.CONNECTED);
            this.wrapperConnections.Add(mConnection);
            masterWrapper.wrapperConnections.Add(nmConnection);
        }

        /// <summary>
        /// Verknüpft diesen ComParamDataWrapper mit einem geg. ComParamDataWrapper. Wird der "masterWrapper"-Wert geändert,
        /// wird automatisch der Wert dieses Wrappers aktualisiert.
        /// </summary>
        /// <param name="masterWrapper"></param>
        public void connectWrapper(ComParamDataWrapperBase masterWrapper)
        {
            // Plain one-to-one link: scale 1 and offset 0 switch the arithmetic off.
            connectWrapper(masterWrapper, 1, 0);
        }
        #endregion

        #region ReadOnly-Verwaltung
        /// <summary>
        /// Write handle for a read-only wrapper: both setters pass overrideReadOnly=true and log
        /// the change as internal (DERIVED).
        /// </summary>
        public class ReadOnlyAccess
        {
            private readonly ComParamDataWrapperBase comParamWrapper;

            public ReadOnlyAccess(ComParamDataWrapperBase comParamWrapper)
            {
                this.comParamWrapper = comParamWrapper;
            }

            public ComParamDataWrapperBase ComParamWrapper
            {
                get
                {
                    return this.comParamWrapper;
                }
            }
            public void setWorkValue(object newWorkValue)
            {
                // Same conversion as the public WorkValue setter, but with the read-only check
                // bypassed.
                this.comParamWrapper.setWorkValue_intern(this.comParamWrapper.similiarTypeToWorkType(newWorkValue), WorkValueSource.DERIVED, true);
            }

            public void setPhysicalValue(object newPhysicalValue)
            {
                // Goes through the same physical-type conversion as the public PhysicalValue
                // setter.
                this.comParamWrapper.setPhysicalValue_extern(newPhysicalValue, WorkValueSource.DERIVED, true);
            }
        }

        /// <summary>
        /// Setzt die ReadOnly-Eigenschaft des Wrappers. Die Methode liefert ein Objekt zurück, durch das der einmalige Zugriff ermöglicht wird.
        /// </summary>
        /// <returns></returns>
        public ReadOnlyAccess setReadOnly()
        {
            // A second call throws, so a wrapper hands out only one ReadOnlyAccess object.
            if (isReadOnly)
            {
                throw new InvalidOperationException("Der ComParamDataWrapper \"" + paramName + "\" ist bereits ReadOnly.");
            }

            this.isReadOnly = true;
            return new ReadOnlyAccess(this);
        }

        public bool IsReadOnly
        {
            get
            {
                return this.isReadOnly;
            }
        }
        #endregion

        #region WorkValue (interne Form für den Nutzer)
        /// <summary>
        /// Value in the parameter's CLR type; the setter accepts any similar type, e.g. a long for
        /// an INT32 wrapper, converts it and throws while read-only.
        /// </summary>
        public object WorkValue
        {
            get
            {
                return this.workValue;
            }
            set
            {
                this.setWorkValue_extern(value);
            }
        }

        public string WorkValueString
        {
            get
            {
                return this.getAnyValueString(this.workValue, false);
            }
        }

        /// <summary>
        /// ValueChanging fires before the stored value is replaced; ValueChanged fires after linked
        /// wrappers were updated.
        /// </summary>
        public event ValueChangingEventHandler ValueChanging;
        public event EventHandler ValueChanged;
        #endregion

        #region Physikalischen Wert verwalten

        /// <summary>
        /// Value in physical units: computed from the work value through the DOP on every read, or
        /// the work value itself when there is no database entry.
        /// </summary>
        public object PhysicalValue
        {
            get
            {
                return getPhysicalValue(this.workValue);
            }
            set
            {
                // External physical values are converted to the DOP's physical type before being
                // coded.
                setPhysicalValue_extern(value, WorkValueSource.EXTERN);
            }
        }

        public string PhysicalValueString
        {
            get
            {
                return this.getPhysicalValueString(this.workValue);
            }
        }

        public string PhysicalValueStringWithUnit
        {
            get
            {
                return this.getPhysicalValueStringWithUnit(this.workValue);
            }
        }
        #endregion

        #region getter/setter

        public string ParamName
        {
            get
            {
                return this.paramName;
            }
        }

        public ParamType Type
        {
            get
            {
                return this.type;
            }
        }

        public TakeEffectType TakesEffect
        {
            get
            {
                return this.takesEffect;
            }
        }

        public ComParamDataWrapperInfo Info
        {
            get
            {
                return this.info;
            }
        }

        public ODXComParam ComParam
        {
            get
            {
                return comParam;
            }
        }

        public bool IsFromDB
        {
            get
            {
                return this.comParam != null;
            }
        }

        public bool IsConnected
        {
            get
            {
                return this.wrapperConnections.Count > 0;
            }
        }

        #endregion
        
        #region Setter
        /// <summary>
        /// Used to apply protocol defaults: a database value, once bound, is never overwritten
        /// through this path.
        /// </summary>
        public void setWorkValue_ifNotInDB(object newWorkValue)
        {
            if (!this.IsFromDB)
            {
                setWorkValue_intern(similiarTypeToWorkType(newWorkValue), WorkValueSource.NOTINDB);
            }
        }
        /// <summary>
        /// For derived classes; unlike the public setters it stores the value without converting it
        /// to the work type.
        /// </summary>
        protected void setWorkValue_derived(object newWorkValue)
        {
            setWorkValue_intern(newWorkValue, WorkValueSource.DERIVED);
        }
        /// <summary>
        /// overrideReadOnly is only set by ReadOnlyAccess.
        /// </summary>
        private void setWorkValue_extern(object newWorkValue, bool overrideReadOnly = false)
        {
            setWorkValue_intern(similiarTypeToWorkType(newWorkValue), WorkValueSource.EXTERN, overrideReadOnly);
        }
        /// <summary>
        /// Central work-value setter; the step order below decides what observers see and when a
        /// change is rejected.
        /// </summary>
        private void setWorkValue_intern(object newWorkValue, WorkValueSource source, bool overrideReadOnly = false)
        {
            // Soll der Wert aktuell wirklich gesetzt werden ? -----------------------------
            if (areWorkValuesEqual(this.workValue, newWorkValue))
            {
                // Unchanged values cause no events, no log and no reactivation, and this check is
                // also what stops a back-and-forth between linked wrappers once the round trip
                // reproduces the same value.
                return;
            }

            // Von außen ?
            if ((source == WorkValueSource.EXTERN) && (this.comParam != null))
            {
                // Constraint Check auf den physikalischen Wert
                object codedValue = this.workValueToCodedValue(newWorkValue);
                // The physical value is computed only so that the DOP can throw for a value
                // outside its limits; the result is discarded and nothing has changed yet.
                this.comParam.Dop.codedValueToPhysicalValue(codedValue);
            }

            // DoLog (Formeln)
            string currWorkValueString = null, currPhyVal = null;
            // The old texts are captured before the assignment because afterwards only the new
            // value is available for the log line.
            if (this.workValue != null)
            {
                currWorkValueString = this.WorkValueString;
                currPhyVal = this.PhysicalValueString;
            }

            // Kann das TriggerValue noch gesetzt werden ? -------------------------------
            if (this.isReadOnly && (!overrideReadOnly))
            {
                // Checked after the equality test, so setting a read-only wrapper to its current
                // value does not throw.
                throw new InvalidOperationException("Der ComParamDataWrapper \"" + this.paramName + "\" ist ReadOnly.");
            }

            // Event feuern
            if (this.ValueChanging != null)
            {
                // A handler that throws prevents the assignment and every later step.
                this.ValueChanging(this, this.workValue, newWorkValue);
            }

            this.workValue = newWorkValue;

            // LogMsg -------------------------------
            if (currWorkValueString != null)
            {
                // No log for the very first assignment, when there was no previous value.
                logMsg(AsMessageCategory.HIDDEN_INFO, string.Format(
                    "{0} \"{1}\" (Typ: {2}) {3} mit WorkValue geändert ({4}:<{5}> ==> {6}:<{7}>)",
                    this.paramTypeName, this.paramName, this.type, GetValueSourceText(source), currWorkValueString, currPhyVal, this.WorkValueString, this.PhysicalValueString));
            }

            // Nur auf ReActivate warten wenn das auch gefordert ist
            if ((this.comProtocol != null) && (this.takesEffect == TakeEffectType.AtObjectActivation))
            {
                // Only AtObjectActivation values report to the protocol; Immediately and Never do
                // nothing here.
                this.comProtocol.reportComParamValueChangeWithReActivate();
            }

            // Durch Operationen verknüpfte Wrapper aktualisieren
            foreach (WrapperConnection connection in this.wrapperConnections)
            {
                // Each partner receives the value converted by its link and may propagate it to
                // its own partners.
                connection.transformAndSetWorkValue(newWorkValue);
            }

            if (this.ValueChanged != null)
            {
                // Raised last, so handlers already see the linked wrappers updated.
                this.ValueChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Public path for physical values; source is EXTERN from the property or DERIVED from
        /// ReadOnlyAccess.
        /// </summary>
        private void setPhysicalValue_extern(object newPhysicalValue, WorkValueSource source, bool overrideReadOnly = false)
        {
            if (this.comParam != null)
            {
                // Coder matches the incoming object to the DOP's physical data type before the DOP
                // encodes it.
                setPhysicalValue_intern(Coder.ConvertToPhysicalDataType(newPhysicalValue, this.comParam.Dop.PhysicalType), source, overrideReadOnly);
            }
            else
            {
                setPhysicalValue_intern(newPhysicalValue, source, overrideReadOnly);
            }
        }

        /// <summary>
        /// Same steps as setWorkValue_intern, but the new work value is first computed physical
        /// -&gt; coded -&gt; work; there is no separate constraint check because the DOP does the
        /// encoding itself.
        /// </summary>
        private void setPhysicalValue_intern(object physicalValue, WorkValueSource source, bool overrideReadOnly = false)
        {
            object workValueObj;

            if (this.comParam != null)
            {
                // With a DOP the work value is derived from the coded value, so for example a BOOL
                // compares the coded number with codedTrueValue.
                object codedValue = this.comParam.Dop.physicalValueToCodedValue(physicalValue);
                workValueObj = codedValueToWorkValue(codedValue);
            }
            else
            {
                workValueObj = similiarTypeToWorkType(physicalValue);
            }

            // The equality test runs on the converted work values, so different physical inputs
            // that encode to the same value do not count as a change.
            if (areWorkValuesEqual(this.workValue, workValueObj))
            {
                return;
            }

            // Log
            string currWorkValueString = null, currPhyVal = null;
            if (this.workValue != null)
            {
                currWorkValueString = this.WorkValueString;
                currPhyVal = this.PhysicalValueString;
            }

            // Kann das TriggerValue noch gesetzt werden ? -------------------------------
            if (this.isReadOnly && (!overrideReadOnly))
            {
                throw new InvalidOperationException("Der ComParamDataWrapper \"" + this.paramName + "\" ist ReadOnly.");
            }

            // Event feuern
            if (this.ValueChanging != null)
            {
                this.ValueChanging(this, this.workValue, workValueObj);
            }

            this.workValue = workValueObj;

            // LogMsg...
            if (currWorkValueString != null)
            {
                logMsg(AsMessageCategory.HIDDEN_INFO, string.Format(
                    "{0} \"{1}\" (Typ: {2}) {3} mit PhysicalValue geändert ({4}:<{5}> ==> {6}:<{7}>)",
                    this.paramTypeName,
                    this.paramName,
                    this.type,
                    GetValueSourceText(source),
                    currWorkValueString,
                    currPhyVal,
                    this.WorkValueString,
                    this.PhysicalValueString));
            }
            else
            {
                // Reached on a first assignment, which during construction happens only on the
                // database path.
                logMsg(AsMessageCategory.HIDDEN_INFO, string.Format(
                    "{0} \"{1}\" (Typ: {2}) aus DB mit PhysicalValue initialisiert (==> {3}:<{4}>)",
                    this.paramTypeName, this.paramName, this.type, this.WorkValueString, this.PhysicalValueString));
            }

            // Nur auf ReActivate warten wenn das auch gefordert ist
            if ((this.comProtocol != null) && (this.takesEffect == TakeEffectType.AtObjectActivation))
            {
                this.comProtocol.reportComParamValueChangeWithReActivate();
            }

            // Durch Operationen verknüpfte Wrapper aktualisieren
            foreach (WrapperConnection connection in this.wrapperConnections)
            {
                connection.transformAndSetWorkValue(workValueObj);
            }

            if (this.ValueChanged != null)
            {
                this.ValueChanged(this, EventArgs.Empty);
            }
        }
        #endregion

        #region Getter
        /// <summary>
        /// Converts any work value of this wrapper (not only the stored one) to a physical value:
        /// work -&gt; coded -&gt; physical via the DOP.
        /// </summary>
        public object getPhysicalValue(object workValue)
        {
            object physicalValue;

            if (this.comParam != null)
            {
                try
                {
                    physicalValue = this.comParam.Dop.codedValueToPhysicalValue(workValueToCodedValue(workValue));
                }
                catch (Exception exc)
                {
                    logMsg(AsMessageCategory.HIDDEN_INFO,
                        string.Format(
                            "ComParamDataWrapperBase.PhysicalValue<get>: {0} \"{1}\", Typ: {2}, WorkValue: {3} : {4}",
                            this.paramTypeName, this.paramName, this.type, workValue, exc.Message));
                    // A conversion failure is logged and yields an empty string instead of
                    // throwing, so callers can get a string even from a numeric parameter.
                    physicalValue = string.Empty;
                }
            }
            else
            {
                // Without a database entry, physical and work value are the same object.
                return workValue;
            }
            return physicalValue;
        }

        /// <summary>
        /// Display text without unit; DOP errors give an empty string, and without a DOP
        /// getAnyValueString formats the value as physical (bytes as hex, enums by name).
        /// </summary>
        public string getPhysicalValueString(object workValue)
        {
            string str;
            if (this.comParam != null)
            {
                try
                {
                    str = this.comParam.Dop.getPhysicalValueDisplayString(this.comParam.Dop.codedValueToPhysicalValue(workValueToCodedValue(workValue)), false);
                }
                catch (Exception exc)
                {
                    logMsg(AsMessageCategory.HIDDEN_INFO,
                        string.Format(
                            "ComParamDataWrapperBase.getPhysicalValueString(): {0} \"{1}\", Typ: {2}, WorkValue: {3} : {4}",
                            this.paramTypeName, this.paramName, this.type, workValue, exc.Message));
                    str = string.Empty;
                }
            }
            else
            {
                return this.getAnyValueString(workValue, true);
            }
            return str;
        }

        /// <summary>
        /// Zum Beispiel: "0x4003 (Bytes)"
        /// </summary>
        public string getPhysicalValueStringWithUnit(object workValue)
        {
            // Same as getPhysicalValueString but asks the DOP for the unit as well.
            string str;
            if (this.comParam != null)
            {
                try
                {
                    str = this.comParam.Dop.getPhysicalValueDisplayString(this.comParam.Dop.codedValueToPhysicalValue(workValueToCodedValue(workValue)), true);
                }
                catch (Exception exc)
                {
                    logMsg(AsMessageCategory.HIDDEN_INFO,
                        string.Format(
                            "ComParamDataWrapperBase.PhysicalValueStringWithUnit<get>: {0} \"{1}\", Typ: {2}, WorkValue: {3} : {4}",
                            this.paramTypeName, this.paramName, this.type, workValue, exc.Message));
                    str = string.Empty;
                }
            }
            else
            {
                return this.getAnyValueString(workValue, true);
            }
            return str;
        }
        #endregion

        #region Konvertierungsmethoden
        /// <summary>
        /// Konvertiert den "similiarTypedWorkValue" in den entsprechenden realen System.Type
        /// </summary>
        /// <param name="similiarTypedWorkValue"></param>
        /// <returns></returns>
        private object similiarTypeToWorkType(object similiarTypedWorkValue)
        {
            // Converts a caller's value into this wrapper's CLR type. Convert throws
            // FormatException for unparsable strings and OverflowException for values out of
            // range, e.g. 70000 for UINT16.
            object workValueObj;

            switch (this.type)
            {
                case ParamType.INT32:
                    // Enum instances are kept as enums, so enum wrappers store enum objects and
                    // not plain Int32 values.
                    if (similiarTypedWorkValue.GetType().IsEnum)
                    {
                        workValueObj = similiarTypedWorkValue;
                    }
                    else
                    {
                        workValueObj = Convert.ToInt32(similiarTypedWorkValue);
                    }

                    break;
                case ParamType.UINT32:
                    workValueObj = Convert.ToUInt32(similiarTypedWorkValue);
                    break;
                case ParamType.INT16:
                    workValueObj = Convert.ToInt16(similiarTypedWorkValue);
                    break;
                case ParamType.UINT16:
                    workValueObj = Convert.ToUInt16(similiarTypedWorkValue);
                    break;
                case ParamType.FLOAT32:
                    workValueObj = Convert.ToSingle(similiarTypedWorkValue);
                    break;
                case ParamType.FLOAT64:
                    workValueObj = Convert.ToDouble(similiarTypedWorkValue);
                    break;
                case ParamType.BYTE:
                    workValueObj = Convert.ToByte(similiarTypedWorkValue);
                    break;
                case ParamType.BOOL:
                    if (similiarTypedWorkValue is bool)
                    {
                        workValueObj = (bool)similiarTypedWorkValue;
                    }
                    else
                    {
                        // Only codedTrueValue maps to true; with the codes 1 and 0, an input of 2
                        // gives false.
                        workValueObj = (Convert.ToInt32(similiarTypedWorkValue) == codedTrueValue);
                    }

                    break;
                case ParamType.STRING:
                    // Plain casts: an input of another type throws InvalidCastException.
                    workValueObj = (string)similiarTypedWorkValue;
                    break;
                case ParamType.CHAR:
                    workValueObj = (char)similiarTypedWorkValue;
                    break;
                case ParamType.BYTEARRAY:
                    if (similiarTypedWorkValue is byte[])
                    {
                        workValueObj = (byte[])similiarTypedWorkValue;
                    }
                    else
                    {
                        // Anything other than a byte array must be a hex string, which Coder turns
                        // into bytes.
                        workValueObj = Coder.HexStringToByteArray((string)similiarTypedWorkValue);
                    }

                    break;
                default:
                    throw new Exception("Der Type " + type + "ist unbekannt.");
            }

            return workValueObj;
        }

        /// <summary>
        /// Konvertiert den Intern-Wert in einen kodierten Wert. Zum Beispiel Bytefield-Werte etc..
        /// </summary>
        /// <param name="workValue"></param>
        /// <returns>Kodierter Wert</returns>
        private object workValueToCodedValue(object workValue)
        {
            // Without a database entry the work value already counts as coded.
            if (this.comParam == null)
            {
                return workValue; // Wenn nicht von DB, dann ist der WorkValue bereits kodiert
            }

            if (this.type == ParamType.BOOL)
            {
                // True and false are replaced by their codes and then converted to the DOP's coded
                // base type.
                return Coder.ConvertToCodedDataType(((bool)workValue) ? this.codedTrueValue : this.codedFalseValue, this.comParam.Dop.CodedType.BaseDataType);
            }

            // Bytefield specials
            if (this.comParam.Dop.CodedType.BaseDataType == ODXDiagCodedType.CodedDataType.BYTEFIELD)
            {
                // Unsigned integer values for a byte-field coding are widened to uint and turned
                // into a byte array by Coder.
                if ((this.type == ParamType.UINT32) || (this.type == ParamType.UINT16) || (this.type == ParamType.BYTE))
                {
                    return Coder.UIntToByteArray(Convert.ToUInt32(workValue));
                }
            }

            // allg.
            return Coder.ConvertToCodedDataType(workValue, this.comParam.Dop.CodedType.BaseDataType);
        }

        /// <summary>
        /// Konvertiert einen kodierten Wert in den WorkValue des Wrappers
        /// </summary>
        /// <param name="codedValue">Kodierter Wert</param>
        /// <returns>Intern-Wert</returns>
        private object codedValueToWorkValue(object codedValue)
        {
            // Inverse of workValueToCodedValue; without a database entry the value passes through.
            if (this.comParam == null)
            {
                return codedValue; // Wenn nicht von DB, dann ist der WorkValue bereits kodiert
            }

            if (this.type == ParamType.BOOL)
            {
                // Any coded value other than codedTrueValue decodes to false; with the codes 1 and
                // 0, a coded 5 becomes false.
                return (Convert.ToInt32(codedValue) == this.codedTrueValue);
            }

            // Bytefield specials
            if (this.comParam.Dop.CodedType.BaseDataType == ODXDiagCodedType.CodedDataType.BYTEFIELD)
            {
                if ((this.type == ParamType.UINT32) || (this.type == ParamType.UINT16) || (this.type == ParamType.BYTE))
                {
                    // The byte array is read back as a uint and narrowed to the wrapper's type; a
                    // value above the type's range, e.g. 300 for BYTE, throws OverflowException.
                    return this.similiarTypeToWorkType(Coder.ByteArrayToUInt((byte[])codedValue));
                }
            }

            // String
            if (this.type == ParamType.CHAR)
            {
                // CHAR is handled before the general case because the cast in
                // similiarTypeToWorkType cannot turn a string into a char; only a one-character
                // string is accepted.
                string str = (string)codedValue;
                if (str.Length == 1)
                {
                    return str[0];
                }
                else
                {
                    throw new Exception("CodedValue \"" + str + " kann nicht in WorkValue vom Typ CHAR konvertiert werden.");
                }

            }

            // allg.
            return this.similiarTypeToWorkType(codedValue);
        }
        #endregion

        #region Hilfsmethoden
        /// <summary>
        /// Compares two work values by the wrapper's ParamType, so both must already be in the work
        /// type or the casts throw InvalidCastException.
        /// </summary>
        private bool areWorkValuesEqual(object workValue1, object workValue2)
        {
            // eine einzige NULL-Abfrage ist nötig
            if (workValue1 == null && workValue2 == null)
            {
                return true;
            }

            if (workValue1 == null)
            {
                return false;
            }

            if (workValue2 == null)
            {
                return false;
            }

            switch (this.type)
            {
                case ParamType.INT32:
                    return ((int)workValue1 == (int)workValue2);
                case ParamType.UINT32:
                    return ((uint)workValue1 == (uint)workValue2);
                case ParamType.INT16:
                    return ((short)workValue1 == (short)workValue2);
                case ParamType.UINT16:
                    return ((ushort)workValue1 == (ushort)workValue2);
                case ParamType.FLOAT32:
                    return ((float)workValue1 == (float)workValue2);
                case ParamType.FLOAT64:
                    return ((double)workValue1 == (double)workValue2);
                case ParamType.BOOL:
                    return ((bool)workValue1 == (bool)workValue2);
                case ParamType.BYTE:
                    return ((byte)workValue1 == (byte)workValue2);
                case ParamType.CHAR:
                    return ((char)workValue1 == (char)workValue2);
                case ParamType.STRING:
                    // string.CompareTo compares by culture, not ordinally.
                    return (((string)workValue1).CompareTo((string)workValue2) == 0);
                case ParamType.BYTEARRAY:
                    // Byte arrays are equal when ByteArrayTools.CompareByteArrays reports 0, so
                    // equal contents in two different arrays count as no change.
                    return (ByteArrayTools.CompareByteArrays((byte[])workValue1, (byte[])workValue2) == 0);
            }
            return (workValue1 == workValue2);
        }

        /// <summary>
        /// Formats a value for logs and display. Checks run in order: null, byte array, BYTE as
        /// physical, enum as work value, enum as physical, then ToString.
        /// </summary>
        public string getAnyValueString(object anyValue, bool asPhysicalValue)
        {
            if (anyValue == null)
            {
                return "*NULL*";
            }

            if (anyValue is byte[])
            {
                return Coder.ByteArrayToHexString((byte[])anyValue, " ");
            }

            if (asPhysicalValue && type == ParamType.BYTE)
            {
                // For example 10 gives "0Ah".
                return string.Format("{0:X2}h", anyValue); // Bytes immer zweistellig mit nachgestelltem 'h' für "Hexadezimal"
            }

            // Bei Enums liegt grundsätzlich der WorkValue bereits kodiert vor (entspricht dem PhysicalValue). Der WorkValue ist vom Typ "int"
            if (!asPhysicalValue && this.realType.IsEnum)
            {
                // Enum work values are shown as their integer, e.g. 3.
                return Convert.ToInt32(anyValue).ToString();
            }

            if (asPhysicalValue && realType.IsEnum)
            {
                // Physical enum values are shown by name; Enum.GetName returns null for a number
                // that has no named member.
                return Enum.GetName(realType, anyValue);
            }

            return anyValue.ToString();
        }

        /// <summary>
        /// Type-independent variant for callers without a wrapper; only null and byte arrays are
        /// formatted specially.
        /// </summary>
        public static string GetAnyValueString(object anyValue)
        {
            if (anyValue == null)
            {
                return "*NULL*";
            }

            if (anyValue is byte[])
            {
                return Coder.ByteArrayToHexString((byte[])anyValue, " ");
            }
            return anyValue.ToString();
        }

        /// <summary>
        /// Maps a CLR type to a ParamType and throws ArgumentException for any other type, e.g.
        /// long or decimal.
        /// </summary>
        public static ParamType GetParamType(Type systemType)
        {
            // Every enum maps to INT32 whatever its underlying type, which is why the enum
            // handling elsewhere converts through Int32.
            if (systemType.IsEnum || systemType.Equals(typeof(int)))
            {
                return ParamType.INT32;
            }
            if (systemType.Equals(typeof(uint)))
            {
                return ParamType.UINT32;
            }
            if (systemType.Equals(typeof(short)))
            {
                return ParamType.INT16;
            }
            if (systemType.Equals(typeof(ushort)))
            {
                return ParamType.UINT16;
            }
            if (systemType.Equals(typeof(float)))
            {
                return ParamType.FLOAT32;
            }
            if (systemType.Equals(typeof(double)))
            {
                return ParamType.FLOAT64;
            }
            if (systemType.Equals(typeof(bool)))
            {
                return ParamType.BOOL;
            }
            if (systemType.Equals(typeof(byte)))
            {
                return ParamType.BYTE;
            }
            if (systemType.Equals(typeof(char)))
            {
                return ParamType.CHAR;
            }
            if (systemType.Equals(typeof(string)))
            {
                return ParamType.STRING;
            }
            if (systemType.Equals(typeof(byte[])))
            {
                return ParamType.BYTEARRAY;
            }
            throw new ArgumentException("Der Typ " + systemType.Name + " ist bei ComParamDataWrapperBase nicht erlaubt.");
        }
        #endregion

        /// <summary>
        /// Messages are dropped when no message manager is set.
        /// </summary>
        private void logMsg(AsMessageCategory msgCat, string msgText)
        {
            if (this.msgMgr != null)
            {
                this.msgMgr.addMsg(msgCat, msgText);
            }
        }
    }
}
