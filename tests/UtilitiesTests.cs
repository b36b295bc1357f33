using System;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;
using Gibbed.DwarfFortress.Utilities;
using Xunit;

namespace Gibbed.DwarfFortress.Tests
{
    public class UtilitiesTests
    {
        [Fact]
        public void ByteSearchMatchesWildcardsUpToTheEndAndReportsNone()
        {
            var buffer = new byte[] { 0x10, 0x8B, 0x0D, 0x99, 0x85, 0xC9, 0x74 };
            var pattern = new ByteSearch("8B 0D ?? 85");

            Assert.Equal(4, pattern.Size);
            Assert.Equal(1u, pattern.Match(buffer, buffer.Length));
            Assert.Equal(4u, new ByteSearch("85 C9 74").Match(buffer, buffer.Length));
            Assert.Equal(UInt32.MaxValue, new ByteSearch("85 C9 74").Match(buffer, buffer.Length - 1));
            Assert.Equal(UInt32.MaxValue, new ByteSearch("8B 0E").Match(buffer, buffer.Length));
        }

        [Fact]
        public void LookupFindsAPatternAcrossAChunkBoundary()
        {
            var module = new byte[0x9000];
            byte[] bytes = { 0xDE, 0xAD, 0xBE, 0xEF, 0x12, 0x34 };
            Array.Copy(bytes, 0, module, 0x4000 - 3, bytes.Length);
            var memory = new ModuleMemory(0x400000, module);

            var lookup = new Gibbed.DwarfFortress.Tools.Lookup.Module();
            var found = lookup.GetType().GetMethod("SearchProcess", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(lookup, new object[] { null, memory, new ByteSearch("DE AD BE EF 12 34") });

            Assert.Equal(0x400000u + 0x4000 - 3, (uint)found);
        }

        [Fact]
        public void ProcessPickerReturnsTheChosenProcessOrNullOnCancel()
        {
            using (var first = new Game())
            {
                var processes = new[] { first.Process, Process.GetCurrentProcess() };
                Process picked = null, cancelled = first.Process;
                Ui.Run(() =>
                {
                    picked = new ProcessPicker().Pick(processes);
                    cancelled = new ProcessPicker().Pick(processes);
                },
                form =>
                {
                    var list = Ui.Get<ListView>(form, "processList");
                    list.Items[1].Selected = true;
                    form.DialogResult = DialogResult.OK;
                },
                Ui.Answer(DialogResult.Cancel));

                Assert.Equal(processes[1].Id, picked.Id);
                Assert.Null(cancelled);
            }
        }

        /// <summary>A main module held in a buffer, for the Lookup search.</summary>
        private class ModuleMemory : IMemory
        {
            private readonly uint Base;
            private readonly byte[] Module;

            public ModuleMemory(uint address, byte[] module)
            {
                this.Base = address;
                this.Module = module;
            }

            public uint MainModuleAddress { get { return this.Base; } }
            public uint MainModuleSize { get { return (uint)this.Module.Length; } }

            public bool Read(uint address, ref byte[] buffer, uint size)
            {
                Array.Copy(this.Module, address - this.Base, buffer, 0, size);
                return true;
            }

            public bool Suspend() { throw new NotSupportedException(); }
            public bool Resume() { throw new NotSupportedException(); }
            public bool Read(uint address, ref byte[] buffer) { throw new NotSupportedException(); }
            public bool Write(uint address, ref byte[] data) { throw new NotSupportedException(); }
            public uint ReadU32(uint address) { throw new NotSupportedException(); }
            public int ReadS32(uint address) { throw new NotSupportedException(); }
            public bool WriteU16(uint address, ushort value) { throw new NotSupportedException(); }
            public string ReadString(uint address) { throw new NotSupportedException(); }
            public MemoryVector ReadVector(uint address, bool readData) { throw new NotSupportedException(); }
            public uint GetTileBlockAddress(uint m, uint xc, uint yc, uint zc, uint x, uint y, uint z) { throw new NotSupportedException(); }
            public byte ReadTileU8(uint block, uint x, uint y, int offset) { throw new NotSupportedException(); }
            public ushort ReadTileU16(uint block, uint x, uint y, int offset) { throw new NotSupportedException(); }
            public uint ReadTileU32(uint block, uint x, uint y, int offset) { throw new NotSupportedException(); }
            public bool WriteTileU8(uint block, uint x, uint y, int offset, byte value) { throw new NotSupportedException(); }
            public bool WriteTileU16(uint block, uint x, uint y, int offset, ushort value) { throw new NotSupportedException(); }
            public bool WriteTileU32(uint block, uint x, uint y, int offset, uint value) { throw new NotSupportedException(); }
        }
    }
}
