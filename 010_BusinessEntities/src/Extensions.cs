/*
 * File extensions as strings, each with its leading dot, so a base name plus one gives a full
 * name, for example data plus .xml gives data.xml.
 */
namespace Business.Entities
{
    public class Extensions
    {
        public const string XML = ".xml";
        public const string CSV = ".csv";
        public const string PAR = ".par";
        public const string XLS = ".xls";
        public const string XLSX = ".xlsx";
        public const string S19 = ".s";
        public const string HEX = ".hex";
        public const string S32 = ".s32";
    }
}
