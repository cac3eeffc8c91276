using System;

namespace Business.Entities
{
    /// <summary>
    /// A model that announces changes of its properties (implemented by PropertyChangedEvent).
    /// </summary>
    public interface IPropertyChangedEvent
    {
        event EventHandler<PropertyChangedEventArgsEnum> PropertyChanged;
    }
}
