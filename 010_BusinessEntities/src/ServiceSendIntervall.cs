/*
 * How a queued telegram is sent. The send loop asks the queue for Job, Stop, Diagnostic and
 * Cyclic entries in that order; the queue sends Job, Stop and Diagnostic entries once and removes
 * them, and puts every Cyclic entry back at the end. The other spellings the parts use are names
 * for these four: a job's telegrams (Medium, NORMAL, No, and the IPCU job's Intervall23000, which it
 * sends again itself after each answer) go with Job, a replayed trace (PLAYER)
 * with Stop, single requests (Single, NONE, EVENT) with Diagnostic, and repeated reads (SloV,
 * STARTUP) with Cyclic. Direct, Telegramm, UserAction and inSingleRequest mark
 * telegrams that are sent or answered outside the queue.
 */
namespace Business.Entities
{
    public enum ServiceSendIntervall
    {
        Job = 0,
        JOB = Job,
        Medium = Job,
        NORMAL = Job,
        No = Job,
        Intervall23000 = Job,

        Stop = 1,
        PLAYER = Stop,

        Diagnostic = 2,
        NONE = Diagnostic,
        EVENT = Diagnostic,
        Single = Diagnostic,
        SINGLE = Diagnostic,

        Cyclic = 3,
        SloV = Cyclic,
        STARTUP = Cyclic,

        Direct = 4,
        Telegramm = 5,
        UserAction = 6,
        inSingleRequest = 7
    }
}
