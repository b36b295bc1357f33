/*
 * Dialog that offers units in a drop-down list. The choice comes back as the dialog result: Yes
 * for Heal, No for Hurt and Cancel for Cancel. Enter presses Heal and Escape cancels.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Gibbed.DwarfFortress.Tools.Heal
{
    public class UnitPicker : Form
    {
        private System.ComponentModel.IContainer components;
        private Button cancelButton;
        private Button healButton;
        private Button hurtButton;
        public ComboBox unitList;

        public UnitPicker()
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.unitList = new ComboBox();
            this.cancelButton = new Button();
            this.healButton = new Button();
            this.hurtButton = new Button();
            this.SuspendLayout();
            //
            // unitList
            //
            this.unitList.DropDownStyle = ComboBoxStyle.DropDownList;
            this.unitList.FormattingEnabled = true;
            this.unitList.Location = new Point(12, 12);
            this.unitList.Name = "unitList";
            this.unitList.Size = new Size(288, 21);
            this.unitList.TabIndex = 0;
            //
            // cancelButton
            //
            this.cancelButton.Cursor = Cursors.Hand;
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new Point(225, 39);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new Size(75, 23);
            this.cancelButton.TabIndex = 1;
            this.cancelButton.Text = "&Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            //
            // healButton
            //
            this.healButton.Cursor = Cursors.Hand;
            this.healButton.DialogResult = DialogResult.Yes;
            this.healButton.Location = new Point(144, 39);
            this.healButton.Name = "healButton";
            this.healButton.Size = new Size(75, 23);
            this.healButton.TabIndex = 0;
            this.healButton.Text = "&Heal";
            this.healButton.UseVisualStyleBackColor = true;
            //
            // hurtButton
            //
            this.hurtButton.Cursor = Cursors.Hand;
            this.hurtButton.DialogResult = DialogResult.No;
            this.hurtButton.Location = new Point(63, 39);
            this.hurtButton.Name = "hurtButton";
            this.hurtButton.Size = new Size(75, 23);
            this.hurtButton.TabIndex = 2;
            this.hurtButton.Text = "Hu&rt";
            this.hurtButton.UseVisualStyleBackColor = true;
            //
            // UnitPicker
            //
            this.AcceptButton = this.healButton;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(312, 71);
            this.Controls.Add(this.hurtButton);
            this.Controls.Add(this.healButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.unitList);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UnitPicker";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Heal";
            this.ResumeLayout(false);
        }
    }
}
