/*
 * Holds a device component's value and run-time modes, and the events that announce changes to
 * them. The SetValueType and TimeType setters store the new mode and always raise their change
 * events. Start and OnDeviceComponentStopped only notify subscribers and leave the Started and
 * Stopped flags as they are. The remaining On... helpers are called from the property setters in
 * the other part of this partial class. That part reads these two modes to decide what ValueCoded
 * and Time report and whether writes to them take effect.
 */
using System;
using Business.MultiLanguage;

namespace Business.Entities
{
    /// <summary>
    /// Describes a DeviceComponent.
    /// </summary>
    [Serializable]
    public partial class DeviceComponent
    {
        #region Enumeration

        /// <summary>
        /// Describes the configuration type.
        /// </summary>
        public enum SetValueTyp
        {
            /// <summary>
            /// ValueCoded reports 0 while the type is OFF, and ValuePhysical writes are ignored in
            /// every mode except SETVALUE.
            /// </summary>
            OFF = 0x00,
            SETVALUE = 0x01,
            /// <summary>
            /// ValueCoded reports 65535 for this member, the same number as its 0xFFFF value.
            /// </summary>
            DEFAULT_SG = 0xFFFF
        }

        /// <summary>
        /// Describes the configuration type.
        /// </summary>
        public enum TimeTyp
        {
            /// <summary>
            /// Time reports 0 for UNLIMITED, and Time writes are ignored for every member except
            /// SETVALUE.
            /// </summary>
            UNLIMITED = 0x00,
            SETVALUE = 0x01,
            /// <summary>
            /// Time reports 255 for this member, matching its 0xFF value.
            /// </summary>
            DEFAULT_SG = 0xFF
        }

        #endregion Enumeration

        #region public Property

        /// <summary>
        /// Gets or sets the display format.
        /// </summary>
        /// <value>
        /// The display format.
        /// </value>
        public string DisplayFormat { get; set; }

        /// <summary>
        /// Gets or sets the mode.
        /// </summary>
        /// <value>
        /// The mode.
        /// </value>
        private SetValueTyp _setValueType = SetValueTyp.SETVALUE;
        public SetValueTyp SetValueType
        {
            get
            {
                return _setValueType;
            }
            set
            {
                _setValueType = value;
                // Raised on every assignment, even when the mode is unchanged; changing the mode
                // leaves the stored value alone and only alters what ValueCoded reports.
                OnSetValueTypeChanged();
            }
        }

        /// <summary>
        /// Gets or sets the type of the time.
        /// </summary>
        /// <value>
        /// The type of the time.
        /// </value>
        private TimeTyp _timeType = TimeTyp.SETVALUE;
        public TimeTyp TimeType
        {
            get
            {
                return _timeType;
            }

            set
            {
                // Switching away from SETVALUE keeps the stored time, so switching back later
                // makes Time return it again; the event fires even if the mode did not change.
                _timeType = value;
                OnTimeTypeChanged();
            }
        }

        #endregion public Property

        #region public Methods

        /// <summary>
        /// start this component
        /// </summary>
        public void Start()
        {
            // Only raises the event with arguments wrapping this component; Started is not changed
            // here, so callers that track it must set it themselves.
            if (DeviceComponentStarted != null)
            {
                DeviceComponentStarted(this, new ComponentTestEventArgs(this));
            }
        }
        #endregion public Methods

        #region events

        /// <summary>
        ///  OnDeviceComponentStarted Event
        /// </summary>
        public event EventHandler<ComponentTestEventArgs> DeviceComponentStarted;

        /// <summary>
        /// Valuechanged eventhandler
        /// </summary>
        public event EventHandler<EventArgs> ValueChanged;

        /// <summary>
        /// Unitchanged eventhandler
        /// </summary>
        public event EventHandler<EventArgs> UnitChanged;

        /// <summary>
        /// Timechanged eventhandler
        /// </summary>
        public event EventHandler<EventArgs> TimeChanged;

        /// <summary>
        /// TimeTypeChanged eventhandler
        /// </summary>
        public event EventHandler<EventArgs> TimeTypeChanged;

        /// <summary>
        /// SetValueTypeChanged Event
        /// </summary>
        public event EventHandler<EventArgs> SetValueTypeChanged;

        /// <summary>
        /// PhysicalValueChanged Event
        /// </summary>
        public event EventHandler<EventArgs> PhysicalValueChanged;

        /// <summary>
        /// OnDeviceComponentStopped Event
        /// </summary>
        public event EventHandler DeviceComponentStopped;

        #endregion events

        #region private Methods

        /// <summary>
        /// Public so code outside the class can announce that the component stopped; like Start, it
        /// leaves the Stopped flag untouched.
        /// </summary>
        public void OnDeviceComponentStopped()
        {
            if (DeviceComponentStopped != null)
            {
                DeviceComponentStopped(this, new EventArgs());
            }
        }
        /// <summary>
        /// Raised by the ValuePhysical setter, and only after the physical value actually changed
        /// in SETVALUE mode.
        /// </summary>
        private void OnPhysicalValueChanged()
        {
            if (PhysicalValueChanged != null)
            {
                PhysicalValueChanged(this, new EventArgs());
            }
        }
        /// <summary>
        /// Raised by the private ValueCoded setter after the coded field changed, even if the mode
        /// made ValuePhysical ignore the write.
        /// </summary>
        private void OnValueChanged()
        {
            if (ValueChanged != null)
            {
                ValueChanged(this, new EventArgs());
            }
        }

        private void OnUnitChanged()
        {
            if (UnitChanged != null)
            {
                UnitChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// Raised by the Time setter after a new run time was stored and copied into global
        /// settings.
        /// </summary>
        private void OnTimeChanged()
        {
            if (TimeChanged != null)
            {
                TimeChanged(this, new EventArgs());
            }

        }

        private void OnTimeTypeChanged()
        {
            if (TimeTypeChanged != null)
            {
                TimeTypeChanged(this, new EventArgs());
            }
        }

        private void OnSetValueTypeChanged()
        {
            if (SetValueTypeChanged != null)
            {
                SetValueTypeChanged(this, new EventArgs());
            }
        }
        #endregion private Methods


        #region private other fields

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="DeviceComponent"/> is started.
        /// </summary>
        /// <value>
        ///   <c>true</c> if started; otherwise, <c>false</c>.
        /// </value>
        private bool _started;

        /// <summary>
        /// Plain flag with no side effects; neither Start nor OnDeviceComponentStopped sets it.
        /// </summary>
        public bool Started
        {
            get
            {
                return _started;
            }
            set
            {
                _started = value;
            }

        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="DeviceComponent"/> is stopped.
        /// </summary>
        /// <value>
        ///   <c>true</c> if stopped; otherwise, <c>false</c>.
        /// </value>
        private bool _stopped;

        /// <summary>
        /// Independent of Started; neither setter clears the other, so both can hold the same value
        /// at once.
        /// </summary>
        public bool Stopped
        {
            get
            {
                return _stopped;
            }
            set
            {
                _stopped = value;
            }
        }
        #endregion

    }
}
