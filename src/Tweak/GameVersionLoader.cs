/*
 * Loads the table of known game versions and the per-version address and offset data, and
 * identifies a running game by hashing its executable. LoadVersions must run first: it fills
 * Versions and the hash index, which stay null until then and are used by every other member.
 * LoadAllVersionDefinitions then fills each version's Addresses and Offsets maps from every XML
 * file in a folder named after that version. Both loaders validate against schemas held in
 * resources and log failures rather than throwing on bad XML.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using Gibbed.DwarfFortress.Utilities;
using Gibbed.DwarfFortress.Tweak.Properties;

namespace Gibbed.DwarfFortress.Tweak
{
    public class GameVersionLoader : IVersionFinder
    {
        protected List<GameVersion> Versions;
        /// <summary>
        /// Keyed by the lowercase MD5 hex string of the game executable, matched case-sensitively.
        /// </summary>
        protected Dictionary<string, GameVersion> VersionsHashLookup;

        /// <summary>
        /// Mirrors a memory root element holding repeated address and offset elements, each with
        /// name and value attributes.
        /// </summary>
        [XmlRoot(ElementName = "memory")]
        public class GameVersionData
        {
            [XmlElement("address", typeof(GameVersionDataEntry))]
            public List<GameVersionDataEntry> Addresses;

            [XmlElement("offset", typeof(GameVersionDataEntry))]
            public List<GameVersionDataEntry> Offsets;
        }

        public struct GameVersionDataEntry
        {
            [XmlAttribute(AttributeName = "name")]
            public string Name;

            [XmlAttribute(AttributeName = "value")]
            public string Value;
        }

        /// <summary>
        /// XmlSerializer wraps reader errors in InvalidOperationException, so the inner schema
        /// validation message is appended to show what actually failed.
        /// </summary>
        private string GetSchemaError(InvalidOperationException exception)
        {
            var message = exception.Message;

            if (exception.InnerException is XmlSchemaValidationException)
            {
                message +=
                    "  Validation error: " + exception.InnerException.Message;
            }

            return message;
        }

        /// <summary>
        /// For each version, reads every *.xml under basePath/&lt;version name&gt; into that
        /// version's maps. A file that fails validation is logged and skipped, and the method
        /// returns true regardless.
        /// </summary>
        public bool LoadAllVersionDefinitions(ILogger logger, string basePath)
        {
            var settings = new XmlReaderSettings();
            settings.ValidationType = ValidationType.Schema;
            settings.Schemas.Add(null, XmlReader.Create(new StringReader(Resources.VersionDataSchema)));

            foreach (var version in this.Versions)
            {
                // Clearing first lets a second call reload without duplicate-key warnings for
                // everything.
                version.Addresses.Clear();
                version.Offsets.Clear();

                // A version with no matching folder makes GetFiles throw
                // DirectoryNotFoundException.
                var filePaths = Directory.GetFiles(Path.Combine(basePath, version.Name), "*.xml");

                foreach (var filePath in filePaths)
                {                   
                    var reader = XmlReader.Create(filePath, settings);
                    var serializer = new XmlSerializer(typeof(GameVersionData));
                    GameVersionData data;

                    try
                    {
                        data = serializer.Deserialize(reader) as GameVersionData;
                    }
                    catch (InvalidOperationException e)
                    {
                        logger.Add(LogLevel.Error, "Failed to load {0}: {1}",
                            filePath, GetSchemaError(e));
                        continue;
                    }
                    finally
                    {
                        // Runs even when the catch continues, so every reader is closed.
                        reader.Close();
                    }

                    foreach (var address in data.Addresses)
                    {
                        // The first file to define a name wins; later definitions are logged and
                        // dropped, so the result depends on the order GetFiles returns.
                        if (version.Addresses.ContainsKey(address.Name) == true)
                        {
                            logger.Add(LogLevel.Warning, "Ignoring address {0}: already exists.",
                                address.Name);
                            continue;
                        }

                        // A value that is not valid decimal or 0x hex makes uint.Parse throw,
                        // which ends the whole load.
                        version.Addresses.Add(address.Name, ParseMaybeHexNumber(address.Value));
                    }

                    foreach (var offset in data.Offsets)
                    {
                        if (version.Offsets.ContainsKey(offset.Name) == true)
                        {
                            logger.Add(LogLevel.Warning, "Ignoring offset {0}: already exists.",
                                offset.Name);
                            continue;
                        }

                        version.Offsets.Add(offset.Name, ParseMaybeHexNumber(offset.Value));
                    }

                    logger.Add(LogLevel.Verbose, "Loaded for {0}: {1}",
                        version.Name, filePath);
                }
            }

            return true;
        }


        /// <summary>
        /// Returns false only when deserialization or validation fails; a duplicate hash still
        /// throws from Add.
        /// </summary>
        public bool LoadVersions(ILogger logger, string path)
        {
            var settings = new XmlReaderSettings();
            settings.ValidationType = ValidationType.Schema;
            settings.Schemas.Add(null, XmlReader.Create(new StringReader(Resources.VersionsSchema)));

            var reader = XmlReader.Create(path, settings);
            var serializer = new XmlSerializer(typeof(GameVersions));
            GameVersions container;

            try
            {
                container = serializer.Deserialize(reader) as GameVersions;
            }
            catch (InvalidOperationException e)
            {
                logger.Add(LogLevel.Error, "Failed to load {0}: {1}",
                    path, GetSchemaError(e));
                return false;
            }
            finally
            {
                reader.Close();
            }

            // Replaces any earlier table and rebuilds the hash index from scratch.
            this.Versions = container.Versions;
            this.VersionsHashLookup = new Dictionary<string, GameVersion>();
            foreach (var version in this.Versions)
            {
                this.VersionsHashLookup.Add(version.Hash, version);
            }

            logger.Add(LogLevel.Verbose, "Loaded {0} with {1} definitions.",
                path, this.Versions.Count);
            return true;
        }

        /// <summary>
        /// "0x1A" and "26" both give 26; an uppercase "0X" prefix falls through to the decimal
        /// parse and throws FormatException.
        /// </summary>
        private uint ParseMaybeHexNumber(string number)
        {
            if (number.StartsWith("0x"))
            {
                return uint.Parse(number.Substring(2), NumberStyles.HexNumber);
            }

            return uint.Parse(number);
        }

        /// <summary>
        /// Hashes the executable file on disk, not the process memory, and returns it as 32
        /// lowercase hex characters, two per MD5 byte.
        /// </summary>
        public string GetProcessHash(Process process)
        {
            string hash;

            using (var hasher = MD5.Create())
            {
                var stream = new FileStream(process.MainModule.FileName, FileMode.Open, FileAccess.Read);
                var bytes = hasher.ComputeHash(stream);
                stream.Close();
                
                var builder = new StringBuilder();
                for (int i = 0; i < bytes.Length; i++)
                {
                    builder.Append(bytes[i].ToString("x2"));
                }
                hash = builder.ToString();
            }

            return hash;
        }

        /// <summary>
        /// Returns null for an executable whose hash is not listed in versions.xml.
        /// </summary>
        public IVersion GetProcessVersion(Process process)
        {
            var hash = this.GetProcessHash(process);

            if (this.VersionsHashLookup.ContainsKey(hash) == false)
            {
                return null;
            }

            return this.VersionsHashLookup[hash];
        }

        public IVersion GetVersionFromHash(string hash)
        {
            if (this.VersionsHashLookup.ContainsKey(hash) == false)
            {
                return null;
            }

            return this.VersionsHashLookup[hash];
        }
    }
}
