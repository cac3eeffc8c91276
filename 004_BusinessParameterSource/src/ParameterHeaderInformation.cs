/*
 * Holds, as plain strings, the text pieces a C parameter header is built from, and stores them as
 * XML attributes of one element. The constructor runs Clear, so XmlSerializer, which builds the
 * object that way before setting the attributes it finds, leaves any value missing from a saved
 * file at its default.
 */
namespace Business.Parameter.Source
{
#region usings

using System;
using System.Xml.Serialization;

#endregion

    [Serializable]
    public class ParameterHeaderInformation
    {
        public ParameterHeaderInformation()
        {
            Clear();
        }

        /// <summary>
        /// Resets every property; one added to the class but not set here would stay null in new
        /// instances.
        /// </summary>
        public void Clear()
        {
            CFilename = string.Empty;

            EVARINDEX = string.Empty;
            EINVINDEX = string.Empty;

            // The doubled backslash stores a literal backslash-t, not a tab, so the generated C
            // text gets those two characters.
            VCSAutor = "  by:\\t\\t\\t$Author$";
            VCSDescription = "  Description:\\tGlobal parameter definitions";
            VCSGroup = "  Group:\\t\\tAll";
            VCSLastChange = "  Last Change:\\t\\t$Date$";
            VCSProject = "  Project:\\t\\t---";
            VCSResources = "  µC-Resources:\\t---";
            VCSVersion = "  Version:\\t\\t$Revision$";
            VCSHistory = "/* History: $Log$ */";
            CompilerHeader = string.Empty;

            // Start, define and end form one include guard around PARAMS_H, so a new macro name
            // must go into all three.
            HeaderWatcherDefine = @"#define PARAMS_H";
            DefineEEPROM = string.Empty;
            DefineFastRam = string.Empty;
            HeaderWatcherEnd = "#endif // PARAMS_H";
            DefineRecoveryRam = string.Empty;
            HeaderWatcherStart = "#if !defined(PARAMS_H)";
            HeaderIncudes = string.Empty;

            // Addresses are kept as text and never parsed or range-checked here.
            EEPROMStartAddress = string.Empty;
            EEPROMEndAddress = string.Empty;
        }

        /// <summary>
        /// Changing an attribute string stops saved files from loading that value, which then keeps
        /// its Clear default.
        /// </summary>
        [XmlAttribute("CFilename")]
        public string CFilename { get; set; }

        [XmlAttribute("VCSAutor")]
        public string VCSAutor { get; set; }

        [XmlAttribute("VCSGroup")]
        public string VCSGroup { get; set; }

        [XmlAttribute("VCSLastChange")]
        public string VCSLastChange { get; set; }

        [XmlAttribute("VCSResources")]
        public string VCSResources { get; set; }

        [XmlAttribute("VCSProject")]
        public string VCSProject { get; set; }

        [XmlAttribute("VCSDescription")]
        public string VCSDescription { get; set; }

        [XmlAttribute("VCSVersion")]
        public string VCSVersion { get; set; }

        [XmlAttribute("VCSHistory")]
        public string VCSHistory { get; set; }

        [XmlAttribute("CompilerHeader")]
        public string CompilerHeader { get; set; }

        [XmlAttribute("HeaderWatcherEnd")]
        public string HeaderWatcherEnd { get; set; }

        [XmlAttribute("HeaderWatcherStart")]
        public string HeaderWatcherStart { get; set; }

        [XmlAttribute("HeaderIncudes")]
        public string HeaderIncudes { get; set; }

        [XmlAttribute("HeaderWatcherDefine")]
        public string HeaderWatcherDefine { get; set; }

        [XmlAttribute("DefineRecoveryRam")]
        public string DefineRecoveryRam { get; set; }

        [XmlAttribute("DefineEEPROM")]
        public string DefineEEPROM { get; set; }

        [XmlAttribute("DefineFastRam")]
        public string DefineFastRam { get; set; }

        [XmlAttribute("EVARINDEX")]
        public string EVARINDEX { get; set; }

        [XmlAttribute("EINVINDEX")]
        public string EINVINDEX { get; set; }

        [XmlAttribute("EEPROMStartAddress")]
        public string EEPROMStartAddress { get; set; }

        [XmlAttribute("EEPROMEndAddress")]
        public string EEPROMEndAddress { get; set; }
    }
}
