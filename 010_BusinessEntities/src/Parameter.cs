/*
 * Base for message parameters, holding the owning service, the name, the activation flag and the
 * coded value that subclasses render as decimal, binary, ASCII and hex text. Changing IsActive
 * recomputes the owning service's MessagePDU, because only active parameters enter it, and then
 * raises conformance and tree notifications. ParentService and RequestResponseService are separate
 * references, and AddNewParameter sets both.
 */
using System;

namespace Business.Entities {
    [Serializable]
    public abstract class Parameter : PropertyChangedEvent {

        public override void OnPropertyChanged(PropertyNames propertyName, object propertyValue) {

            base.OnPropertyChanged(propertyName, propertyValue);

        }

        private BaseService _parentService;

        public BaseService ParentService {
            get { return (_parentService); }
            set { _parentService = value; }
        }

        public abstract string ParameterDEZ { get; }

        public abstract string ParameterBIN { get; }

        public abstract string ParameterASCII { get; }

        public abstract string ParameterHEX { get; }

        public abstract bool IsMergedParameterParent { get; }

        public abstract bool IsMergedParameter { get; }

        private bool _isActive;

        public virtual bool IsActive {
            get { return _isActive; }
            set {
                // Returns early when the value is unchanged, so repeated assignments cause no
                // recalculation or events.
                if (_isActive == value) return;
                _isActive = value;
                if (RequestResponseService != null)
                    RequestResponseService.MessagePDU = RequestResponseService.MessagePDUCalculate;
                OnPropertyChanged(PropertyNames.DirtyConformanceState, this);
                OnPropertyChanged(PropertyNames.SimulatorTreeNode, this);
            }
        }

        private string _name;

        public string Name {
            get { return _name; }
            set {
                _name = value;
                OnPropertyChanged(PropertyNames.SimulatorTreeNode, this);
            }
        }

        /// <summary>
        /// Throws NullReferenceException when RequestResponseService is unset, and returns -1 when
        /// the parameter is not in that service's list.
        /// </summary>
        public int IndexInServiceList {
            get { return RequestResponseService.ListOfParameter.IndexOf(this); }
        }

        public BaseService RequestResponseService { get; set; }

        protected int RandomizeTime {
            get { return _randomizeTime; }
            set { _randomizeTime = value; }
        }

        private int _randomizeTime = 500;

        public virtual object ParameterCodedValue {
            get; set;
        }

        public virtual bool RandomState {
            get;
            set;
        }

    }

}
