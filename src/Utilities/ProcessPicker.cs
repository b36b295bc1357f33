/*
 * Fills a list with one row per process, showing its id and name and keeping each Process in the
 * row's Tag. It then shows itself modally and returns the Tag of the chosen row.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace Gibbed.DwarfFortress.Utilities
{
    /// <summary>
    /// Asks which of several game processes to use. Pick returns null on Cancel.
    /// </summary>
    public class ProcessPicker : Form
    {
        private System.ComponentModel.IContainer components = null;
        private ListView processList;
        private ColumnHeader columnId;
        private ColumnHeader columnName;
        private Button okButton;
        private Button cancelButton;

        public ProcessPicker()
        {
            this.InitializeComponent();
        }

        public Process Pick(Process[] processes)
        {
            // Clearing first lets the same picker be reused across calls.
            this.processList.Items.Clear();
            foreach (Process process in processes)
            {
                var item = new ListViewItem(process.Id.ToString());
                item.SubItems.Add(process.ProcessName);
                item.Tag = process;
                this.processList.Items.Add(item);
            }

            // Preselecting the first row lets Enter accept it at once. An empty array leaves
            // nothing selected, so OK still returns null.
            if (this.processList.Items.Count > 0)
            {
                this.processList.Items[0].Selected = true;
            }

            // MultiSelect is off, so this count check fails only when no row is selected.
            if (this.ShowDialog() != DialogResult.OK ||
                this.processList.SelectedItems.Count != 1)
            {
                return null;
            }

            return this.processList.SelectedItems[0].Tag as Process;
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
            this.processList = new System.Windows.Forms.ListView();
            this.columnId = new System.Windows.Forms.ColumnHeader();
            this.columnName = new System.Windows.Forms.ColumnHeader();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // processList
            // 
            this.processList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnId,
            this.columnName});
            this.processList.FullRowSelect = true;
            this.processList.HideSelection = false;
            this.processList.Location = new System.Drawing.Point(12, 12);
            this.processList.MultiSelect = false;
            this.processList.Name = "processList";
            this.processList.Size = new System.Drawing.Size(288, 159);
            this.processList.TabIndex = 0;
            this.processList.UseCompatibleStateImageBehavior = false;
            this.processList.View = System.Windows.Forms.View.Details;
            // 
            // columnId
            // 
            this.columnId.Text = "Process ID";
            this.columnId.Width = 80;
            // 
            // columnName
            // 
            this.columnName.Text = "Name";
            this.columnName.Width = 180;
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(143, 177);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 1;
            this.okButton.Text = "&OK";
            this.okButton.UseVisualStyleBackColor = true;
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(224, 177);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Text = "&Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // ProcessPicker
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(312, 212);
            this.Controls.Add(this.processList);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProcessPicker";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Select Process";
            this.ResumeLayout(false);
        }
    }
}
