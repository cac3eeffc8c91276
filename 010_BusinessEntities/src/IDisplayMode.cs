using System;

namespace Business.Entities
{
    /// <summary>
    /// How a parameter is shown in one kind of view (DisplayBasics and its subclasses).
    /// </summary>
    public interface IDisplayMode
    {
        event EventHandler DisplayChanged;

        LogEntryParameter Parameter { get; set; }

        bool Exists { get; set; }

        int PositionIndex { get; set; }

        void Replace(IDisplayMode displayMode);

        void OnDisplayChanged();
    }
}
