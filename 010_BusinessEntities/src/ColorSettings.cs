/*
 * Text and background colour of a kind of telegram in the trace, and the colours of each kind.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization;

namespace Business.Entities
{
    [Serializable]
    public class ColorSettings
    {
        public Color Foreground { get; set; }
        public Color Background { get; set; }
    }

    [Serializable]
    public class ColorFilter : Dictionary<ProtocolServiceType, ColorSettings>
    {
        public ColorFilter() { }

        protected ColorFilter(SerializationInfo info, StreamingContext context) : base(info, context) { }

        /// <summary>
        /// Sets the protocol window's default colours (ProtocolWindowSettings.DefaultColors) for
        /// sent and received telegrams, information, negative answers and state changes.
        /// </summary>
        public void SetDefaultColors()
        {
            var colors = new ProtocolWindowSettings.DefaultColors();
            this[ProtocolServiceType.Tx] = new ColorSettings { Foreground = colors.DefaultTXTextColor, Background = colors.DefaultBackgroundColor };
            this[ProtocolServiceType.Rx] = new ColorSettings { Foreground = colors.DefaultRXTextColor, Background = colors.DefaultBackgroundColor };
            this[ProtocolServiceType.Info] = new ColorSettings { Foreground = colors.DefaultInfoTextColor, Background = colors.DefaultBackgroundColor };
            this[ProtocolServiceType.Nack] = new ColorSettings { Foreground = colors.DefaultNAckTextColor, Background = colors.DefaultBackgroundColor };
            this[ProtocolServiceType.ChangedState] = new ColorSettings { Foreground = colors.DefaultStatusChangedTextColor, Background = colors.DefaultBackgroundColor };
        }
    }
}
