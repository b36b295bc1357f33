/*
 * Shows a block of text in a resizable, scrollable dialog and reports how the user closed it.
 */
using System.Windows.Forms;
namespace Gibbed.DwarfFortress.Tools
{
    public partial class LookupForm : Form
    {
        public LookupForm()
        {
            InitializeComponent();
        }

        public DialogResult ShowResult(string result)
        {
            this.resultText.Text = result;
            // Blocks until closed; the Close button or Escape returns DialogResult.Cancel.
            return this.ShowDialog();
        }
    }
}
