/*
 * Pairs an address with a name. The display text falls back to the address as eight hex digits
 * when the name is empty.
 */
using System;

namespace Gibbed.DwarfFortress.Tools.Heal
{
    public struct Unit
    {
        public UInt32 Address;
        public String Name;

        public override String ToString()
        {
            if (this.Name.Length == 0)
            {
                return String.Format("(no name, {0:X8})", this.Address);
            }

            return this.Name;
        }
    }
}
