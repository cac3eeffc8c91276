/*
 * Extension helpers that classify diagnose access levels as read-only or dongle-requiring, and
 * compare a unit constant with a string.
 */
using System;

namespace Business.Entities
{
  public static class CronusExtensions
  {
    public static bool IsReadOnly(this DiagnoseAccessLevels level)
    {
      return (level == DiagnoseAccessLevels.ReadOnly || level == DiagnoseAccessLevels.ReadOnlyDongle);
    }

    public static bool IsDongleRequired(this DiagnoseAccessLevels level)
    {
      // Four levels require a dongle; plain ReadOnly is read-only but not in this set.
      return (level == DiagnoseAccessLevels.ReadOnlyDongle || level == DiagnoseAccessLevels.ReadWriteDongle ||
              level == DiagnoseAccessLevels.ReadDongleWriteSAM || level == DiagnoseAccessLevels.ReadDongleWrite);
    }

    public static bool EqualsString(this ParameterItem.UnitConstants unit, string value)
    {
      // Compares the enum name ignoring case, so "bcd" matches BCD, while the numeric text "2"
      // does not.
      return string.Equals(unit.ToString(), value, StringComparison.OrdinalIgnoreCase);
    }

  }
}
