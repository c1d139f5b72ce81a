/*
 * Maps an XML "item" element describing an available update: its version, url, changelog and
 * whether it is mandatory.
 */
using System.Xml.Serialization;

namespace AlraNex.Backend.Implementation.Models;

[XmlRoot("item")]
public class AvailableUpdateResponse
{
    [XmlElement("version")]
    public string AvailableVersionString { get; set; }

    [XmlIgnore]
    public System.Version AvailableVersion
    {
        get => System.Version.TryParse(AvailableVersionString, out var v) ? v : new System.Version(1, 0, 0, 0);
    }

    [XmlElement("url")]
    public string Url { get; set; }

    [XmlElement("changelog")]
    public string Changelog { get; set; }

    [XmlElement("mandatory")]
    public bool Mandatory { get; set; }
}
