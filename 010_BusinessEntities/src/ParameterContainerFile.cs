using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Business.Entities
{
  /// <summary>
  /// container for parameter groups, parameters and units
  /// </summary>
  [XmlRoot("ContainerFile")]
  public class ParameterContainerFile
  {
    /// <summary>
    /// Version of XMl Content
    /// </summary>
    public Guid ContentVersion { get; set; }

    /// <summary>
    /// Version of XML Formatting
    /// </summary>
    public Guid FormatVersion { get; set; }

    public List<WttGroup> Groups { get; set; }

    public List<ParameterItem> Parameters { get; set; }

    public List<string> Units { get; set; }
  }
}
