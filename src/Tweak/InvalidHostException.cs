/*
 * Thrown when the host cannot load its startup data, such as versions.xml. It derives from
 * InvalidOperationException and offers the three usual constructors.
 */
using System;

namespace Gibbed.DwarfFortress.Tweak
{
    public class InvalidHostException : InvalidOperationException
    {
        public InvalidHostException()
            : base()
        {
        }

        public InvalidHostException(string message)
            : base(message)
        {
        }

        public InvalidHostException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
