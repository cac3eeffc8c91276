/*
 * Two-letter name prefixes for application, bootloader and development bootloader devices.
 */
namespace Business.Entities
{
  public static class CronusDeviceNamePrefix
  {
    public static readonly string Application = "AP";
    public static readonly string Bootloader = "BL";
    public static readonly string DevelopmentBootloader = "BX";
  }
}
