/*
 * Selects the trace source; by default numbering TelegramProvider is 0 and LocalDatabase is 1.
 */
namespace UIControls
{
    public enum TraceModus
    {
        TelegramProvider, LocalDatabase
    }
}
