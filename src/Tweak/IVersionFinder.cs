/*
 * Resolves a game process or an executable hash to a known version; GameVersionLoader implements
 * it and returns null for unknown hashes.
 */
using System;
using System.Diagnostics;

namespace Gibbed.DwarfFortress.Tweak
{
    public interface IVersionFinder
    {
        String GetProcessHash(Process process);
        Gibbed.DwarfFortress.Utilities.IVersion GetProcessVersion(Process process);
        Gibbed.DwarfFortress.Utilities.IVersion GetVersionFromHash(String hash);
    }
}
