/*
 * Lets the user toggle automatic game selection and move module names between a shown list and a
 * hidden list with the > and < buttons. The form keeps no state of its own. OK and Cancel only
 * close it with that result, so the lists still hold the user's moves after Cancel.
 */
using System;
using System.Windows.Forms;

namespace Gibbed.DwarfFortress.Tweak
{
    /// <summary>
    /// Edits the configuration: automatic process selection and which modules are shown. The
    /// caller fills the controls and reads them back after OK.
    /// </summary>
    public class OptionsBox : Form
    {
        private System.ComponentModel.IContainer components = null;
        public CheckBox autoSelectProcessCheckBox;
        public ListBox shownList;
        public ListBox hiddenList;
        private Label shownLabel;
        private Label hiddenLabel;
        private Button hideButton;
        private Button showButton;
        private Button okButton;
        private Button cancelButton;

        public OptionsBox()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Does nothing when no entry is selected. Otherwise the same object leaves one list and is
        /// appended to the end of the other, so the order follows the moves and not the starting
        /// order.
        /// </summary>
        private void MoveSelected(ListBox from, ListBox to)
        {
            if (from.SelectedItem == null)
            {
                return;
            }

            object item = from.SelectedItem;
            from.Items.Remove(item);
            to.Items.Add(item);
        }

        private void hideButton_Click(object sender, EventArgs e)
        {
            this.MoveSelected(this.shownList, this.hiddenList);
        }

        private void showButton_Click(object sender, EventArgs e)
        {
            this.MoveSelected(this.hiddenList, this.shownList);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.autoSelectProcessCheckBox = new System.Windows.Forms.CheckBox();
            this.shownLabel = new System.Windows.Forms.Label();
            this.shownList = new System.Windows.Forms.ListBox();
            this.hiddenLabel = new System.Windows.Forms.Label();
            this.hiddenList = new System.Windows.Forms.ListBox();
            this.hideButton = new System.Windows.Forms.Button();
            this.showButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // autoSelectProcessCheckBox
            // 
            this.autoSelectProcessCheckBox.AutoSize = true;
            this.autoSelectProcessCheckBox.Location = new System.Drawing.Point(12, 12);
            this.autoSelectProcessCheckBox.Name = "autoSelectProcessCheckBox";
            this.autoSelectProcessCheckBox.TabIndex = 0;
            this.autoSelectProcessCheckBox.Text = "&Automatically select the game at start";
            this.autoSelectProcessCheckBox.UseVisualStyleBackColor = true;
            // 
            // shownLabel
            // 
            this.shownLabel.Location = new System.Drawing.Point(12, 40);
            this.shownLabel.Name = "shownLabel";
            this.shownLabel.Size = new System.Drawing.Size(160, 16);
            this.shownLabel.Text = "Shown modules";
            // 
            // shownList
            // 
            this.shownList.Location = new System.Drawing.Point(12, 60);
            this.shownList.Name = "shownList";
            this.shownList.Size = new System.Drawing.Size(160, 160);
            this.shownList.TabIndex = 1;
            // 
            // hiddenLabel
            // 
            this.hiddenLabel.Location = new System.Drawing.Point(230, 40);
            this.hiddenLabel.Name = "hiddenLabel";
            this.hiddenLabel.Size = new System.Drawing.Size(160, 16);
            this.hiddenLabel.Text = "Hidden modules";
            // 
            // hiddenList
            // 
            this.hiddenList.Location = new System.Drawing.Point(230, 60);
            this.hiddenList.Name = "hiddenList";
            this.hiddenList.Size = new System.Drawing.Size(160, 160);
            this.hiddenList.TabIndex = 4;
            // 
            // hideButton
            // 
            this.hideButton.Location = new System.Drawing.Point(180, 100);
            this.hideButton.Name = "hideButton";
            this.hideButton.Size = new System.Drawing.Size(42, 23);
            this.hideButton.TabIndex = 2;
            this.hideButton.Text = ">";
            this.hideButton.UseVisualStyleBackColor = true;
            this.hideButton.Click += new System.EventHandler(this.hideButton_Click);
            // 
            // showButton
            // 
            this.showButton.Location = new System.Drawing.Point(180, 130);
            this.showButton.Name = "showButton";
            this.showButton.Size = new System.Drawing.Size(42, 23);
            this.showButton.TabIndex = 3;
            this.showButton.Text = "<";
            this.showButton.UseVisualStyleBackColor = true;
            this.showButton.Click += new System.EventHandler(this.showButton_Click);
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(234, 230);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 5;
            this.okButton.Text = "&OK";
            this.okButton.UseVisualStyleBackColor = true;
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(315, 230);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 6;
            this.cancelButton.Text = "&Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // OptionsBox
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(402, 265);
            this.Controls.Add(this.autoSelectProcessCheckBox);
            this.Controls.Add(this.shownLabel);
            this.Controls.Add(this.shownList);
            this.Controls.Add(this.hideButton);
            this.Controls.Add(this.showButton);
            this.Controls.Add(this.hiddenLabel);
            this.Controls.Add(this.hiddenList);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OptionsBox";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Options";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
