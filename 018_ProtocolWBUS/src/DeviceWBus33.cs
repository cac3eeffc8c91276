/*
 * Adds a software ident number service to the W-BUS 3.1 device and reshapes version responses into
 * combined parameters. The constructor registers a handler keyed by the translated service name,
 * so a reply to the request queued by SendSoftwareIdentnumber is routed to
 * CheckSoftwareIdentnumber. CheckHardSoftwareVersion overrides the inherited handler: it looks up
 * the individual hardware and software date and major/minor fields by translated short name and
 * merges them into one display parameter per group. Each handler then replaces the log entry's
 * parameters with the merged ones, each stored through dataProvider.Instance.ChangeOrAddParameter.
 */
namespace Protocol.WBUS
{
  using System.Collections.Generic;

  using Protocol.WBUS.Properties;

  using Business.Entities;
  using Business.MultiLanguage;

  /// <summary>
  /// Class DeviceWBus33
  /// </summary>
  public class DeviceWBus33 : DeviceWBus31
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="DeviceWBus33" /> class.
    /// </summary>
    /// <param name="id">The identifier.</param>
    public DeviceWBus33(JobID id)
      : base(id)
    {
      // The key is the translated service name, so a reply is only matched to this handler if it
      // carries the same translated name.
      Actions.Add(Translate.GetRes(() => Resource_ODX_Database.SERVICE_Software_Identnummer_lesen, false), CheckSoftwareIdentnumber);
    }

    /// <summary>
    /// Sends the software identnumber.
    /// </summary>
    public void SendSoftwareIdentnumber()
    {
      // Only queues the request built by the mode51 service collection; the reply is handled later
      // by CheckSoftwareIdentnumber through the Actions table.
      AddLogEntryToServiceList(((WBusJobHandler)this.mJobHandler).WBUSServiceCollection.mode51.SoftwareIdentnumber());
    }

    /// <summary>
    /// Checks the software identnumber.
    /// </summary>
    /// <param name="logEntry">The log entry.</param>
    private void CheckSoftwareIdentnumber(LogEntry logEntry)
    {
      // All DataParameter-type parameters are passed in their list order with an empty delimiter,
      // so the pieces of the ident number become one SoftwareIdentnummer value.
      var newPara = new LogEntryParameter(ParaName.SoftwareIdentnummer, GetStringWithDeliminator(logEntry.Parameters.FindAll(para => para.ParameterType == ParameterType.DataParameter), string.Empty));
      // The raw pieces are dropped so the entry holds only the combined ident number.
      logEntry.Parameters.Clear();
      logEntry.Parameters.Add(dataProvider.Instance.ChangeOrAddParameter(newPara));
    }

    /// <summary>
    /// Checks the hardware software version.
    /// </summary>
    /// <param name="logEntry">The log entry.</param>
    protected override void CheckHardSoftwareVersion(LogEntry logEntry)
    {
      // Collects the merged parameters; it replaces the entry's whole parameter list at the end.
      List<LogEntryParameter> parameters = new List<LogEntryParameter>();

      var hwWeek = logEntry.Parameters.Find(para => para.ShortName == Translate.GetRes(() => Resource_ODX_Database.PAR_HW_Stand_KW, false));
      var hwYear = logEntry.Parameters.Find(para => para.ShortName == Translate.GetRes(() => Resource_ODX_Database.PAR_HW_Stand_Jahr, false));
      // A group is merged only when every one of its parts is present; if any part is missing,
      // that group is left out entirely.
      if (hwWeek != null && hwYear != null)
      {
        // Parts are joined in week, year order with "/", and the unit text is built in the same
        // order so value and unit line up.
        var newPara = new LogEntryParameter(ParaName.PSHardwareStand, GetStringWithDeliminator(new List<LogEntryParameter>(new[] { hwWeek, hwYear }), "/"));
        newPara.UnitOfMeasurementShortName = string.Format("{0}/{1}", Translate.TranslateRes(() => Resource_ODX_Database.UNIT_Woche), Translate.TranslateRes(() => Resource_ODX_Database.UNIT_Jahr));

        parameters.Add(dataProvider.Instance.ChangeOrAddParameter(newPara));
      }

      var swTag = logEntry.Parameters.Find(para => para.ShortName == Translate.GetRes(() => Resource_ODX_Database.PAR_SW_Stand_ROM_Tag, false));
      var swWeek = logEntry.Parameters.Find(para => para.ShortName == Translate.GetRes(() => Resource_ODX_Database.PAR_SW_Stand_ROM_KW, false));
      var swYear = logEntry.Parameters.Find(para => para.ShortName == Translate.GetRes(() => Resource_ODX_Database.PAR_SW_Stand_ROM_Jahr, false));
      // The ROM date needs day, week and year; for example, if the year field is absent, no
      // PSSoftwareStandROM parameter is produced.
      if (swTag != null && swWeek != null && swYear != null)
      {
        var newPara = new LogEntryParameter(ParaName.PSSoftwareStandROM, GetStringWithDeliminator(new List<LogEntryParameter>(new[] { swTag, swWeek, swYear }), "/"));
        newPara.UnitOfMeasurementShortName = string.Format("{0}/{1}/{2}", Translate.TranslateRes(() => Resource_ODX_Database.UNIT_Tag), Translate.TranslateRes(() => Resource_ODX_Database.UNIT_Woche), Translate.TranslateRes(() => Resource_ODX_Database.UNIT_Jahr));

        parameters.Add(dataProvider.Instance.ChangeOrAddParameter(newPara));
      }


      // The same three variables are reused for the EEPROM date fields; each Find overwrites the
      // ROM results.
      swTag = logEntry.Parameters.Find(para => para.ShortName == Translate.GetRes(() => Resource_ODX_Database.PAR_SW_Stand_EEPROM_Tag, false));
      swWeek = logEntry.Parameters.Find(para => para.ShortName == Translate.GetRes(() => Resource_ODX_Database.PAR_SW_Stand_EEPROM_KW, false));
      swYear = logEntry.Parameters.Find(para => para.ShortName == Translate.GetRes(() => Resource_ODX_Database.PAR_SW_Stand_EEPROM_Jahr, false));
      if (swTag != null && swWeek != null && swYear != null)
      {
        // The EEPROM date is published under SwVersion rather than a ROM/EEPROM-specific name.
        var newPara = new LogEntryParameter(ParaName.SwVersion, GetStringWithDeliminator(new List<LogEntryParameter>(new[] { swTag, swWeek, swYear }), "/"));
        newPara.UnitOfMeasurementShortName = string.Format("{0}/{1}/{2}", Translate.TranslateRes(() => Resource_ODX_Database.UNIT_Tag), Translate.TranslateRes(() => Resource_ODX_Database.UNIT_Woche), Translate.TranslateRes(() => Resource_ODX_Database.UNIT_Jahr));

        parameters.Add(dataProvider.Instance.ChangeOrAddParameter(newPara));
      }

      // swWeek and swYear are reused here for the major and minor numbers, which are joined with
      // "." and carry no unit.
      swWeek = logEntry.Parameters.Find(para => para.ShortName == Translate.GetRes(() => Resource_ODX_Database.PAR_SW_Stand_ROM_Major, false));
      swYear = logEntry.Parameters.Find(para => para.ShortName == Translate.GetRes(() => Resource_ODX_Database.PAR_SW_Stand_ROM_Minor, false));
      if (swWeek != null && swYear != null)
      {
        var newPara = new LogEntryParameter(ParaName.SoftwarestandROMCodierung, GetStringWithDeliminator(new List<LogEntryParameter>(new[] { swWeek, swYear }), "."));
        parameters.Add(dataProvider.Instance.ChangeOrAddParameter(newPara));
      }

      swWeek = logEntry.Parameters.Find(para => para.ShortName == Translate.GetRes(() => Resource_ODX_Database.PAR_SW_Stand_EEPROM_Major, false));
      swYear = logEntry.Parameters.Find(para => para.ShortName == Translate.GetRes(() => Resource_ODX_Database.PAR_SW_Stand_EEPROM_Minor, false));
      if (swWeek != null && swYear != null)
      {
        var newPara = new LogEntryParameter(ParaName.SoftwarestandEPROM, GetStringWithDeliminator(new List<LogEntryParameter>(new[] { swWeek, swYear }), "."));
        parameters.Add(dataProvider.Instance.ChangeOrAddParameter(newPara));
      }
      // Every original parameter is discarded, so if no group was complete the entry ends up with
      // no parameters.
      logEntry.Parameters.Clear();
      logEntry.Parameters.AddRange(parameters);
    }

  }
}
