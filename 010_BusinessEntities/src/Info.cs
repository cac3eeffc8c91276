/*
 * Holds empty text constants and, in Label, status captions wrapped in HTML font tags.
 */
namespace Business.Entities
{

    public class Info
    {
        public const string LocationText = "";
        public const string AddressText = "";
        public const string DescriptionText = "";
        public const string SpecificDescriptionText = "";
        public const string AllowedValuesText = "";
        public const string UnitText = "";
        public const string SourceText = "";
        public const string DriveValueText = "";

        public const string NewValueText = "";

        public const string KeyTypeText = "";
    }


    public class Label
    {
        /// <summary>
        /// The font markup is inside the string, so only a control that renders such tags shows the
        /// color; disconnected and inactive share one color, connected and active another.
        /// </summary>
        public const string ComDisconnected = "<font color=\"#903C39\">Disconnected</font>";

        public const string ComConnected = "<font color=\"#4E5D30\">Connected</font>";

        public const string DriveInactive = "<font color=\"#903C39\">Inactive</font>";

        public const string DriveActive = "<font color=\"#4E5D30\">Active</font>";
    }
}
