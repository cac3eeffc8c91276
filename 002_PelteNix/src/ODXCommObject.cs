/*
 * Base for the objects a communicator hands out to run something, holding a name, the
 * communicator, a message manager and the parameters as RequestResponseData. The addSetParamIntern
 * methods update an existing parameter in place or add a new one, which also creates its parent
 * structures and arrays. Every change to parameters or communicator sets the changed flag.
 */
using System;
using System.Threading;
using AS.Logging;
using PelteNix.ODXData;
using PelteNix.Tools;

namespace PelteNix
{
    /// <summary>
    /// Basis der Kommunikationsobjekte eines Communicators (Service, Job): Name, Communicator,
    /// Meldungs-Manager und die gesetzten Parameter
    /// </summary>
    /// <typeparam name="TResult">Ergebnistyp von execute()</typeparam>
    public abstract class ODXCommObject<TResult> : IODXCommObject
    {
        /// <summary>
        /// A static field of a generic class exists once per type argument, so each TResult has its
        /// own counter.
        /// </summary>
        private static int createdInstanceCount = 0;

        /// <summary>
        /// Anzahl der bisher erzeugten Objekte dieses Typs (für die Namensvergabe)
        /// </summary>
        public static int CreatedInstanceCount { get { return createdInstanceCount; } }

        protected string name;
        protected ODXCommunicator communicator;
        protected AsMessageManager msgMgr;
        protected RequestResponseData parameters = new RequestResponseData();
        /// <summary>
        /// Starts true and is set again by every parameter or communicator change.
        /// </summary>
        protected bool changed = true;

        protected ODXCommObject(string name, ODXCommunicator communicator, AsMessageManager msgMgr)
        {
            // Interlocked keeps the count right when objects are created on several threads.
            Interlocked.Increment(ref createdInstanceCount);
            this.name = name;
            this.communicator = communicator;
            this.msgMgr = msgMgr;
        }

        public string Name { get { return name; } }

        public ODXCommunicator Communicator { get { return communicator; } }

        public abstract bool IsExecuteAble { get; }

        public abstract TResult execute();

        public virtual bool changeCommunicator(ODXCommunicator newCommunicator)
        {
            // Both names are read before the switch, so a null newCommunicator throws here and
            // leaves the old one in place.
            msgMgr.addMsg(AsMessageCategory.DEBUG_FUNC, "Wechsle Communicator von \"" + this.communicator.MsgMgr.Name +
                "\" auf \"" + newCommunicator.MsgMgr.Name + "\"");
            this.communicator = newCommunicator;
            this.changed = true;
            return true;
        }

        public void clearParams()
        {
            // A new collection replaces the old, so DataObjects fetched before are no longer part
            // of the parameters.
            this.parameters = new RequestResponseData();
            this.changed = true;
        }

        protected void addSetParamIntern_CodedValue(string fullQualifiedName, object codedValue)
        {
            RequestResponseData.DataObject param = this.parameters.getDataObject(fullQualifiedName);
            if (param != null)
            {
                param.setCodedValue(codedValue);
            }
            else
            {
                // A new value object is created with physical null and the given coded value; add
                // also creates its parents.
                this.parameters.add(new RequestResponseData.DataObject(fullQualifiedName, false, false, null, codedValue));
            }
            this.changed = true;
        }

        protected void addSetParamIntern_PhysicalValue(string fullQualifiedName, object physicalValue)
        {
            RequestResponseData.DataObject param = this.parameters.getDataObject(fullQualifiedName);
            if (param != null)
            {
                param.setPhysicalValue(physicalValue);
            }
            else
            {
                this.parameters.add(new RequestResponseData.DataObject(fullQualifiedName, false, false, physicalValue, null));
            }
            this.changed = true;
        }

        protected void addSetParamIntern_RawValue(string fullQualifiedName, object rawValue)
        {
            RequestResponseData.DataObject param = this.parameters.getDataObject(fullQualifiedName);
            if (param == null)
            {
                // The raw-value constructor does not mark the object as set by raw value, so
                // setRawValue below runs for new and existing objects alike.
                param = new RequestResponseData.DataObject(fullQualifiedName, false, false, rawValue);
                this.parameters.add(param);
            }
            param.setRawValue(rawValue);
            this.changed = true;
        }

        /// <exception cref="ODXCommException">wenn der Parameter nicht gesetzt ist</exception>
        protected RequestResponseData.DataObject getParamWithEx(string fullQualifiedName)
        {
            RequestResponseData.DataObject param = this.parameters.getDataObject(fullQualifiedName);
            if (param == null)
            {
                // Error code ODXCommObject-101 with the pair ParamName=name.
                throw new ODXCommException(ODXErrorCategory.ARGUMENT, this, "ODXCommObject", 101,
                    "Parameter ist nicht gesetzt", "ParamName", fullQualifiedName);
            }
            return param;
        }

        protected static string paramValueToString(object value)
        {
            if (value is RequestResponseData.DataObject)
            {
                RequestResponseData.DataObject d = (RequestResponseData.DataObject)value;
                // Raw wins when the object was last set by raw value; otherwise coded, falling
                // back to physical when coded is null.
                value = d.IsSetByRawValue ? d.RawValue : (d.CodedValue ?? d.PhysicalValue);
            }
            if (value is byte[])
            {
                return Coder.ByteArrayToHexString((byte[])value, " ");
            }
            // Unlike RequestResponseData.ValueToString, null becomes the text "<null>" and other
            // values use the current culture via ToString.
            return value == null ? "<null>" : value.ToString();
        }
    }
}
