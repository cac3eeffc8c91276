/*
 * Parameter encoding holding integer value bounds plus offset and scale settings as plain data.
 */
namespace Business.Entities
{
    public class PhysicalEncoding : ParameterEncoding
    {
        public int MaxValue { get; set; }
        public int MinValue { get; set; }
        public double Offset { get; set; }
        public double Scale { get; set; }
    }
}
