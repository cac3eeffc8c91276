/*
 * Holds one shared checker; its checkLicense call only sets a flag the first time, and later calls
 * return at once.
 */
namespace PelteNix.Tools
{
    public class LicenseChecker
    {
        public static LicenseChecker CurrentInstance { get { return currentInstance; } }
        private static LicenseChecker currentInstance = new LicenseChecker();

        private bool licenseChecked;

        private LicenseChecker() {
        }

        public void checkLicense() {
            if (licenseChecked) return;

            licenseChecked = true;
        }
    }
}
