using System;

namespace Business.Entities
{
    /// <summary>
    /// A simulator node whose ODX conformance must be checked again when one of its children
    /// changes: ConnectConformanceEvent subscribes the children to ConformanceDirty, which passes
    /// their DirtyConformanceState on to this node's own listeners.
    /// </summary>
    [Serializable]
    public abstract class CascadedConformanceCheckingChangedEvent : PropertyChangedEvent
    {
        public abstract void ConnectConformanceEvent();

        public void ConformanceDirty(object sender, PropertyChangedEventArgsEnum e)
        {
            if (e.PropertyEnumName == PropertyNames.DirtyConformanceState)
                OnPropertyChanged(sender, e);
        }
    }
}
