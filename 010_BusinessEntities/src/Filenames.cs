/*
 * Names the INI file and three log paths under local application data.
 */
using System;

namespace Business.Entities
{
    public class Filenames
    {
        public const string Config = "Configurator.ini";
        /// <summary>
        /// Static rather than const because GetFolderPath runs at type initialization; building the
        /// path does not create the folder.
        /// </summary>
        public static string Logfile = Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + @"\Melsatia\Melsatia Roof Tool\Exception.log";
        public static string Userlog = Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + @"\Melsatia\Melsatia Roof Tool\User.log";
        public static string Comfile = Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + @"\Melsatia\Melsatia Roof Tool\Commlib.log";
    }
}
