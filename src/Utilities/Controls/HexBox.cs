/*
 * Backs each hex box with a UInt32 whose hex text is padded to two digits per byte. Code sets the
 * value through RawValue, which rewrites the text. Typing goes the other way: OnTextChanged parses
 * the text back into the number. Either path raises ValueChanged only when the number really
 * differs, and the subclasses narrow the value to a byte, a UInt16 or a UInt32.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Gibbed.DwarfFortress.Utilities.Controls
{
    /// <summary>
    /// A text box that shows a number of a fixed byte count in hex and takes edits to it.
    /// ValueChanged is raised whenever the value changes, by the user or by code.
    /// </summary>
    public abstract class HexBox : TextBox
    {
        private readonly int Digits;
        private UInt32 _RawValue;

        public event EventHandler ValueChanged;

        public int BytesPerLine { get; set; }
        public Color LineInfoForeColor { get; set; }
        public Color ShadowSelectionColor { get; set; }

        protected HexBox(int size)
        {
            // Two hex digits per byte. MaxLength keeps typed text within the type's range, so a
            // U16 box takes at most FFFF.
            this.Digits = size * 2;
            this.MaxLength = this.Digits;
            this.CharacterCasing = CharacterCasing.Upper;
            this.Text = this._RawValue.ToString("X" + this.Digits);
        }

        protected UInt32 RawValue
        {
            get { return this._RawValue; }
            set
            {
                if (value == this._RawValue)
                {
                    return;
                }

                this._RawValue = value;
                // Setting Text calls OnTextChanged, but _RawValue already equals the parsed text
                // by then, so the event is raised once, from the next line.
                this.Text = value.ToString("X" + this.Digits);
                this.OnValueChanged(EventArgs.Empty);
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);

            UInt32 value;
            // Text that does not parse, such as an empty box, leaves the last value in place and
            // raises nothing.
            if (UInt32.TryParse(this.Text, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out value) == true &&
                value != this._RawValue)
            {
                this._RawValue = value;
                this.OnValueChanged(EventArgs.Empty);
            }
        }

        protected virtual void OnValueChanged(EventArgs e)
        {
            if (this.ValueChanged != null)
            {
                this.ValueChanged(this, e);
            }
        }
    }

    public class U8HexBox : HexBox
    {
        public U8HexBox() : base(1)
        {
        }

        public byte Value
        {
            get { return (byte)this.RawValue; }
            set { this.RawValue = value; }
        }
    }

    public class U16HexBox : HexBox
    {
        public U16HexBox() : base(2)
        {
        }

        public UInt16 Value
        {
            get { return (UInt16)this.RawValue; }
            set { this.RawValue = value; }
        }
    }

    public class U32HexBox : HexBox
    {
        public U32HexBox() : base(4)
        {
        }

        public UInt32 Value
        {
            get { return this.RawValue; }
            set { this.RawValue = value; }
        }
    }
}
