namespace Business.Entities
{
    /// <summary>
    /// Starts and stops recording sessions of the local database (the send queue calls it).
    /// </summary>
    public interface ILocalDBOperations
    {
        void Start(SessionTyp sessionTyp);
        void Stop(SessionTyp sessionTyp);
    }
}
