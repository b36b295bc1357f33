using System;

namespace Gibbed.DwarfFortress.Utilities
{
    /// <summary>
    /// The game's memory. The game is a 32-bit program, so addresses and pointers are 32-bit.
    /// </summary>
    public interface IMemory
    {
        UInt32 MainModuleAddress { get; }
        UInt32 MainModuleSize { get; }

        bool Suspend();
        bool Resume();

        bool Read(UInt32 address, ref byte[] buffer);
        bool Read(UInt32 address, ref byte[] buffer, UInt32 size);
        bool Write(UInt32 address, ref byte[] data);

        UInt32 ReadU32(UInt32 address);
        Int32 ReadS32(UInt32 address);
        bool WriteU16(UInt32 address, UInt16 value);
        string ReadString(UInt32 address);
        MemoryVector ReadVector(UInt32 address, bool readData);

        UInt32 GetTileBlockAddress(UInt32 mapData, UInt32 xCount, UInt32 yCount, UInt32 zCount, UInt32 x, UInt32 y, UInt32 z);
        byte ReadTileU8(UInt32 block, UInt32 x, UInt32 y, int offset);
        UInt16 ReadTileU16(UInt32 block, UInt32 x, UInt32 y, int offset);
        UInt32 ReadTileU32(UInt32 block, UInt32 x, UInt32 y, int offset);
        bool WriteTileU8(UInt32 block, UInt32 x, UInt32 y, int offset, byte value);
        bool WriteTileU16(UInt32 block, UInt32 x, UInt32 y, int offset, UInt16 value);
        bool WriteTileU32(UInt32 block, UInt32 x, UInt32 y, int offset, UInt32 value);
    }

    /// <summary>
    /// A std::vector of the game: Start and End pointers, Size = End - Start bytes, and Data
    /// holding those bytes when they were read.
    /// </summary>
    public class MemoryVector
    {
        public UInt32 Start;
        public UInt32 End;
        public UInt32 Size;
        public byte[] Data;
    }
}
