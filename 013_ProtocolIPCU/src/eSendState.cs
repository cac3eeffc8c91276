/*
 * Send states; the three Write and Default names reuse the values of PWM, LIN and Default.
 */
namespace Protocol.IPCU
{
    public enum eSendState : int 
    {
        Default = 0,
        Wakeup = 1,
        PWM = 2,
        LIN = 3,
        ReadSettings = 4,
        DefaultSetting = Default,
        WritePWMSetting = PWM,
        WriteLINSetting = LIN
    }
}
