using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Gibbed.DwarfFortress.Utilities;

namespace Gibbed.DwarfFortress.Tweak
{
    /// <summary>
    /// The builds listed in versions.xml.
    /// </summary>
    [XmlRoot(ElementName = "versions")]
    public class GameVersions
    {
        [XmlElement("version", typeof(GameVersion))]
        public List<GameVersion> Versions = new List<GameVersion>();
    }

    /// <summary>
    /// One build: its name and the lowercase MD5 of its executable from versions.xml, and the
    /// address and offset tables that GameVersionLoader fills from versions/&lt;name&gt;/.
    /// </summary>
    public class GameVersion : IVersion
    {
        [XmlAttribute(AttributeName = "name")]
        public string Name { get; set; }

        [XmlAttribute(AttributeName = "hash")]
        public string Hash;

        [XmlIgnore]
        public Dictionary<string, uint> Addresses = new Dictionary<string, uint>();

        [XmlIgnore]
        public Dictionary<string, uint> Offsets = new Dictionary<string, uint>();

        public bool HasAddress(string name)
        {
            return this.Addresses.ContainsKey(name);
        }

        public uint GetAddress(string name)
        {
            return this.Addresses[name];
        }

        public bool HasOffset(string name)
        {
            return this.Offsets.ContainsKey(name);
        }

        public int GetOffset(string name)
        {
            return (int)this.Offsets[name];
        }

        public override string ToString()
        {
            return this.Name;
        }
    }
}
