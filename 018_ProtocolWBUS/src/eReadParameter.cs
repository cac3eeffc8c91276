/*
 * Parameter groups selectable for reading; All, the first member, has value zero.
 */
namespace Protocol.WBUS
{
    public enum eReadParameter
    {
        All,
        Timer,
        Heating,
        Settings,
        UniBox,
    }
}
