namespace Gibbed.DwarfFortress.Utilities
{
    /// <summary>
    /// The kinds of host run that a module can take part in.
    /// </summary>
    public enum ModuleMode
    {
        Exploit,
        Debug,
        Stand,
        RunOnce,
        Legends,
    }
}
