using System.Collections.Generic;
using System.Xml.Serialization;

namespace Business.Entities
{
  /// <summary>
  /// container for parameter sort order
  /// </summary>
  [XmlRoot("ContainerFile")]
  public class ParameterSortOrderFile
  {
    /// <summary>
    /// the parameter sort order
    /// </summary>
    public List<CronusSortOrderItem> parameterEntries { get; set; }

    /// <summary>
    /// the group sort order
    /// </summary>
    public List<CronusSortOrderItem> groupEntries { get; set; }
  }
}
