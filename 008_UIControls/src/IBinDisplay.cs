/*
 * Lets a control expose a byte as binary text, with an event for value changes.
 */
using System;
namespace UIControls
{
    public interface IBinDisplay
    {
        string DatabyteBIN { get; set; }
        event EventHandler ValueChanged;
    }
}
