/*
 * Holds one request or response as an ordered list of parameters and builds its message bytes from
 * them. MessagePDUCalculate takes the active SingleParameters in list order. With automatic
 * checksum it frames them as address byte, length byte, data bytes and an XOR checksum; without
 * it, it emits the data bytes alone. Every parameter insert or removal recomputes and caches
 * MessagePDU and raises tree, statistics and conformance notifications. Switching
 * IsAutoCalculateChecksum off turns the three frame bytes into editable parameters, and switching
 * it on removes them again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PelteNix.ODXData;

namespace Business.Entities {

    [Serializable]
    public class BaseService : CascadedConformanceCheckingChangedEvent {

        /// <summary>
        /// Subscribes every current parameter to ConformanceDirty; AddNewParameter subscribes
        /// parameters added later.
        /// </summary>
        public override void ConnectConformanceEvent() {

            foreach (var item in ListOfParameter)
                item.PropertyChanged += ConformanceDirty;

        }

        #region Construktor

        public BaseService() {
            ListOfParameter = new List<Parameter>();
            _isAutoCalculateChecksum = true;
            // New entries start active. DiagnosticService.AddRequestResponse switches a new
            // request off if another request is already active.
            IsActive = true;
        }

        #endregion

        public RequestResponseType Type { get; set; }

        public DiagnosticService ParentDiagnosticService { get; set; }

        /// <summary>
        /// Enthält die Liste mit Request oder Response.
        /// </summary>
        public ListOfBaseServices ListOfService { get; set; }

        public List<Parameter> ListOfParameter { get; set; }

        private bool _conformanceInitialized;
        private bool _odxConformant = true;

        /// <summary>
        /// The first assignment always notifies, even with the default value true; after that, only
        /// real changes raise SimulatorTreeNode.
        /// </summary>
        public bool OdxConformant {
            get { return _odxConformant; }
            set {
                if ((!_conformanceInitialized) || (value != _odxConformant)) {
                    _conformanceInitialized = true;
                    _odxConformant = value;
                    OnPropertyChanged(PropertyNames.SimulatorTreeNode, this);
                }
            }
        }

        private string _odxConformanceImpediment = string.Empty;

        public string OdxConformanceImpediment {
            get { return _odxConformanceImpediment; }
            set { _odxConformanceImpediment = value; }
        }

        private string _name;

        public string Name {
            get { return _name; }
            set {
                _name = value;
                OnPropertyChanged(PropertyNames.SimulatorTreeNode, this);
            }
        }

        public byte DatabyteSourceTarget { get; set; }

        /// <summary>
        /// The length and checksum bytes are refreshed by every automatic-checksum run of
        /// MessagePDUCalculate and seed the editable parameters when automation is turned off.
        /// </summary>
        private byte DatabyteLength { get; set; }

        private byte DatabyteChecksum { get; set; }

        private bool _isAutoCalculateChecksum;

        public bool IsAutoCalculateChecksum {
            get { return _isAutoCalculateChecksum; }
            set {

                if (value == _isAutoCalculateChecksum)
                    return;

                _isAutoCalculateChecksum = value;

                // Turning automation off inserts the address at 0, the length at 1 and the
                // checksum at the end, using the last calculated values. Each insert recalculates
                // a raw PDU, because the flag is already false.
                if (!_isAutoCalculateChecksum) {

                    SingleParameter targetParam = new SingleParameter { Name = "Adresse/Quelle", ParameterCodedValue = DatabyteSourceTarget, IsActive = true };
                    SingleParameter lenParam = new SingleParameter { Name = "Länge", ParameterCodedValue = DatabyteLength, IsActive = true };
                    SingleParameter cksmParam = new SingleParameter { Name = "Checksumme", ParameterCodedValue = DatabyteChecksum, IsActive = true };

                    AddNewParameter(targetParam, 0);
                    AddNewParameter(lenParam, 1);
                    AddNewParameter(cksmParam, ListOfParameter.Count);

                }

                else {

                    // Turning automation on drops the first two parameters and the last one,
                    // whatever sits there. Exceptions, such as from First on an empty list, are
                    // swallowed, and any removals that succeeded remain.
                    try {
                        RemoveParamater(ListOfParameter.First());
                        RemoveParamater(ListOfParameter.First());
                        RemoveParamater(ListOfParameter.Last());
                    }
                    catch {}

                }

                OnPropertyChanged(PropertyNames.SimulatorTreeNode, this);
                OnPropertyChanged(PropertyNames.DirtyConformanceState, this);

            }
        }

        private bool _isActive;

        /// <summary>
        /// Notifies on every assignment, changed or not. Unlike Parameter.IsActive, it does not
        /// recalculate MessagePDU.
        /// </summary>
        public bool IsActive {
            get { return _isActive; }
            set {
                _isActive = value;
                OnPropertyChanged(PropertyNames.SimulatorTreeNode, this);
                OnPropertyChanged(PropertyNames.DirtyConformanceState, this);
            }
        }

        public byte[] MessagePDU { get; set; }

        /// <summary>
        /// Computed fresh on every read; each read also updates the length and checksum bytes and
        /// raises notifications, so reading has side effects. MergeParameters are skipped by the
        /// SingleParameter filter.
        /// </summary>
        public byte[] MessagePDUCalculate {

            get {

                int pSize = ListOfParameter.Count(l => l is SingleParameter ? l.IsActive : false);
                int i = 0;

                byte[] result;

                if (IsAutoCalculateChecksum) {
                    result = new byte[pSize + 3];
                }
                else {
                    result = new byte[pSize];
                }

                foreach (var parameter in ListOfParameter.Where(l => l is SingleParameter ? l.IsActive : false)) {
                    if (IsAutoCalculateChecksum) {
                        // Convert.ToByte throws OverflowException for values outside 0 to 255,
                        // which aborts the whole build.
                        result[i + 2] = (Convert.ToByte(parameter.ParameterCodedValue));
                    }
                    else {
                        result[i] = Convert.ToByte(parameter.ParameterCodedValue);
                    }
                    i++;
                }

                if (IsAutoCalculateChecksum) {
                    result[0] = DatabyteSourceTarget;
                    // The length counts the data bytes plus the checksum byte, not the address or
                    // itself: two data bytes give 3. More than 254 data bytes overflow
                    // Convert.ToByte.
                    DatabyteLength = Convert.ToByte(pSize + 1);
                    result[1] = DatabyteLength;
                }

                // The checksum is the XOR of every byte before its slot. Example: address F4 and
                // data 10 01 give length 03 and checksum F4^03^10^01 = E6, so the message is
                // F4-03-10-01-E6.
                if (IsAutoCalculateChecksum) {
                    result[pSize + 2] = 0;
                    for (int j = 0; j < result.Length - 1; j++) {
                        result[pSize + 2] ^= result[j];
                    }
                    DatabyteChecksum = result[pSize + 2];
                }

                OnPropertyChanged(PropertyNames.DirtyConformanceState, this);
                OnPropertyChanged(PropertyNames.StatisticalRefresh);

                return result;

            }

        }

        public byte[] Message { get; set; }

        /// <summary>
        /// A 30-character cut covers ten bytes in the XX- form and ends on a hyphen.
        /// </summary>
        public string MessagePDUAsShortString {
            get { return MessagePDUAsString.Length > 30 ? MessagePDUAsString.Substring(0, 30) + "..." : MessagePDUAsString; }
        }

        /// <summary>
        /// Computes and caches the PDU on first use. BitConverter gives upper-case hex pairs joined
        /// by hyphens.
        /// </summary>
        public string MessagePDUAsString {
            get {
                if (MessagePDU == null)
                    MessagePDU = MessagePDUCalculate;
                return MessagePDU != null ? BitConverter.ToString(MessagePDU) : string.Empty;
            }
        }

        public void AddNewParameter() {
            AddNewParameter(ListOfParameter.Count);
        }

        public void AddNewParameter(Parameter parameter) {

            if (parameter == null)
                return;

            parameter.RequestResponseService = this;

            AddNewParameter(parameter, ListOfParameter.Count);

        }

        public void AddNewParameter(int listIndex) {

            Parameter parameter = new SingleParameter { ParameterCodedValue = 0x7F, Name = "Parameter", IsActive = true };

            AddNewParameter(parameter, listIndex);

        }


        /// <summary>
        /// A negative index is ignored and an index beyond the end appends. Both back references
        /// and the ConformanceDirty subscription are set before inserting.
        /// </summary>
        public void AddNewParameter(Parameter parameter, int index) {

            if (parameter == null || index < 0)
                return;

            parameter.ParentService = this;
            parameter.PropertyChanged += ConformanceDirty;
            parameter.RequestResponseService = this;

            if (index <= ListOfParameter.Count) {
                ListOfParameter.Insert(index, parameter);
            }
            else {
                ListOfParameter.Add(parameter);
            }

            MessagePDU = MessagePDUCalculate;

            OnPropertyChanged(PropertyNames.SimulatorTreeNode, this);
            OnPropertyChanged(PropertyNames.StatisticalRefresh, this);
            OnPropertyChanged(PropertyNames.DirtyConformanceState, this);

        }

        /// <summary>
        /// A MergeParameter is disposed first, which clears its members' ParameterParent links; the
        /// members themselves stay in the list.
        /// </summary>
        public void RemoveParamater(Parameter parameter) {

            if (parameter == null)
                return;

            if (parameter is MergeParameter) {
                ((MergeParameter)parameter).Dispose();
            }

            RemoveParamater(ListOfParameter.IndexOf(parameter));

        }

        /// <summary>
        /// Out-of-range indexes, including -1 from IndexOf for a parameter not in the list, are
        /// ignored silently.
        /// </summary>
        public void RemoveParamater(int index) {

            if (index >= ListOfParameter.Count || index < 0)
                return;

            ListOfParameter.RemoveAt(index);

            MessagePDU = MessagePDUCalculate;

            OnPropertyChanged(PropertyNames.SimulatorTreeNode, this);
            OnPropertyChanged(PropertyNames.DirtyConformanceState, this);

        }

    }


}
