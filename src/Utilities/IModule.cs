using System;

namespace Gibbed.DwarfFortress.Utilities
{
    /// <summary>
    /// A module that a host lists and runs on the game. Hosts find implementations by this
    /// interface's full name.
    /// </summary>
    public interface IModule
    {
        Guid Id { get; }
        string Name { get; }
        string Description { get; }
        string Author { get; }
        string Website { get; }
        Version Version { get; }
        bool HideIfUnsupported { get; }
        bool SupportsMode(ModuleMode mode);
        bool SupportsVersion(IVersion version);
        void Run(ModuleMode mode, IVersion version, IMemory memory, ILogger log, string[] args);
    }
}
