/*
 * Read-only view of the host: its base directory, version finder and loaded modules.
 */
using System;
using Gibbed.DwarfFortress.Utilities;

namespace Gibbed.DwarfFortress.Tweak
{
    public interface IHost
    {
        String BasePath { get; }
        IVersionFinder VersionFinder { get; }
        IModule[] Modules { get; }
    }
}
