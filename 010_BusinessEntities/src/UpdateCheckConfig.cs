/*
 * The update-check configuration (UpdateCheckConfig.xml) that 006 UpdateCheckConfigHandler loads
 * with XmlSerializer. Nothing in the tree reads a setting of it, so it holds none.
 */
using System;
using System.Xml.Serialization;

namespace Business.Entities
{
    [Serializable]
    [XmlRoot("UpdateCheckConfig")]
    public class UpdateCheckConfig
    {
    }
}
