/*
 * Base parameter encoding holding a description; XmlInclude lets the serializer write and read the
 * LogicalEncoding and PhysicalEncoding subtypes.
 */
using System.Xml.Serialization;

namespace Business.Entities
{
  [XmlInclude(typeof(LogicalEncoding)), XmlInclude(typeof(PhysicalEncoding))]
  public class ParameterEncoding
  {
    public string Description { get; set; }
  }

  public class LogicalEncoding : ParameterEncoding
  {
    public int Value { get; set; }
  }
}
