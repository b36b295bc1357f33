/*
 * Collects log lines in a two-column list, with the level name beside the formatted message, and
 * implements ILogger so a host can log to it. Lines are only ever added, so the list grows for as
 * long as the window exists.
 */
using System;
using System.Windows.Forms;

namespace Gibbed.DwarfFortress.Utilities
{
    /// <summary>
    /// The window that a host logs to. Closing it only hides it, so it shows every line again
    /// when it is opened next.
    /// </summary>
    public class LogViewer : Form, ILogger
    {
        private System.ComponentModel.IContainer components = null;
        private ListView logList;
        private ColumnHeader columnLevel;
        private ColumnHeader columnMessage;

        public LogViewer()
        {
            this.InitializeComponent();
        }

        public void Add(LogLevel level, string format, params object[] args)
        {
            var item = new ListViewItem(level.ToString());
            // string.Format fills the placeholders in format from args, in order.
            item.SubItems.Add(string.Format(format, args));
            this.logList.Items.Add(item);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Only a close by the user is turned into Hide. Closes for shutdown or by an owner go
            // through and end the form.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                this.Hide();
                return;
            }

            base.OnFormClosing(e);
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
            this.logList = new System.Windows.Forms.ListView();
            this.columnLevel = new System.Windows.Forms.ColumnHeader();
            this.columnMessage = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // logList
            // 
            this.logList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnLevel,
            this.columnMessage});
            this.logList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.logList.FullRowSelect = true;
            this.logList.Name = "logList";
            this.logList.TabIndex = 0;
            this.logList.UseCompatibleStateImageBehavior = false;
            this.logList.View = System.Windows.Forms.View.Details;
            // 
            // columnLevel
            // 
            this.columnLevel.Text = "Level";
            this.columnLevel.Width = 70;
            // 
            // columnMessage
            // 
            this.columnMessage.Text = "Message";
            this.columnMessage.Width = 480;
            // 
            // LogViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(560, 300);
            this.Controls.Add(this.logList);
            this.Name = "LogViewer";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Log";
            this.ResumeLayout(false);
        }
    }
}
