/*
 * Scans the target process's main module for byte patterns listed in a lookup.xml file next to the
 * executing assembly, and shows the addresses it finds as an XML fragment. Run loads the file,
 * asks the user to confirm, and then walks each address entry. For each entry it tries the
 * patterns in order with SearchProcess and keeps the first hit. That hit is optionally
 * dereferenced as a pointer and shifted by an offset, then stored under the lower-cased name. The
 * collected names and values are written in the same memory/address shape that GameVersionLoader
 * reads and displayed in a LookupForm.
 */
using System;
using System.Xml;
using System.Text;
using Gibbed.DwarfFortress.Utilities;
using Gibbed.DwarfFortress.Tweak;
using System.Windows.Forms;
using System.Xml.XPath;
using System.IO;
using System.Reflection;

namespace Gibbed.DwarfFortress.Tools.Lookup
{
    public class Module : IModule
    {
        private readonly Guid _Id = new Guid("{088AD001-2949-4364-B4F0-5ABD1AF6FF73}");
        public Guid Id
        {
            get { return this._Id; }
        }

        public string Name
        {
            get { return "Lookup Addresses"; }
        }

        public string Description
        {
            get { return "Searches memory for the addresses needed by plugins."; }
        }

        public string Author
        {
            get { return "Sam Carter (sam@mods.example)"; }
        }

        public string Website
        {
            get { return "http://wiki.example/index.php/User:Sam/Tweak/Lookup"; }
        }

        public Version Version
        {
            get { return new Version(1, 1); }
        }

        public bool HideIfUnsupported
        {
            get { return true; }
        }

        /// <summary>
        /// Only offered in debug mode.
        /// </summary>
        public bool SupportsMode(ModuleMode mode)
        {
            return mode == ModuleMode.Debug;
        }

        /// <summary>
        /// The version argument is ignored: the module counts as supported whenever lookup.xml
        /// exists in the directory of the executing assembly, the same file Run opens.
        /// </summary>
        public bool SupportsVersion(IVersion version)
        {
            String path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            path = Path.Combine(path, "lookup.xml");
            return (File.Exists(path) == true);
        }

        /// <summary>
        /// Reads the main module in 0x4000-byte chunks and returns the absolute address of the
        /// first match, or UInt32.MaxValue as a not-found sentinel.
        /// </summary>
        protected UInt32 SearchProcess(ILogger log, IMemory memory, ByteSearch pattern)
        {
            const UInt32 bufferSize = 0x4000;

            // Each step is pattern.Size bytes shorter than a chunk, so neighbouring chunks overlap
            // and a match that straddles a boundary is still seen whole; with a 16-byte pattern
            // the reads start at 0, 0x3FF0, 0x7FE0 and so on.
            for (UInt32 i = 0; i < memory.MainModuleSize; i += bufferSize - (UInt32)pattern.Size)
            {
                // The last chunk is clipped to what remains; with a module size of 0x5000 the read
                // at 0x3FF0 is 0x1010 bytes.
                Int32 readSize = (Int32)Math.Min(bufferSize, memory.MainModuleSize - i);
                var buffer = new byte[readSize];
                memory.Read(memory.MainModuleAddress + i, ref buffer, (UInt32)readSize);
                UInt32 match = pattern.Match(buffer, readSize);

                if (match == UInt32.MaxValue)
                {
                    continue;
                }

                // match is an offset into this chunk, so the module base and the chunk start are
                // added back.
                return memory.MainModuleAddress + i + match;
            }

            return UInt32.MaxValue;
        }

        public void Run(ModuleMode mode, IVersion version, IMemory memory, ILogger log, string[] args)
        {
            var addresses = new System.Collections.Generic.Dictionary<string, UInt32>();

            String path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            path = Path.Combine(path, "lookup.xml");

            XPathDocument doc;

            try
            {
                // Only a missing file is handled here; malformed XML throws out of Run.
                doc = new XPathDocument(path);
            }
            catch (FileNotFoundException)
            {
                MessageBox.Show("Could not load lookup.xml!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Every pattern triggers a scan of the whole module, so the user is asked to confirm
            // before the work starts.
            if (MessageBox.Show("Are you sure you want to do this lookup?" + Environment.NewLine +
                                "It may take some time.",
                                "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }

            XPathNavigator navigator = doc.CreateNavigator();
            XPathNodeIterator iterator = navigator.Select("/addresses/address");

            while (iterator.MoveNext() == true)
            {
                String name = iterator.Current.GetAttribute("name", "");

                // GetAttribute returns an empty string for a missing attribute, so a missing or
                // empty name aborts the whole lookup with an exception.
                if (name == "")
                {
                    throw new InvalidDataException("name is null");
                }

                XPathNavigator goodPattern = null;

                XPathNodeIterator patterns = iterator.Current.Select("patterns/pattern");
                UInt32 bestAddress = UInt32.MaxValue;

                // Patterns are tried in document order and the first one that matches wins; later
                // patterns for that name are not searched.
                while (patterns.MoveNext() == true)
                {
                    var pattern = new ByteSearch(patterns.Current.Value.Trim());
                    bestAddress = this.SearchProcess(log, memory, pattern);

                    if (bestAddress != UInt32.MaxValue)
                    {
                        goodPattern = patterns.Current;
                        break;
                    }
                }

                if (bestAddress != UInt32.MaxValue)
                {
                    // The type and add attributes are checked only on the pattern that matched, so
                    // a bad type on an unmatched pattern goes unnoticed.
                    String type = goodPattern.GetAttribute("type", "");

                    if (type != "value" &&
                        type != "pointer")
                    {
                        throw new InvalidDataException("type is not value or pointer");
                    }

                    if (type == "pointer")
                    {
                        // For a pointer entry, the 32-bit value stored at the match becomes the
                        // address.
                        bestAddress = memory.ReadU32(bestAddress);
                    }

                    String add = goodPattern.GetAttribute("add", "");

                    if (add != "")
                    {
                        // add is parsed as signed decimal and cast, so "-4" becomes 0xFFFFFFFC,
                        // and the wrapping addition subtracts 4.
                        bestAddress += (UInt32)Int32.Parse(add);
                    }
                    // Names whose patterns all fail are left out of the output; two entries whose
                    // names are equal once lower-cased make Add throw.
                    addresses.Add(name.ToLower(), bestAddress);
                }
            }

            // A fragment with no declaration and tab indentation, ready to be pasted into a
            // version data file.
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.OmitXmlDeclaration = true;
            settings.ConformanceLevel = ConformanceLevel.Fragment;
            settings.Indent = true;
            settings.IndentChars = "\t";

            StringBuilder sb = new StringBuilder();
            XmlWriter xw = XmlWriter.Create(sb, settings);
            xw.WriteStartElement("memory");
            foreach (String name in addresses.Keys)
            {
                xw.WriteStartElement("address");
                xw.WriteAttributeString("name", name);
                // Values are written as eight lowercase hex digits with a 0x prefix, for example
                // 0x0040a1b0, which ParseMaybeHexNumber accepts.
                xw.WriteAttributeString("value", "0x" + addresses[name].ToString("x8"));
                xw.WriteEndElement();
            }
            xw.WriteEndElement();
            xw.Flush();

            {
                LookupForm resultForm = new LookupForm();
                resultForm.ShowResult(sb.ToString());
            }
        }
    }
}
