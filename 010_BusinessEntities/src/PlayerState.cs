/*
 * State of the communication (JobHandler.SetCommunicationState) and of a trace replay. STARTED,
 * Play and Start all start communication; STOPPED, Gestopped and Stop stop it. Idle: never started.
 */
namespace Business.Entities
{
    public enum PlayerState
    {
        Idle = 0,
        Start = 1,
        STARTED = Start,
        Play = Start,
        Stop = 2,
        STOPPED = Stop,
        Gestopped = Stop,
        Pause = 3
    }
}
