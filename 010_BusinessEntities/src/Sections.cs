/*
 * Holds three section names: Switch, InputSignals and UserLogic.
 */
namespace Business.Entities
{
    public class Sections
    {
        public const string Switch = "Switch";
        public const string InputSignals = "InputSignals";
        public const string UserLogic = "UserLogic";
    }
}
