namespace Business.Entities
{
    /// <summary>
    /// Processor a .wuc flash job is for; the file holds it as a number (WucFileFormatter).
    /// </summary>
    public enum CPUCodes
    {
    }
}
