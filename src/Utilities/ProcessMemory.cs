/*
 * Wraps one opened process. Open gets a handle and keeps the Process for module queries, the read
 * and write methods pass addresses to kernel32 through that handle, and Close releases it. Every
 * address is a 32-bit UInt32. On top of raw reads, it decodes std::string and std::vector headers
 * and walks the map's three-level pointer table down to a 16x16 tile block. It then addresses
 * single tile fields inside that block.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Text;

namespace Gibbed.DwarfFortress.Utilities
{
    /// <summary>
    /// Reads and writes the game process through kernel32 and suspends it through ntdll. Open
    /// must succeed before any other call.
    /// </summary>
    public class ProcessMemory : IMemory
    {
        private const uint PROCESS_ALL_ACCESS = 0x001F0FFF;

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern IntPtr OpenProcess(uint desiredAccess, bool inheritHandle, int processId);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool ReadProcessMemory(IntPtr process, IntPtr address, byte[] buffer, IntPtr size, out IntPtr read);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool WriteProcessMemory(IntPtr process, IntPtr address, byte[] buffer, IntPtr size, out IntPtr written);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool CloseHandle(IntPtr handle);

        [DllImport("ntdll.dll")]
        private static extern int NtSuspendProcess(IntPtr process);

        [DllImport("ntdll.dll")]
        private static extern int NtResumeProcess(IntPtr process);

        protected Process Process;
        /// <summary>
        /// Zero means no process is open; Close sets it back to zero.
        /// </summary>
        protected IntPtr Handle = IntPtr.Zero;

        public bool Open(Process process)
        {
            // On failure, Process is left untouched and the caller gets false.
            this.Handle = OpenProcess(PROCESS_ALL_ACCESS, false, process.Id);
            if (this.Handle == IntPtr.Zero)
            {
                return false;
            }

            this.Process = process;
            return true;
        }

        public bool Close()
        {
            // Handle and Process are cleared whatever CloseHandle returns, so Open can be called
            // again.
            bool closed = CloseHandle(this.Handle);
            this.Handle = IntPtr.Zero;
            this.Process = null;
            return closed;
        }

        public UInt32 MainModuleAddress
        {
            get { return (UInt32)this.Process.MainModule.BaseAddress.ToInt64(); }
        }

        public UInt32 MainModuleSize
        {
            get { return (UInt32)this.Process.MainModule.ModuleMemorySize; }
        }

        public bool Suspend()
        {
            // The ntdll calls return an NT status, where 0 means success.
            return NtSuspendProcess(this.Handle) == 0;
        }

        public bool Resume()
        {
            return NtResumeProcess(this.Handle) == 0;
        }

        public bool Read(UInt32 address, ref byte[] buffer)
        {
            return this.Read(address, ref buffer, (UInt32)buffer.Length);
        }

        public bool Read(UInt32 address, ref byte[] buffer, UInt32 size)
        {
            IntPtr read;
            // The count of bytes actually read is discarded, and buffer must hold at least size
            // bytes.
            return ReadProcessMemory(this.Handle, new IntPtr(address), buffer, new IntPtr(size), out read);
        }

        public bool Write(UInt32 address, ref byte[] data)
        {
            IntPtr written;
            return WriteProcessMemory(this.Handle, new IntPtr(address), data, new IntPtr(data.Length), out written);
        }

        public UInt32 ReadU32(UInt32 address)
        {
            byte[] data = new byte[4];
            this.Read(address, ref data);
            // BitConverter decodes in this machine's byte order, which is the same order the game
            // uses on it.
            return BitConverter.ToUInt32(data, 0);
        }

        public Int32 ReadS32(UInt32 address)
        {
            // Reinterprets the same 32 bits, so 0xFFFFFFFF becomes -1.
            return (Int32)this.ReadU32(address);
        }

        public bool WriteU16(UInt32 address, UInt16 value)
        {
            byte[] data = BitConverter.GetBytes(value);
            return this.Write(address, ref data);
        }

        /// <summary>
        /// A std::string: a 16-byte inline buffer, the length at +16 and the capacity at +20.
        /// From a capacity of 16 on, the first 4 bytes point to the characters instead.
        /// </summary>
        public string ReadString(UInt32 address)
        {
            byte[] data = new byte[24];
            this.Read(address, ref data);

            int length = BitConverter.ToInt32(data, 16);
            // A capacity of 16 or more means the text is stored elsewhere. With capacity 31 and
            // length 20, 20 bytes are read from the pointer at +0.
            if (BitConverter.ToUInt32(data, 20) >= 16)
            {
                byte[] text = new byte[length];
                this.Read(BitConverter.ToUInt32(data, 0), ref text);
                return Encoding.ASCII.GetString(text);
            }

            // Below that capacity the characters are inline. With length 5, the first 5 of the 24
            // bytes already read are decoded.
            return Encoding.ASCII.GetString(data, 0, length);
        }

        /// <summary>
        /// A std::vector: the start pointer at +0 and the end pointer at +4.
        /// </summary>
        public MemoryVector ReadVector(UInt32 address, bool readData)
        {
            var vector = new MemoryVector();
            vector.Start = this.ReadU32(address);
            vector.End = this.ReadU32(address + 4);
            // Size is in bytes, not elements: Start 0x1000 and End 0x1010 give 16, which is four
            // 4-byte pointers.
            vector.Size = vector.End - vector.Start;

            // With readData false, only the two pointers are read and the elements are not copied.
            if (readData == true)
            {
                vector.Data = new byte[vector.Size];
                this.Read(vector.Start, ref vector.Data);
            }

            return vector;
        }

        /// <summary>
        /// map_data points to x_count pointers, each to y_count pointers, each to z_count block
        /// pointers; a block holds 16x16 tiles. Returns 0 outside the map or for a block that is
        /// not allocated.
        /// </summary>
        public UInt32 GetTileBlockAddress(UInt32 mapData, UInt32 xCount, UInt32 yCount, UInt32 zCount, UInt32 x, UInt32 y, UInt32 z)
        {
            // x and y are tile coordinates, so they are divided by 16 to pick a block, while z
            // already counts levels. With xCount 4, x = 70 gives block 4, and the method returns
            // 0.
            if (x / 16 >= xCount || y / 16 >= yCount || z >= zCount)
            {
                return 0;
            }

            // Each level of the table is an array of 4-byte pointers, so x = 35 reads the pointer
            // at mapData + 8.
            UInt32 column = this.ReadU32(mapData + (x / 16) * 4);
            if (column == 0)
            {
                return 0;
            }

            UInt32 row = this.ReadU32(column + (y / 16) * 4);
            if (row == 0)
            {
                return 0;
            }

            // This pointer may itself be 0 for an unallocated block, so callers check for 0 before
            // passing it to the tile methods.
            return this.ReadU32(row + z * 4);
        }

        /// <summary>
        /// A tile field is a 16x16 array at block + offset; the tile's element is
        /// (x % 16) * 16 + (y % 16).
        /// </summary>
        private UInt32 GetTileAddress(UInt32 block, UInt32 x, UInt32 y, int offset, UInt32 size)
        {
            // For x = 35, y = 18, offset 8 and size 2, the element is 3*16 + 2 = 50, which gives
            // the address block + 8 + 100.
            return block + (UInt32)offset + ((x % 16) * 16 + (y % 16)) * size;
        }

        private byte[] ReadTile(UInt32 block, UInt32 x, UInt32 y, int offset, UInt32 size)
        {
            // The buffer is always 4 bytes, but only size bytes are read into it. The unused high
            // bytes stay zero, so ToUInt16 or ToUInt32 in the callers see the tile value alone.
            byte[] data = new byte[4];
            this.Read(this.GetTileAddress(block, x, y, offset, size), ref data, size);
            return data;
        }

        private bool WriteTile(UInt32 block, UInt32 x, UInt32 y, int offset, UInt32 size, UInt32 value)
        {
            byte[] data = new byte[size];
            // Copies the first size bytes of value's BitConverter bytes. On a little-endian
            // machine these are the low bytes, so 0x1234 written as one byte stores 0x34.
            Array.Copy(BitConverter.GetBytes(value), data, size);
            return this.Write(this.GetTileAddress(block, x, y, offset, size), ref data);
        }

        public byte ReadTileU8(UInt32 block, UInt32 x, UInt32 y, int offset)
        {
            return this.ReadTile(block, x, y, offset, 1)[0];
        }

        public UInt16 ReadTileU16(UInt32 block, UInt32 x, UInt32 y, int offset)
        {
            return BitConverter.ToUInt16(this.ReadTile(block, x, y, offset, 2), 0);
        }

        public UInt32 ReadTileU32(UInt32 block, UInt32 x, UInt32 y, int offset)
        {
            return BitConverter.ToUInt32(this.ReadTile(block, x, y, offset, 4), 0);
        }

        public bool WriteTileU8(UInt32 block, UInt32 x, UInt32 y, int offset, byte value)
        {
            return this.WriteTile(block, x, y, offset, 1, value);
        }

        public bool WriteTileU16(UInt32 block, UInt32 x, UInt32 y, int offset, UInt16 value)
        {
            return this.WriteTile(block, x, y, offset, 2, value);
        }

        public bool WriteTileU32(UInt32 block, UInt32 x, UInt32 y, int offset, UInt32 value)
        {
            return this.WriteTile(block, x, y, offset, 4, value);
        }
    }
}
