/*
 * Provides a run-once module that patches two locations in a memory image and then shows a
 * confirmation box. Run reads both addresses without checking them, so it relies on
 * SupportsVersion having confirmed that the version defines them.
 */
using System;
using System.Windows.Forms;
using Gibbed.DwarfFortress.Utilities;

namespace Gibbed.DwarfFortress.Tools.EnableMagmaBuildings {

    public class Module : IModule {

        /// <summary>
        /// A fixed GUID, so the module has the same identity every time it is loaded.
        /// </summary>
        private readonly Guid _Id = new Guid("{6d9b82c4-deca-4a2a-a24d-c94ea4de1d1e}");
        public Guid Id {
            get { return this._Id; }
        }

        public string Name {
            get { return "Enable Magma Buildings"; }
        }
        
        public string Description {
            get {
                return "Enables magma forge & furnaces. A port of SampleAuthor's utility.";
            }
        }
        
        public string Author {
            get { return "SampleAuthor, ported by SamplePorter"; }
        }

        public string Website {
            get { return @"http://wiki.example/index.php/User:SamplePorter/Tweak/Core_Modules#Enable_Magma_Buildings"; }
        }

        public Version Version {
            get { return new Version(1, 0); }
        }

        public bool HideIfUnsupported {
            get {
                return false;
            }
        }

        /// <summary>
        /// Only RunOnce is accepted; every other mode returns false.
        /// </summary>
        public bool SupportsMode(ModuleMode mode) {
            return mode == ModuleMode.RunOnce;
        }

        /// <summary>
        /// If either address is missing, the version counts as unsupported.
        /// </summary>
        public bool SupportsVersion(IVersion version) {
            return
                version.HasAddress("enable_magma_forge") &&
                version.HasAddress("enable_magma_furnaces");
        }

        public void Run(ModuleMode mode, IVersion version, IMemory memory, ILogger log, string[] args) {

            // Writes the 16-bit value 0x9090, which is two 0x90 bytes whatever byte order WriteU16
            // uses.
            memory.WriteU16(version.GetAddress("enable_magma_forge"), 0x9090);
            memory.WriteU16(version.GetAddress("enable_magma_furnaces"), 0x9090);

            // Runs only after both writes return.
            MessageBox.Show("Done.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

    }

}
