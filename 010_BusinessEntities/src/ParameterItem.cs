/*
 * Serializable description of one device parameter: id and diagnose id, group and module, byte
 * length and offset, raw and scaled limits, factor, unit, access levels, encodings, sorting data
 * and a current value as text.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Business.Entities
{
  public class ParameterItem
  {

    /// <summary>
    /// Unkown is 0, so an unset unit defaults to it; the remaining members follow as 1 to 9 in
    /// declaration order, so BCD is 2.
    /// </summary>
    public enum UnitConstants
    {
      Unkown = 0,
      boolean,
      BCD,
      ASCII,
      Array,
      Encoding,
      BCD_3,
      BCD_2,
      Byte,
      UTF8
    }



    public int ByteLength { get; set; }

    public DataTypes DataType { get; set; }

    public string DefaultValue { get; set; }

    public string Description { get; set; }

    public DiagnoseAccessLevels DiagnoseAccess { get; set; }

    public int DiagnoseId { get; set; }

    public string EnableParameter { get; set; }

    /// <summary>
    /// Each list element is serialized as an Encoding element, and the XmlInclude attributes on
    /// ParameterEncoding let subtypes round-trip.
    /// </summary>
    [XmlArrayItem("Encoding", typeof(ParameterEncoding))]
    public List<ParameterEncoding> Encodings { get; set; }

    public double Factor { get; set; }

    public string Group { get; set; }

    public int Id { get; set; }

    public bool IsBaseParameter { get; set; }

    public bool IsImportant { get; set; }

    /// <summary>
    /// Raw and scaled limits are stored as separate long pairs; this type neither checks nor
    /// converts between them.
    /// </summary>
    public long MaxRawValue { get; set; }

    public long MaxValue { get; set; }

    public MemoryAccessLevels MemoryAccess { get; set; }

    public long MinRawValue { get; set; }

    public long MinValue { get; set; }

    public string Modul { get; set; }

    public string Name { get; set; }

    public int Offset { get; set; }

    public string Unit { get; set; }

    public ValueTypes ValueTypev { get; set; }

    public double WttStepping { get; set; }

    public int WttSorting { get; set; }

    public bool WTTReport { get; set; }
    public string Value { get; set; }
  }
}
