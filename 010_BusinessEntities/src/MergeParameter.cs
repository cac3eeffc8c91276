/*
 * Groups several SingleParameters into one multi-byte value without holding a byte of its own: its
 * coded value always reads as 0, and writing a value spreads its bytes over the members.
 * AddParameter takes the members in order, adopts the first member's service and sets each
 * member's ParameterParent to this object. Dispose, called by BaseService.RemoveParamater, clears
 * those links again. Hex, ASCII and decimal texts are built by concatenating the members' texts in
 * order, and IsActive cascades to every member.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using PelteNix.ODXData;

namespace Business.Entities {
    [Serializable]
    public sealed class MergeParameter : Parameter, IDisposable {

        #region IDisposable

        /// <summary>
        /// Throws ObjectDisposedException once the object is disposed; otherwise does nothing.
        /// </summary>
        public void Free() {
            if (_isDisposed) {
                throw new ObjectDisposedException("Object Name");
            }
        }

        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        ~MergeParameter() {
            Dispose(false);
        }

        /// <summary>
        /// Runs only once. Only an explicit Dispose touches the members; the finalizer path just
        /// sets the flag.
        /// </summary>
        private void Dispose(bool disposedStatus) {

            if (_isDisposed) {
                return;
            }

            _isDisposed = true;
            if (disposedStatus == true) {
                _includedParameter.ForEach(p => p.ParameterParent = null);
            }

        }

        private bool _isDisposed = false;

        #endregion

        private bool _isActive;

        private readonly List<SingleParameter> _includedParameter = new List<SingleParameter>(4);

        public MergeParameter() {
            Name = "Multibyte Parameter";
            IsActive = true;
        }

        /// <summary>
        /// Each member's own IsActive setter recalculates the PDU, so the message is rebuilt once
        /// per member that changes.
        /// </summary>
        public override bool IsActive {
            get { return _isActive; }
            set {
                _isActive = value;
                _includedParameter.ForEach(p => p.IsActive = value);
                OnPropertyChanged(PropertyNames.SimulatorTreeNode, this);
                OnPropertyChanged(PropertyNames.DirtyConformanceState, this);
            }
        }

        public int GetIndexOfFirstIncludedParameter() {

            // Returns -1 when there are no members; otherwise returns the first member's position
            // in its service's parameter list.
            int parameterIndex = -1;

            if (_includedParameter.Count != 0) {
                parameterIndex = _includedParameter.First().RequestResponseService.ListOfParameter.IndexOf(_includedParameter.First());
            }

            return parameterIndex;

        }

        public void AddParameter(SingleParameter[] parameter) {

            // Throws InvalidOperationException on an empty array because of First.
            RequestResponseService = parameter.First().RequestResponseService;

            foreach (var sParameter in parameter) {
                sParameter.ParameterParent = this;
                _includedParameter.Add(sParameter);
            }

            OnPropertyChanged(PropertyNames.DirtyConformanceState, this);
            OnPropertyChanged(PropertyNames.SimulatorTreeNode, this);

        }

        public override object ParameterCodedValue {
            get { return 0; }
            set {
                // Formats the value as hex padded to two digits per member, then splits the text
                // into bytes, most significant byte first. Example with two members: 0x1234
                // becomes "1234", and the members receive 0x12 and 0x34.
                string outputString = "{0:X" + (_includedParameter.Count * 2) + "}";
                string hexString = String.Format(outputString, value);
                byte[] bytes = Enumerable.Range(0, hexString.Length).Where(x => x % 2 == 0).Select(x => Convert.ToByte(hexString.Substring(x, 2), 16)).ToArray();
                for (int i = 0; i < _includedParameter.Count; i++) {
                    _includedParameter[i].ParameterCodedValue = bytes[i];
                }
                OnPropertyChanged(PropertyNames.DirtyConformanceState, this);
                OnPropertyChanged(PropertyNames.SimulatorTreeNode, this);
            }
        }

        public override string ParameterHEX {
            get {

                string hexString = string.Empty;

                if (_includedParameter.Count > 0) {
                    _includedParameter.ForEach(p => hexString += p.ParameterHEX);
                }

                return hexString;

            }
        }

        public override bool IsMergedParameterParent {
            get { return _includedParameter.Count > 0; }
        }

        public override bool IsMergedParameter {
            get { return false; }
        }

        public override string ParameterASCII {
            get {

                string asciiString = string.Empty;

                if (_includedParameter.Count > 0) {
                    _includedParameter.ForEach(p => asciiString += p.ParameterASCII);
                }

                return asciiString;

            }
        }

        public override string ParameterDEZ {
            get {

                string representation = string.Empty;
                int dez;

                // Shows a decimal only when the joined hex text of the members parses as an Int32;
                // otherwise the text is empty.
                if (_includedParameter.Count > 0 && int.TryParse(ParameterHEX, NumberStyles.AllowHexSpecifier, null, out dez)) {
                    representation = dez.ToString();
                }

                return representation;
            }
        }

        public override string ParameterBIN {
            get { return string.Empty; }
        }

        /// <summary>
        /// Member counts of 1 to 3 give all-ones in that many bytes; any count outside 1 to 4,
        /// including 0, gives 0.
        /// </summary>
        public int MaximalValue {
            get {

                var value = 0;

                switch (_includedParameter.Count) {
                    case 1:
                        value = 0xFF;
                        break;
                    case 2:
                        value = 0xFFFF;
                        break;
                    case 3:
                        value = 0xFFFFFF;
                        break;
                    case 4:
                        value = 0x0FFFFFFE;
                        break;
                }

                return value;
            }
        }

        public override string ToString() {
            return ParameterDEZ + " - " + ParameterASCII;
        }

    }

 }
