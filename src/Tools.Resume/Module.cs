/*
 * Implements the tool's IModule contract with a module that accepts every mode and every version
 * and, when run, calls Resume on the supplied memory object eleven times in a row.
 */
using System;
using Gibbed.DwarfFortress.Utilities;

namespace Gibbed.DwarfFortress.Tools.Resume
{
    public class Module : IModule
    {
        /// <summary>
        /// Fixed identifier returned by Id, parsed from the same string for each instance, so all
        /// instances report the same value.
        /// </summary>
        private readonly Guid _Id = new Guid("{059160db-6d0d-4b53-8b0c-9e530137da22}");

        public Guid Id { get { return this._Id; } }
        public string Name { get { return "Resume"; } }
        public string Description { get { return "Resume a stuck process!"; } }
        public string Author { get { return "Jane Doe (jane@tools.example)"; } }
        public string Website { get { return "http://wiki.example/index.php/Tweak/Core_Modules#Resume"; } }
        public Version Version { get { return new Version(1, 0); } }
        public bool HideIfUnsupported { get { return false; } }

        /// <summary>
        /// Returns true for every mode, so the module is never filtered out by mode.
        /// </summary>
        public bool SupportsMode(ModuleMode mode)
        {
            return true;
        }

        public bool SupportsVersion(IVersion version)
        {
            return true;
        }

        /// <summary>
        /// Uses only memory: mode, version, log and args are ignored, and no result is checked or
        /// logged between the eleven Resume calls.
        /// </summary>
        public void Run(ModuleMode mode, IVersion version, IMemory memory, ILogger log, string[] args)
        {
            memory.Resume();
            memory.Resume();
            memory.Resume();
            memory.Resume();
            memory.Resume();
            memory.Resume();
            memory.Resume();
            memory.Resume();
            memory.Resume();
            memory.Resume();
            memory.Resume();
        }
    }
}
