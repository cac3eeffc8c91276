/*
 * Pairs a name with a sort id, both serialized as XML attributes.
 */
namespace Business.Entities
{
    using System.Xml.Serialization;

    public class CronusSortOrderItem
    {
        [XmlAttribute()]
        public string name { get; set; }

        [XmlAttribute()]
        public int sortId { get; set; }
    }
}
