/*
 * Holds the display preferences of the protocol window: a set of default text and background
 * colours, switches for the communication, time, service-name and filter views, a protocol file
 * name, and the colour and telegram filters. The constructor builds every nested object and turns
 * all views on, so a fresh instance is usable before saved values replace it. The class and its
 * nested colour set are both marked serializable, so the whole tree can be persisted together.
 */
using System;
using System.Drawing;

namespace Business.Entities
{
	[Serializable]
	public class ProtocolWindowSettings : WindowSettings
	{		
		/// <summary>
		/// Default colour for each kind of protocol line. Each one is set in the constructor, so
		/// none starts as an empty Color.
		/// </summary>
		[Serializable]
        public class DefaultColors
        {
            public DefaultColors()
            {
                DefaultBackgroundColor			= Color.White;
                DefaultDriverTextColor			= Color.Gray;
                DefaultInfoTextColor			= Color.Black;
                DefaultNAckTextColor			= Color.Red;
                DefaultRXTextColor				= Color.Green;
                DefaultStatusChangedTextColor	= Color.Orange;
                DefaultTXTextColor				= Color.Blue;
                DefaultTelegramFiltertextColor	= Color.Black;
				// The three-argument FromArgb uses an alpha of 255, so these two custom shades are
				// opaque.
				DefaultBackgroundFreeInputColor = Color.FromArgb(255,255,200);
				DefaultBackgroundMarkerInformation = Color.FromArgb(200,200,200);
			}
		
			public Color                  DefaultBackgroundMarkerInformation { get; set; }
			public Color				  DefaultBackgroundFreeInputColor { get; set; }
            public Color                  DefaultBackgroundColor { get; set; }
            public Color                  DefaultDriverTextColor { get; set; }
            public Color                  DefaultInfoTextColor { get; set; }
            public Color                  DefaultNAckTextColor { get; set; }
            public Color                  DefaultRXTextColor { get; set; }
            public Color                  DefaultTXTextColor { get; set; }
            public Color                  DefaultStatusChangedTextColor { get; set; }
            public Color                  DefaultTelegramFiltertextColor { get; set; }
		}

		public ProtocolWindowSettings()
		{
			DefaultColor = new DefaultColors();
            this.ColorFilter = new ColorFilter();
            // The colour filter is created empty and gets its default entries from
            // SetDefaultColors right after creation.
            this.ColorFilter.SetDefaultColors();
            // The telegram filter starts empty, with no service names.
            this.TelegramFilter = new TelegramFilter();
            // Every view switch starts on, so a new window shows all columns.
            this.ShowCommunication = true;
            this.ShowServiceName = true;
            this.ShowTimeAbsolute = true;
            this.ShowTimeDiff = true;
            this.ShowTimestamp = true;
            this.ShowTelegramFilter = true;
		}

		public DefaultColors            DefaultColor { get; set; }
        public bool                     ShowCommunication { get; set; }
        public bool                     ShowTimestamp { get; set; }
        public bool                     ShowTimeAbsolute { get; set; }
        public bool                     ShowTimeDiff { get; set; }
        public bool                     ShowServiceName { get; set; }
        public bool                     ShowTelegramFilter { get; set; }
        public string                   ProtocolFilename { get; set; }
        public ColorFilter              ColorFilter { get; set; }
        public TelegramFilter           TelegramFilter { get; set; }
	}
}
