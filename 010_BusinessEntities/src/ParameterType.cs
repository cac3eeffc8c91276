namespace Business.Entities
{
    /// <summary>
    /// Role of a parameter in its telegram.
    /// </summary>
    public enum ParameterType
    {
        normal,
        CodedValue,
        DEVICE,
        DataParameter,
        Header,
        Identifier,
        Length,
        Parameter
    }
}
