/*
 * Turns the raw parameters of one answer into the entries to show for one requested ParaName.
 * First, every minute, hour and second value has its ShortNameValue padded to two digits. A switch
 * on the name then takes one of a few routes: pick one entry of arg by position and relabel it,
 * join several entries into one text with a unit and an array of low bytes, map a status code to
 * translated yes, no or open text, or compare lamp-monitoring values with the stored parameter and
 * report a change through OnDeviceStateChanged. The two lamp cases share the timeStart field and
 * read dataProvider. Picked entries are the caller's own objects, so they keep their new ID after
 * the call returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PelteNix.Tools;
using AS.Interfaces;
using PelteNix;
using Business.DiagDataEngine;
using Business.Entities;
using Business.Jobs;
using Business.MultiLanguage;

namespace Protocol.WBUS
{
    public partial class IdentifierJob : AbstractJob
    {
        /// <summary>
        /// arg must hold every index that the chosen case reads. The list indexer and GetRange
        /// throw on short lists, and only InvalidCastException is caught below, so an answer with
        /// too few entries ends the call with an exception instead of an empty result. sendInterval
        /// and type matter only to the two lamp-monitoring cases; type defaults to ManuellEingabe
        /// when left out.
        /// </summary>
        protected List<LogEntryParameter> InterpreteParameter(ServiceSendIntervall sendInterval, List<LogEntryParameter> arg, ParaName paraName, IdentifierType type = IdentifierType.ManuellEingabe)
        {
            // Each case adds at most one entry, so the result holds either one entry or none. It
            // is empty for names whose case has no body and after a caught cast failure.
            var result = new List<LogEntryParameter>();

            // make adaptions here generell for all parameters befor switch statement
            // if we use std-Units 
            arg.FindAll(p =>
                p.UnitOfMeasurementShortName == Translate.GetRes(() => Properties.Resource_ODX_Database.UNIT_Minute)
                || p.UnitOfMeasurementShortName == Translate.GetRes(() => Properties.Resource_ODX_Database.UNIT_Stunde)
                || p.UnitOfMeasurementShortName == Translate.GetRes(() => Properties.Resource_ODX_Database.UNIT_Sekunde)).ForEach(
                    p =>
                    {
                        // use format valids as 00:07:16
                        int val;
                        // A Value that does not parse as a whole number leaves ShortNameValue as
                        // it is. Only Value is read and only ShortNameValue is written, so later
                        // cases that read Value still see the raw text.
                        if (Int32.TryParse(p.Value, out val))
                        {
                            // The "00" format pads to at least two digits and never cuts: 7 gives
                            // "07", 16 stays "16" and 123 stays "123". This runs for every entry
                            // of arg with one of the three time units, before any case and
                            // whichever case is taken.
                            p.ShortNameValue = val.ToString("00");
                        }
                    });
            // lep and timedate are declared once for the whole switch because several case
            // sections reuse them. They are locals, so neither keeps a value from one call to the
            // next.
            LogEntryParameter lep;
            CronusDateTime timedate;
            // do job for every ParaName
            switch (paraName)
            {
                // From here to the vehicle-number cases, each name takes the single entry at a
                // fixed index of arg, sets its ID to paraName and adds that same object, not a
                // copy. Indexes count from 0, so A23_BETRIEBSSTUNDEN_SCHALTER_6 at index 7 needs
                // at least eight entries in arg.
                case ParaName.A23_STAENDERVERLUST_AKTUELLER_ZUENDSCHALTER:
                    arg[1].ID = paraName;
                    result.Add(arg[1]);
                    break;

                case ParaName.A23_STROMFEHLER_AKTUELLER_ZUENDSCHALTER:
                    arg[2].ID = paraName;
                    result.Add(arg[2]);
                    break;

                case ParaName.A23_BETRIEBSSTUNDEN_SEIT_REGENERATION:
                    arg[1].ID = paraName;
                    result.Add(arg[1]);
                    break;

                case ParaName.A23_BETRIEBSSTUNDEN_SCHALTER_1:
                    arg[2].ID = paraName;
                    result.Add(arg[2]);
                    break;

                case ParaName.A23_BETRIEBSSTUNDEN_SCHALTER_2:
                    arg[3].ID = paraName;
                    result.Add(arg[3]);
                    break;

                case ParaName.A23_BETRIEBSSTUNDEN_SCHALTER_3:
                    arg[4].ID = paraName;
                    result.Add(arg[4]);
                    break;

                case ParaName.A23_BETRIEBSSTUNDEN_SCHALTER_4:
                    arg[5].ID = paraName;
                    result.Add(arg[5]);
                    break;

                case ParaName.A23_BETRIEBSSTUNDEN_SCHALTER_5:
                    arg[6].ID = paraName;
                    result.Add(arg[6]);
                    break;

                case ParaName.A23_BETRIEBSSTUNDEN_SCHALTER_6:
                    arg[7].ID = paraName;
                    result.Add(arg[7]);
                    break;

                case ParaName.A23_DATUM_LETZTE_REGENERATION:
                    arg[1].ID = paraName;
                    result.Add(arg[1]);
                    break;

                case ParaName.A23_KILOMETERSTAND_ZUM_ZEITPUNKT_LETZTE_REGENERATION:
                    arg[2].ID = paraName;
                    result.Add(arg[2]);
                    break;

                case ParaName.A23_ANZAHL_FEHLREGENERATIONEN:
                    arg[3].ID = paraName;
                    result.Add(arg[3]);
                    break;

                case ParaName.A23_PRODUKTIONSDATUM:
                    arg[4].ID = paraName;
                    result.Add(arg[4]);
                    break;

                case ParaName.A23_BETRIEBSSTUNDEN_KOMPRESSOR_RESTART_SPERRE:
                    arg[5].ID = paraName;
                    result.Add(arg[5]);
                    break;

                case ParaName.A23_REGENERATION_STATUS_LUEFTERSTEUERUNG:
                    arg[6].ID = paraName;
                    result.Add(arg[6]);
                    break;

                case ParaName.A23_KM_STAND_ZWISCHEN_DEN_LETZTEN_ZWEI_REGENERATIONEN:
                    arg[7].ID = paraName;
                    result.Add(arg[7]);
                    break;

                case ParaName.A23_REGENERATION_ZUSATZWERT:
                    arg[8].ID = paraName;
                    result.Add(arg[8]);
                    break;

                case ParaName.A23_VERSION_SOFTWAREMODUL_STEUERGERAET_FUER_EL_KOMPRESSOR:
                    arg[1].ID = paraName;
                    result.Add(arg[1]);
                    break;

                case ParaName.A23_VERSION_HARDWAREMODUL_STEUERGERAET_FUER_EL_KOMPRESSOR:
                    arg[2].ID = paraName;
                    result.Add(arg[2]);
                    break;

                case ParaName.A23_BESTELLTE_SOFTWAREVERSION_KOMFORTMODUL:
                    arg[3].ID = paraName;
                    result.Add(arg[3]);
                    break;

                case ParaName.A23_BESTELLTE_HARDWAREVERSION_KOMFORTMODUL:
                    arg[4].ID = paraName;
                    result.Add(arg[4]);
                    break;

                case ParaName.A23_FGNR_DER_LASTEN_UND_KOMFORTSCHALTUNG_COMPROB_IN_8_STELLIGEN_HEXDAWAHLEN:
                    arg[5].ID = paraName;
                    result.Add(arg[5]);
                    break;

                case ParaName.A23_FABRIKNUMMER_DER_LSUK_STELLER__N_UMRICHTER:
                    arg[6].ID = paraName;
                    result.Add(arg[6]);
                    break;

                case ParaName.A23_FABRIKNUMMER_DER_LSUK_STELLER__N_NGS:
                    arg[7].ID = paraName;
                    result.Add(arg[7]);
                    break;

                case ParaName.A23_BESTELLTE_SOFTWAREVERSION_FRONTSCHEINWERFER_DREHWINKELSTEUERUNG:
                    arg[8].ID = paraName;
                    result.Add(arg[8]);
                    break;

                // Index 9 is the highest in this run, so this name needs at least ten entries.
                case ParaName.A23_BESTELLTE_HARDWAREVERSION_FRONTSCHEINWERFER_DREHWINKELSTEUERUNG:
                    arg[9].ID = paraName;
                    result.Add(arg[9]);
                    break;

                // These six names join all entries of arg into one text with spaces between them
                // and trim it. The result is a new entry with no unit, and arg itself is left as
                // it was.
                case ParaName.A23_FAHRZEUGIDENTIFIZIERUNGSNUMMER:
                case ParaName.IDT_FAHRGESTELLNUMMER:
                case ParaName.A23_FIN_GETRIEBEKOMPONENTENSATZ:
                case ParaName.IDT_BAUMUSTERNR:
                case ParaName.A23_BAUEINHEIT_KOMFORTMODUL:
                case ParaName.IDT_MOTORKODE:
                    // CodedValue is the ASCII encoding of the first entry's CodedValue read as a
                    // string. If that value is not a string, as gives null and
                    // Encoding.ASCII.GetBytes throws ArgumentNullException. Characters outside
                    // ASCII come out as '?', and an empty arg makes First() throw
                    // InvalidOperationException.
                    result.Add(new LogEntryParameter(paraName, GetStringWithDeliminator(arg, " ", false).Trim()) { ParameterType = ParameterType.normal, UnitOfMeasurementShortName = string.Empty, CodedValue = System.Text.Encoding.ASCII.GetBytes(arg.First().CodedValue as string) });
                    break;

                case ParaName.A23_BIT_STELLUNG_SERVICESCHALTER:
                case ParaName.A23_BIT_STELLUNG_LAMPENTEST:
                    // The ID is set on arg[0] itself before it is copied into lep1, so the
                    // caller's entry is relabelled even though a new entry is returned.
                    arg[0].ID = paraName;
                    var lep1 = new LogEntryParameter(arg[0].ID, arg[0].ShortName, arg[0].ShortNameValue);
                    lep1.ParameterType = ParameterType.normal;
                    lep1.UnitOfMeasurementShortName = string.Empty;

                    // Convert.ToInt32 turns a null CodedValue into 0, so an arg[2] without a code
                    // takes the case 0 route. Codes other than 0 to 3 leave lep1 with the text
                    // copied from arg[0] and whatever CodedValue its constructor set.
                    switch (Convert.ToInt32(arg[2].CodedValue))
                    {
                        // Case 0 takes arg[0]'s own code and reads it as a truth value. If arg[0]
                        // is coded 0, the text is NO; if it is coded 5, the code stays 5 and the
                        // text is YES.
                        case 0:
                            lep1.CodedValue = arg[0].CodedValue;
                            if (Convert.ToInt32(arg[0].CodedValue) == 0)
                            {
                                lep1.ShortNameValue = Translate.TranslateRes(() => Business.MultiLanguage.Properties.Resource_CommonTranslation.IDS_NO);
                            }
                            else
                            {
                                lep1.ShortNameValue = Translate.TranslateRes(() => Business.MultiLanguage.Properties.Resource_CommonTranslation.IDS_YES);
                                
                            }
                            break;
                        // Cases 1 to 3 ignore arg[0]'s code. 1 gives code 1 and YES, 2 gives code
                        // 2 and OPEN, and 3 gives code 0 and NO, so a 3 ends up coded like a plain
                        // NO.
                        case 1:
                            lep1.CodedValue = 1;
                            lep1.ShortNameValue = Translate.TranslateRes(() => Business.MultiLanguage.Properties.Resource_CommonTranslation.IDS_YES);
                          
                            break;
                        case 2:
                            lep1.CodedValue = 2;
                            lep1.ShortNameValue = Translate.TranslateRes(() => Business.MultiLanguage.Properties.Resource_CommonTranslation.IDS_OPEN);
                           
                            break;
                        case 3:
                            lep1.CodedValue = 0;
                            lep1.ShortNameValue = Translate.TranslateRes(() => Business.MultiLanguage.Properties.Resource_CommonTranslation.IDS_NO);                    
                            break;
                        default:
                            break;
                    }

                    result.Add(lep1);
                    break;

                // These lamp-test statuses and body modules read index 1. The ID is set before any
                // check, so the added entry carries paraName whatever CheckValidState returns.
                // Only 97942 and 98005 consult it, against A23_VALID_KVM and A23_VALID_FKVM
                // respectively.
                case ParaName.A23_LAMPENPRUEFUNG_STATUS_M028:
                case ParaName.A23_LAMPENPRUEFUNG_STATUS_M094:
                case ParaName.A23_LAMPENPRUEFUNG_STATUS_M173:
                case ParaName.A23_LAMPENPRUEFUNG_STATUS_M101:
                case ParaName.A23_LAMPENPRUEFUNG_STATUS_ZUSATZ_1:
                case ParaName.A23_LAMPENPRUEFUNG_STATUS_ZUSATZ_2:
                case ParaName.A23_STATUS_FAHRTRICHTUNGSANZEIGER:
                case ParaName.A23_1_LENKWINKELMODUL_95276:
                case ParaName.A23_1_LENKWINKELMODUL_95277:
                case ParaName.A23_2_LENKWINKELMOD_UL_88139:
                case ParaName.A23_2_LENKWINKELMODUL_95278:
                case ParaName.A23_KAROSSERIEVORVERARBEITUNGSMODUL_97942:
                case ParaName.A23_KAROSSERIEVORVERARBEITUNGSMODUL_98005:
                case ParaName.A23_KAROSSERIEVORVERARBEITUNGSMODUL_ZUSATZ_1:
                case ParaName.A23_KAROSSERIEVORVERARBEITUNGSMODUL_ZUSATZ_2:
                case ParaName.A23_KAROSSERIEVORVERARBEITUNGSMODUL_ZUSATZ_3:
                    arg[1].ID = paraName;
                    if (paraName == ParaName.A23_KAROSSERIEVORVERARBEITUNGSMODUL_97942)
                    {
                        if (CheckValidState(arg[1], ParaName.A23_VALID_KVM))
                        {
                            arg[1].ID = paraName;
                        }
                    }
                    else if (paraName == ParaName.A23_KAROSSERIEVORVERARBEITUNGSMODUL_98005)
                    {
                        if (CheckValidState(arg[1], ParaName.A23_VALID_FKVM))
                        {
                            arg[1].ID = paraName;
                        }
                    }
                    result.Add(arg[1]);
                    break;

                // The same pick-and-relabel step at index 2. Of these four names only 97976 calls
                // CheckValidState, with the 97973 name, and its return value does not change what
                // is added.
                case ParaName.A23_LAMPENPRUEFUNG_STATUS_M017:
                case ParaName.A23_KAROSSERIEVORVERARBEITUNGSMODUL_97976:
                case ParaName.A23_KAROSSERIEVORVERARBEITUNGSMODUL_98933:
                case ParaName.A23_KAROSSERIEVORVERARBEITUNGSMODUL_ZUSATZ_4:
                    arg[2].ID = paraName;
                    // The entry is added before CheckValidState runs. Because result holds the
                    // same object as arg[2], any change the check makes to that object still
                    // reaches the caller.
                    result.Add(arg[2]);
                    switch (paraName)
                    {
                        case ParaName.A23_KAROSSERIEVORVERARBEITUNGSMODUL_97976:
                            CheckValidState(arg[2], ParaName.A23_KAROSSERIEVORVERARBEITUNGSMODUL_97973);
                            break;
                    }
                    break;

                // Index 3; only M175 is checked, against A23_LAMPENSTELLER_1_KL58g_95288.
                case ParaName.A23_LAMPENPRUEFUNG_STATUS_M175:
                case ParaName.A23_KAROSSERIEVORVERARBEITUNGSMODUL_97978:
                case ParaName.A23_KAROSSERIEVORVERARBEITUNGSMODUL_98934:
                    arg[3].ID = paraName;
                    result.Add(arg[3]);
                    switch (paraName)
                    {
                        case ParaName.A23_LAMPENPRUEFUNG_STATUS_M175:
                            CheckValidState(arg[3], ParaName.A23_LAMPENSTELLER_1_KL58g_95288);
                            break;
                    }
                    break;

                // Index 4; only M174 is checked, against A23_LAMPENSTELLER_1_K58X_95277.
                case ParaName.A23_LAMPENPRUEFUNG_STATUS_M174:
                case ParaName.A23_KAROSSERIEVORVERARBEITUNGSMODUL_98935:
                case ParaName.A23_KAROSSERIEVORVERARBEITUNGSMODUL_ZUSATZ_5:
                    arg[4].ID = paraName;
                    result.Add(arg[4]);
                    switch (paraName)
                    {
                        case ParaName.A23_LAMPENPRUEFUNG_STATUS_M174:
                            CheckValidState(arg[4], ParaName.A23_LAMPENSTELLER_1_K58X_95277);
                            break;
                    }
                    break;

                // Index 5; only M185 is checked, against A23_LAMPENSTELLER_2_KL58g_98002.
                case ParaName.A23_LAMPENPRUEFUNG_STATUS_M185:
                case ParaName.A23_KAROSSERIEVORVERARBEITUNGSMODUL_97294:
                    arg[5].ID = paraName;
                    result.Add(arg[5]);
                    switch (paraName)
                    {
                        case ParaName.A23_LAMPENPRUEFUNG_STATUS_M185:
                            CheckValidState(arg[5], ParaName.A23_LAMPENSTELLER_2_KL58g_98002);
                            break;
                    }
                    break;

                // 97979 here and 98990 just below each pair their index, 6 and 7, with a validity
                // name of their own.
                case ParaName.A23_KAROSSERIEVORVERARBEITUNGSMODUL_97979:
                    arg[6].ID = paraName;
                    result.Add(arg[6]);
                    CheckValidState(arg[6], ParaName.A23_VALID_KVM_97979);
                    break;

                case ParaName.A23_KAROSSERIEVORVERARBEITUNGSMODUL_98990:
                    arg[7].ID = paraName;
                    result.Add(arg[7]);
                    CheckValidState(arg[7], ParaName.A23_VALID_KVM_98990);
                    break;

                // These twelve counters and durations are shown as one text: all entries of arg
                // are joined with ':' and trimmed. The unit combines the translated hour and
                // minute names.
                case ParaName.A23_LENKUNG_GESAMTUMDREHUNGEN_NACH_RECHTS:
                case ParaName.A23_LENKUNG_GESAMTUMDREHUNGEN_NACH_LINKS:
                case ParaName.A23_LENKUNG_NANETUMDREHUNGEN_RECHTS:
                case ParaName.A23_LENKUNG_NANETUMDREHUNGEN_LINKS:
                case ParaName.A23_ZAEHLERSTAND_SCHLOSSZYKLEN:
                case ParaName.A23_ZAEHLERSTAND_SICHERUNGSZYKLEN:
                case ParaName.A23_KILOMETERSTAND_BEI_GERINGEM_KRAFTSTOFFVORRAT:
                case ParaName.A23_BETRIEBSDAUER_HECKSCHEIBENWISCHWATER:
                case ParaName.A23_KILOMETERSTAND_HECKSCHEIBENWISCHWASSER_WIRD_LEER:
                case ParaName.A23_KILOMETERSTAND_FEHLEINSTIEG:
                case ParaName.A23_BETRIEBSDAUER_ZUSATZ_1:
                case ParaName.A23_BETRIEBSDAUER_ZUSATZ_2:
                    try
                    {
                        // make as Timvalue
                        lep = new LogEntryParameter(paraName, GetStringWithDeliminator(arg, ":", false).Trim());
                        lep.ParameterType = ParameterType.normal;
                        lep.UnitOfMeasurementShortName = String.Format("{0}:{1}", Translate.TranslateRes(() => Properties.Resource_ODX_Database.UNIT_Stunde), Translate.TranslateRes(() => Properties.Resource_ODX_Database.UNIT_Minute));
                        // Each CodedValue must hold a boxed uint. Unboxing a boxed int or byte to
                        // UInt32 throws InvalidCastException, and a null value throws
                        // NullReferenceException, which is not caught. Only the low byte is kept,
                        // so a code of 0x0107 becomes 0x07. ToArray runs the lazy Select inside
                        // the try, so a cast failure is caught here.
                        lep.CodedValue = arg.Select (a => (byte)((UInt32)a.CodedValue & 0xff)).ToArray();
                        result.Add(lep);
                    }
                    catch (InvalidCastException ex)
                    {
                        // A cast failure only logs its message. Nothing is added for this name,
                        // and the caller gets an empty list.
                        GlobalDataProvider.Instance.WriteLogMessage(ex.Message);
                    }
                    break;

                // Maintenance dates are built the same way, but with '/' between the entries and
                // day/month/year as the unit. The text is not trimmed here, unlike in the ':'
                // cases.
                case ParaName.A23_WARTUNGSTERMIN_ERREICHT_BEI_FAHRZEUGEN_OHNE_KILOMETERZAEHLER:
                case ParaName.A23_WARTUNGSTERMIN_ERREICHT_BEI_FAHRZEUGEN_MIT_KILOMETERZAEHLER:
                    try
                    {
                        // make as Timvalue
                        lep = new LogEntryParameter(paraName, GetStringWithDeliminator(arg, "/", false));
                        lep.ParameterType = ParameterType.normal;
                        lep.UnitOfMeasurementShortName = String.Format("{0}/{1}/{2}", Translate.TranslateRes(() => Properties.Resource_ODX_Database.UNIT_Tag),Translate.TranslateRes(() => Properties.Resource_ODX_Database.UNIT_Monat), Translate.TranslateRes(() => Properties.Resource_ODX_Database.UNIT_Jahr));
                        lep.CodedValue = arg.Select (a => (byte)((UInt32)a.CodedValue & 0xff)).ToArray();
                        result.Add(lep);
                    }
                    catch (InvalidCastException ex)
                    {
                        GlobalDataProvider.Instance.WriteLogMessage(ex.Message);
                    }
                    break;

                // Both ShortNameValues are joined as text before parsing: "05" and "23" give
                // "0523", which Convert.ToInt32 reads as 523. Text that is not digits throws
                // FormatException, which is not caught. ConvertBigIntToBcd is called with 1 as its
                // second argument, and only the first element of its result becomes CodedValue.
                // The display text joins all of arg with '.'.
                case ParaName.A23_CODIERDATUM_SCHLUESSELNUMMER:
                    LogEntryParameter id130 = new LogEntryParameter(paraName, GetStringWithDeliminator(arg, ".", false)) { ParameterType = ParameterType.normal, CodedValue = ConvertBigIntToBcd(Convert.ToInt32(arg[0].ShortNameValue + arg[1].ShortNameValue), 1)[0] };
                    result.Add(id130);
                    break;
                // Pairs of entries from one list: 0 and 1 here, then 2 and 3, 4 and 5, and 6 and 7
                // in the three cases that follow. Each pair is shown as 'a:b' with the hour:minute
                // unit. GetRange throws ArgumentException when arg has fewer than start + 2
                // entries, and that is not caught.
                case ParaName.A23_ANZAHL_FEHLREGENERATIONEN_AUF_VORDERACHSEN_SEIT_LETZTEM_WERKSTATTBESUCH:
                case ParaName.A23_ANZAHL_FEHLREGENERATIONEN_AUF_HINTERACHSEN_SEIT_LETZTEM_WERKSTATTBESUCH:
                    try
                    {
                        // make as Timvalue
                        lep = new LogEntryParameter(paraName, GetStringWithDeliminator(arg.GetRange(0, 2), ":", false).Trim());
                        lep.ParameterType = ParameterType.normal;
                        lep.UnitOfMeasurementShortName =  String.Format("{0}:{1}", Translate.TranslateRes(() => Properties.Resource_ODX_Database.UNIT_Stunde),Translate.TranslateRes(() => Properties.Resource_ODX_Database.UNIT_Minute));
                        // CodedValue comes from the same two entries as the text, so it always has
                        // exactly two bytes.
                        lep.CodedValue = arg.GetRange(0, 2).Select(a => (byte)((UInt32)a.CodedValue & 0xff)).ToArray();
                        result.Add(lep);
                    }
                    catch (InvalidCastException ex)
                    {
                        GlobalDataProvider.Instance.WriteLogMessage(ex.Message);
                    }
                    break;
                // Entries 2 and 3.
                case ParaName.A23_ANZAHL_FEHLREGENERATIONEN_AUF_VORDERACHSEN_SEIT_LETZTER_REGENERATION:
                case ParaName.A23_ANZAHL_FEHLREGENERATIONEN_AUF_HINTERACHSEEN_SEIT_LETZTER_REGENERATION:
                    try
                    {
                        // make as Timvalue
                        lep = new LogEntryParameter(paraName, GetStringWithDeliminator(arg.GetRange(2, 2), ":", false).Trim());
                        lep.ParameterType = ParameterType.normal;
                        lep.UnitOfMeasurementShortName =  String.Format("{0}:{1}", Translate.TranslateRes(() => Properties.Resource_ODX_Database.UNIT_Stunde),Translate.TranslateRes(() => Properties.Resource_ODX_Database.UNIT_Minute));
                        lep.CodedValue = arg.GetRange(2, 2).Select(a => (byte)((UInt32)a.CodedValue & 0xff)).ToArray();
                        result.Add(lep);
                    }
                    catch (InvalidCastException ex)
                    {
                        GlobalDataProvider.Instance.WriteLogMessage(ex.Message);
                    }
                    break;
                // Entries 4 and 5. If arg has fewer than six entries, GetRange throws before any
                // entry is built.
                case ParaName.A23_ANZAHL_FEHLREGENERATIONEN_AUF_VORDERACHSEN_IN_AKTUELLER_REGENERATION:
                case ParaName.A23_ANZAHL_FEHLREGENERATIONEN_AUF_HINTERACHSEEN_IN_AKTUELLER_REGENERATION:
                    try
                    {
                        // make as Timvalue
                        lep = new LogEntryParameter(paraName, GetStringWithDeliminator(arg.GetRange(4, 2), ":", false).Trim());
                        lep.ParameterType = ParameterType.normal;
                        lep.UnitOfMeasurementShortName =  String.Format("{0}:{1}", Translate.TranslateRes(() => Properties.Resource_ODX_Database.UNIT_Stunde),Translate.TranslateRes(() => Properties.Resource_ODX_Database.UNIT_Minute));
                        lep.CodedValue = arg.GetRange(4, 2).Select(a => (byte)((UInt32)a.CodedValue & 0xff)).ToArray();
                        result.Add(lep);
                    }
                    catch (InvalidCastException ex)
                    {
                        GlobalDataProvider.Instance.WriteLogMessage(ex.Message);
                    }
                    break;
                // Entries 6 and 7, the last pair, so arg needs at least eight entries.
                case ParaName.A23_ANZAHL_REGENERATIONSZYKLEN_SEIT_LETZTEM_WERKSTATTBESUCH:
                case ParaName.A23_ANZAHL_REGENERATIONEN_SEIT_FAHRZEUGHERSTELLUNG:
                    try
                    {
                        // make as Timvalue
                        lep = new LogEntryParameter(paraName, GetStringWithDeliminator(arg.GetRange(6, 2), ":", false).Trim());
                        lep.ParameterType = ParameterType.normal;
                        lep.UnitOfMeasurementShortName =  String.Format("{0}:{1}",Translate.TranslateRes(() => Properties.Resource_ODX_Database.UNIT_Stunde), Translate.TranslateRes(() => Properties.Resource_ODX_Database.UNIT_Minute));
                        lep.CodedValue = arg.GetRange(6, 2).Select(a => (byte)((UInt32)a.CodedValue & 0xff)).ToArray();
                        result.Add(lep);
                    }
                    catch (InvalidCastException ex)
                    {
                        GlobalDataProvider.Instance.WriteLogMessage(ex.Message);
                    }
                    break;
                    // lamp monitoring low data
                    case ParaName.A23_LAMPENUEBERWACHUNG_LAMPENPRUEFUNG_AUSGEFUEHRT_UND_FEHLERHAFT:
                        // Lamp-monitoring low data: arg[0] is relabelled and added first, and only
                        // then compared with the stored parameter of the same name.
                        arg[0].ID = paraName;
                        result.Add(arg[0]);
                        // HighData if modul avaliable
                        if (type != IdentifierType.ECUSelection)
                        {
                            // Skipped for ECUSelection. The stored parameter is looked up by name,
                            // and if none is found nothing more happens.
                            var p = dataProvider.Instance.GetParameter(ParaName.A23_LAMPENUEBERWACHUNG_LAMPENPRUEFUNG_AUSGEFUEHRT_UND_FEHLERHAFT);
                            if (p != null)
                            {                              
                                var d = p.GetDisplayMode(EDisplayMode.DisplayText) as DisplayText;
                                // A stored parameter without a DisplayText mode gets one with
                                // Exists set before the comparison.
                                if (d == null)
                                {
                                    p.SetDisplayMode(EDisplayMode.DisplayText, new DisplayText { Exists = true });    
                                }

                                // A change is reported only on reads other than inSingleRequest
                                // and only when the stored parameter's Value is not empty. Single
                                // requests never raise OnDeviceStateChanged here.
                                if (sendInterval != ServiceSendIntervall.inSingleRequest && !String.IsNullOrEmpty(p.Value))
                                {
                                    if (p.Value != arg[0].Value)
                                    {
                                        // Reports the old value, the new value and the whole
                                        // seconds since the last change; with no timeStart yet,
                                        // the time is 0. The cast truncates, so 90.7 s gives 90.
                                        // timeStart is shared with the high-data case below, so
                                        // either case restarts the same clock.
                                        OnDeviceStateChanged(p.Value, arg[0].Value,(Int32)(timeStart.HasValue ? DateTime.Now - timeStart.Value : new TimeSpan(0)).TotalSeconds);
                                        timeStart = DateTime.Now;
                                    }
                                }
                            }
                        }
                        break;

                    // lamp monitoring high data
                    case ParaName.A23_LAMPENUEBERWACHUNG_LAMPENSTATUS_AM_ANFANG_AUSGEFUEHRT_UND_FEHLERHAFT:
                        // Lamp-monitoring high data: a new entry holds all of arg joined by spaces
                        // and takes arg[1]'s coded value, so arg needs at least two entries.
                        result.Add(new LogEntryParameter(paraName, GetStringWithDeliminator(arg, " ", false).Trim()) { ParameterType = ParameterType.normal, CodedValue = arg[1].CodedValue });
                        // LowData if Modul avaliable
                        if (type != IdentifierType.ECUSelection)
                        {
                            // result was empty before the line above, so result[0] is the new
                            // entry. The comparison therefore uses its joined text, not a single
                            // raw entry.
                            var leading = result[0];
                            var p = dataProvider.Instance.GetParameter(ParaName.A23_LAMPENUEBERWACHUNG_LAMPENSTATUS_AM_ANFANG_AUSGEFUEHRT_UND_FEHLERHAFT);
                            if (p != null)
                            {
                                var d = p.GetDisplayMode(EDisplayMode.DisplayText) as DisplayText;
                                if (d == null)
                                {
                                    p.SetDisplayMode(EDisplayMode.DisplayText, new DisplayText { Exists = true });    
                                }

                                if (sendInterval != ServiceSendIntervall.inSingleRequest && !String.IsNullOrEmpty(p.Value))
                                {
                                    if (p.Value != leading.Value)
                                    {
                                        OnDeviceStateChanged(p.Value, leading.Value, (Int32)(timeStart.HasValue ? DateTime.Now - timeStart.Value : new TimeSpan(0)).TotalSeconds);
                                        timeStart = DateTime.Now;
                                    }
                                }
                            }
                        }
                        break;

                    // Joined with '/' and shown with week/year as the unit. The coded bytes follow
                    // the same boxed-uint rule as the ':' cases.
                    case ParaName.A23_BESTELLTE_ANZAHL_RIEGEL_HORIZONTAL:
                        try
                        {
                            result.Add(new LogEntryParameter(paraName, GetStringWithDeliminator(arg, "/", false)) { ParameterType = ParameterType.normal, UnitOfMeasurementShortName = String.Format("{0}/{1}",Translate.TranslateRes(() => Properties.Resource_ODX_Database.UNIT_Woche),Translate.TranslateRes(() => Properties.Resource_ODX_Database.UNIT_Jahr)), CodedValue = arg.Select(a => (byte)((UInt32)a.CodedValue & 0xff)).ToArray() });
                        }
                        catch (InvalidCastException ex)
                        {
                            GlobalDataProvider.Instance.WriteLogMessage(ex.Message);
                        }
                        break;
                    case ParaName.A23_FESTGESTELLTE_FEHLRICHTUNG_BZW_1_RIEGEL_IST_FALSCH_EINGEBAUT:
                        // CodedValue is read with as, so anything other than a byte array reaches
                        // ByteArrayToHexString as null. The hex text, with no separator, replaces
                        // arg[0]'s ShortNameValue, including any padding from the pre-pass.
                        byte[] val1 = arg[0].CodedValue as byte[];
                        arg[0].ID = paraName;
                        arg[0].ShortNameValue = PelteNix.Tools.Coder.ByteArrayToHexString(val1, string.Empty);
                        result.Add(arg[0]);
                        break;
                    // Same build as the horizontal count, but the unit is day/week/year.
                    case ParaName.A23_BESTELLTE_ANZAHL_RIEGEL_VERTIKAL:
                        try
                        {
                            result.Add(new LogEntryParameter(paraName, GetStringWithDeliminator(arg, "/", false)) { ParameterType = ParameterType.normal, UnitOfMeasurementShortName = String.Format("{0}/{1}/{2}", Translate.TranslateRes(() => Properties.Resource_ODX_Database.UNIT_Tag), Translate.TranslateRes(() => Properties.Resource_ODX_Database.UNIT_Woche), Translate.TranslateRes(() => Properties.Resource_ODX_Database.UNIT_Jahr)), CodedValue = arg.Select(a => (byte)((UInt32)a.CodedValue & 0xff)).ToArray() });
                        }
                        catch (InvalidCastException ex)
                        {
                            GlobalDataProvider.Instance.WriteLogMessage(ex.Message);
                        }
                        break;
                    // These dates are joined with '.' and get no unit; the coded bytes follow the
                    // same rule as above.
                    case ParaName.A23_MONTAGEDATUM_JAHRESWUERFEL:
                    case ParaName.A23_MONTAGEDATUM_MONATSWUERFEL:
                    case ParaName.A23_MONTAGEDATUM_BATTERIE:
                    case ParaName.A23_PRODUKTIONSDATUM_JAHRESWUERFEL:
                    case ParaName.A23_PRODUKTIONSDATUM_MONATSWUERFEL:
                    case ParaName.A23_PRODUKTIONSDATUM_BATTERIE:
                        try
                        {
                            result.Add(new LogEntryParameter( paraName, GetStringWithDeliminator(arg, ".", false)) { ParameterType = ParameterType.normal, CodedValue = arg.Select(a => (byte)((UInt32)a.CodedValue & 0xff)).ToArray() });
                        }
                        catch (InvalidCastException ex)
                        {
                            GlobalDataProvider.Instance.WriteLogMessage(ex.Message);
                        }
                        break;
                    // G_3 uses entries 0 and 1 for both the text and the bytes.
                    case ParaName.MRE_DATENSATZ_G_3:
                        try
                        {
                            // make as Timvalue
                            lep = new LogEntryParameter(paraName, GetStringWithDeliminator(arg.GetRange(0, 2), ":", false).Trim());
                            lep.ParameterType = ParameterType.normal;
                            lep.UnitOfMeasurementShortName = String.Format("{0}:{1}", Translate.TranslateRes(() => Properties.Resource_ODX_Database.UNIT_Stunde), Translate.TranslateRes(() => Properties.Resource_ODX_Database.UNIT_Minute));
                            lep.CodedValue = arg.GetRange(0, 2).Select(a => (byte)((UInt32)a.CodedValue & 0xff)).ToArray();
                            result.Add(lep);
                        }
                        catch (InvalidCastException ex)
                        {
                            GlobalDataProvider.Instance.WriteLogMessage(ex.Message);
                        }
                        break;
                    // G_5 shows entries 2 and 3, but its CodedValue takes the low byte of every
                    // entry of arg, so its length follows the size of arg.
                    case ParaName.MRE_DATENSATZ_G_5:
                        try
                        {
                            // make as Timvalue
                            lep = new LogEntryParameter(paraName, GetStringWithDeliminator(arg.GetRange(2, 2), ":", false).Trim());
                            lep.ParameterType = ParameterType.normal;
                            lep.UnitOfMeasurementShortName = String.Format("{0}:{1}", Translate.TranslateRes(() => Properties.Resource_ODX_Database.UNIT_Stunde), Translate.TranslateRes(() => Properties.Resource_ODX_Database.UNIT_Minute));
                            lep.CodedValue = arg.Select(a => (byte)((UInt32)a.CodedValue & 0xff)).ToArray();
                            result.Add(lep);
                        }
                        catch (InvalidCastException ex)
                        {
                            GlobalDataProvider.Instance.WriteLogMessage(ex.Message);
                        }
                        break;
                    // Plain picks from the MRE data sets, with a fixed index per name. These
                    // names, and MRE_DATENSATZ_A_1 and MRE_MAXIMALE_MOTORDREHZAHL just below, all
                    // take index 0.
                    case ParaName.MRE_DATENSATZ_B_1:
                    case ParaName.MRE_DATENSATZ_C_1:
                    case ParaName.MRE_DATENSATZ_D_1:
                    case ParaName.MRE_DATENSATZ_E_1:
                    case ParaName.MRE_DATENSATZ_F_1:
                    case ParaName.MRE_DATENSATZ_F_2:
                    case ParaName.MRE_DATENSATZ_I_1:
                    case ParaName.MRE_DATENSATZ_J_1:
                    case ParaName.MRE_DATENSATZ_K_1:
                        arg[0].ID = paraName;
                        result.Add(arg[0]);
                        break;
                    case ParaName.MRE_DATENSATZ_A_1:
                    case ParaName.MRE_MAXIMALE_MOTORDREHZAHL:
                        arg[0].ID = paraName;
                        result.Add(arg[0]);
                        break;
                    case ParaName.MRE_DATENSATZ_A_2:
                    case ParaName.MRE_DATENSATZ_B_2:
                    case ParaName.MRE_DATENSATZ_C_2:
                    case ParaName.MRE_DATENSATZ_D_2:
                    case ParaName.MRE_DATENSATZ_E_7:
                    case ParaName.MRE_DATENSATZ_F_3:
                    case ParaName.MRE_DATENSATZ_G_1:
                    // MRE_MAXIMALE_MOTORDREHZAHL_ZYLINDER_n always reads index n, from 1 here up
                    // to 16 further down.
                    case ParaName.MRE_MAXIMALE_MOTORDREHZAHL_ZYLINDER_1:
                    case ParaName.MRE_DATENSATZ_I_2:
                    case ParaName.MRE_DATENSATZ_J_2:
                    case ParaName.MRE_DATENSATZ_K_2:
                        arg[1].ID = paraName;
                        result.Add(arg[1]);
                        break;
                    case ParaName.MRE_DATENSATZ_B_3:
                    case ParaName.MRE_DATENSATZ_C_3:
                    case ParaName.MRE_DATENSATZ_D_3:
                    case ParaName.MRE_DATENSATZ_E_6:
                    case ParaName.MRE_MAXIMALE_MOTORDREHZAHL_ZYLINDER_2:
                    case ParaName.MRE_DATENSATZ_J_3:
                        arg[2].ID = paraName;
                        result.Add(arg[2]);
                        break;
                    case ParaName.MRE_DATENSATZ_B_4:
                    case ParaName.MRE_DATENSATZ_D_4:
                    case ParaName.MRE_DATENSATZ_E_18:
                    case ParaName.MRE_MAXIMALE_MOTORDREHZAHL_ZYLINDER_3:
                        arg[3].ID = paraName;
                        result.Add(arg[3]);
                        break;
                    case ParaName.MRE_DATENSATZ_C_4:
                    case ParaName.MRE_DATENSATZ_D_5:
                    case ParaName.MRE_DATENSATZ_E_3:
                    case ParaName.MRE_MAXIMALE_MOTORDREHZAHL_ZYLINDER_4:
                        arg[4].ID = paraName;
                        result.Add(arg[4]);
                        break;
                    case ParaName.MRE_DATENSATZ_C_5:
                    case ParaName.MRE_DATENSATZ_D_6:
                    case ParaName.MRE_DATENSATZ_E_8:
                    case ParaName.MRE_MAXIMALE_MOTORDREHZAHL_ZYLINDER_5:
                        arg[5].ID = paraName;
                        result.Add(arg[5]);
                        break;
                    case ParaName.MRE_DATENSATZ_D_7:
                    case ParaName.MRE_DATENSATZ_E_4:
                    case ParaName.MRE_MAXIMALE_MOTORDREHZAHL_ZYLINDER_6:
                        arg[6].ID = paraName;
                        result.Add(arg[6]);
                        break;
                    case ParaName.MRE_DATENSATZ_D_8:
                    case ParaName.MRE_DATENSATZ_E_2:
                    case ParaName.MRE_DATENSATZ_E_11:
                    case ParaName.MRE_MAXIMALE_MOTORDREHZAHL_ZYLINDER_7:
                        arg[7].ID = paraName;
                        result.Add(arg[7]);
                        break;
                    case ParaName.MRE_DATENSATZ_D_9:
                    case ParaName.MRE_DATENSATZ_E_9:
                    case ParaName.MRE_DATENSATZ_E_13:
                    case ParaName.MRE_MAXIMALE_MOTORDREHZAHL_ZYLINDER_8:
                        arg[8].ID = paraName;
                        result.Add(arg[8]);
                        break;
                    case ParaName.MRE_DATENSATZ_D_10:
                    case ParaName.MRE_DATENSATZ_E_5:
                    case ParaName.MRE_MAXIMALE_MOTORDREHZAHL_ZYLINDER_9:
                        arg[9].ID = paraName;
                        result.Add(arg[9]);
                        break;
                    case ParaName.MRE_DATENSATZ_D_11:
                    case ParaName.MRE_DATENSATZ_E_10:
                    case ParaName.MRE_MAXIMALE_MOTORDREHZAHL_ZYLINDER_10:
                        arg[10].ID = paraName;
                        result.Add(arg[10]);
                        break;
                    case ParaName.MRE_DATENSATZ_D_12:
                    case ParaName.MRE_MAXIMALE_MOTORDREHZAHL_ZYLINDER_11:
                        arg[11].ID = paraName;
                        result.Add(arg[11]);
                        break;
                    case ParaName.MRE_DATENSATZ_D_13:
                    case ParaName.MRE_MAXIMALE_MOTORDREHZAHL_ZYLINDER_12:
                        arg[12].ID = paraName;
                        result.Add(arg[12]);
                        break;
                    case ParaName.MRE_MAXIMALE_MOTORDREHZAHL_ZYLINDER_13:
                        arg[13].ID = paraName;
                        result.Add(arg[13]);
                        break;
                    case ParaName.MRE_MAXIMALE_MOTORDREHZAHL_ZYLINDER_14:
                        arg[14].ID = paraName;
                        result.Add(arg[14]);
                        break;
                    case ParaName.MRE_MAXIMALE_MOTORDREHZAHL_ZYLINDER_15:
                        arg[15].ID = paraName;
                        result.Add(arg[15]);
                        break;
                    case ParaName.MRE_MAXIMALE_MOTORDREHZAHL_ZYLINDER_16:
                        arg[16].ID = paraName;
                        result.Add(arg[16]);
                        break;
                    // The three running-distance counters sit at indexes 17, 18 and 19, so
                    // MRE_LAUFLEISTUNGSZAHLER_GESAMT needs at least 20 entries in arg.
                    case ParaName.MRE_LAUFLEISTUNGSZAHLER_FUER_REGENERATION:
                        arg[17].ID = paraName;
                        result.Add(arg[17]);
                        break;
                    case ParaName.MRE_LAUFLEISTUNGSZAHLER_SEIT_LETZTER_REINIGUNG:
                        arg[18].ID = paraName;
                        result.Add(arg[18]);
                        break;
                    case ParaName.MRE_LAUFLEISTUNGSZAHLER_GESAMT:
                        arg[19].ID = paraName;
                        result.Add(arg[19]);
                        break;
                    // E_15 uses entries 9 and 10 for both the text and the bytes.
                    case ParaName.MRE_DATENSATZ_E_15:
                        try
                        {
                            // make as Timvalue
                            lep = new LogEntryParameter(paraName, GetStringWithDeliminator(arg.GetRange(9, 2), ":", false).Trim());
                            lep.ParameterType = ParameterType.normal;
                            lep.UnitOfMeasurementShortName = String.Format("{0}:{1}", Translate.TranslateRes(() => Properties.Resource_ODX_Database.UNIT_Stunde), Translate.TranslateRes(() => Properties.Resource_ODX_Database.UNIT_Minute));
                            lep.CodedValue = arg.GetRange(9, 2).Select(a => (byte)((UInt32)a.CodedValue & 0xff)).ToArray();
                            result.Add(lep);
                        }
                        catch (InvalidCastException ex)
                        {
                            GlobalDataProvider.Instance.WriteLogMessage(ex.Message);
                        }
                        break;
                    // E_17 shows entries 11 and 12 but, like G_5, codes every entry of arg.
                    case ParaName.MRE_DATENSATZ_E_17:
                        try
                        {
                            // make as Timvalue
                            lep = new LogEntryParameter(paraName, GetStringWithDeliminator(arg.GetRange(11, 2), ":", false).Trim());
                            lep.ParameterType = ParameterType.normal;
                            lep.UnitOfMeasurementShortName = String.Format("{0}:{1}", Translate.TranslateRes(() => Properties.Resource_ODX_Database.UNIT_Stunde), Translate.TranslateRes(() => Properties.Resource_ODX_Database.UNIT_Minute));
                            lep.CodedValue = arg.Select(a => (byte)((UInt32)a.CodedValue & 0xff)).ToArray();
                            result.Add(lep);
                        }
                        catch (InvalidCastException ex)
                        {
                            GlobalDataProvider.Instance.WriteLogMessage(ex.Message);
                        }
                        break;
                    case ParaName.IDT_DATUM_UHRZEIT:
                        // Each entry's Value, not its padded ShortNameValue, is parsed with
                        // Convert.ToByte. A null string becomes 0, and text outside 0 to 255
                        // throws FormatException or OverflowException; neither is caught.
                        // CronusDateTime builds the shown text from those bytes, and CodedValue
                        // keeps only arg[0]'s.
                        timedate = new CronusDateTime(arg.Select(a => Convert.ToByte(a.Value)).ToArray());
                        result.Add(new LogEntryParameter(paraName, timedate.ToString()) { ParameterType = ParameterType.normal, UnitOfMeasurementShortName = string.Empty, CodedValue = arg[0].CodedValue });
                        break;
                    // These five names have no body, so they return an empty list.
                    case ParaName.MRE_DATENSATZ_E_12:
                    case ParaName.MRE_DATENSATZ_E_14:
                    case ParaName.MRE_DATENSATZ_E_16:
                    case ParaName.MRE_DATENSATZ_G_2:
                    case ParaName.MRE_DATENSATZ_G_4:
                        break;


                    // prio "else each"
                    default:
                        // Any other name takes arg[0], relabels it and adds it, so an empty arg
                        // throws here.
                        arg[0].ID = paraName;
                        result.Add(arg[0]);
                            if ( paraName == ParaName.A23_LAMPENZEIT_START
                                || paraName == ParaName.A23_KBUS_EINGANG_LAMPENPRUEFUNG_AUSLOESEN
                                || paraName == ParaName.A23_LAMPENZEIT_WERT_1
                                || paraName == ParaName.A23_LAMPENZEIT_WERT_2
                                || paraName == ParaName.A23_LAMPENZEIT_WERT_3
                                || paraName == ParaName.A23_LAMPENZEIT_WERT_4
                                || paraName == ParaName.A23_LAMPENZEIT_WERT_5
                                || paraName == ParaName.A23_LAMPENZEIT_WERT_6
                                || paraName == ParaName.A23_KAROSSERIEVORVERARBEITUNGSMODUL_97942)
                            {
                                // For the lamp-time names and the KBUS input, A23_VALID_FKVM is
                                // tried, with true as the third argument, only when the
                                // A23_VALID_KVM check returns false.
                                if (CheckValidState(arg[0], ParaName.A23_VALID_KVM) == false)
                                {
                                    CheckValidState(arg[0], ParaName.A23_VALID_FKVM, true);
                                } 
                            }
                            else if ( paraName == ParaName.A23_KAROSSERIEVORVERARBEITUNGSMODUL_98932)
                            {
                                // 98932 has its own validity name and no second check.
                                CheckValidState(arg[0], ParaName.A23_VALID_KVM_98932);
                            }
                        break;
                }
            // Returns the list, which may be empty. Entries taken from arg are the caller's own
            // objects and now carry the new ID.
            return result;
        }
    }
}
