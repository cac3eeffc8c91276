namespace Business.Entities
{
    /// <summary>
    /// Whether a telegram is a request to send or an answer that was already received.
    /// </summary>
    public enum ServiceInterpretation
    {
        Request,
        Reply
    }
}
