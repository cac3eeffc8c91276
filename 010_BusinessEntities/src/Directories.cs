/*
 * Relative folder names for configuration and logging, without separators.
 */
namespace Business.Entities
{

    public class Directories
    {
        public const string ConfigurationPath = "Config";
        public const string LoggingPath = "Logging";

    }
}
