/*
 * What every window stores of itself: whether it is shown, how (floating window or docked) and
 * where.
 */
using System;
using System.Drawing;

namespace Business.Entities
{
    public enum DialogType
    {
        Null,
        Window,
        Docking
    }

    [Serializable]
    public class WindowSettings
    {
        public WindowSettings()
        {
            IsVisible = true;
        }

        public bool IsVisible { get; set; }
        public DialogType DialogType { get; set; }
        public Point WindowLocation { get; set; }
        public Size WindowSize { get; set; }
    }
}
