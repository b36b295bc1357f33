using System;

namespace Gibbed.DwarfFortress.Utilities
{
    /// <summary>
    /// One game build with its named addresses and offsets.
    /// </summary>
    public interface IVersion
    {
        String Name { get; }
        bool HasAddress(String name);
        uint GetAddress(String name);
        bool HasOffset(String name);
        int GetOffset(String name);
    }
}
