namespace Gibbed.DwarfFortress.Tools
{
    partial class Tweak
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Tweak));
            this.moduleList = new System.Windows.Forms.ListView();
            this.columnModuleName = new System.Windows.Forms.ColumnHeader();
            this.columnModuleVersion = new System.Windows.Forms.ColumnHeader();
            this.columnModuleAuthor = new System.Windows.Forms.ColumnHeader();
            this.moduleIcons = new System.Windows.Forms.ImageList(this.components);
            this.activateButton = new System.Windows.Forms.Button();
            this.exitButton = new System.Windows.Forms.Button();
            this.processCheckTimer = new System.Windows.Forms.Timer(this.components);
            this.versionLabel = new System.Windows.Forms.LinkLabel();
            this.moduleInformation = new System.Windows.Forms.Panel();
            this.moduleLink = new System.Windows.Forms.LinkLabel();
            this.moduleDescription = new System.Windows.Forms.Label();
            this.tweakMenu = new System.Windows.Forms.MenuStrip();
            this.fileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.activateModuleMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.exitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.logMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.moduleInformation.SuspendLayout();
            this.tweakMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // moduleList
            // 
            this.moduleList.Alignment = System.Windows.Forms.ListViewAlignment.Left;
            this.moduleList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.moduleList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnModuleName,
            this.columnModuleVersion,
            this.columnModuleAuthor});
            this.moduleList.FullRowSelect = true;
            this.moduleList.Location = new System.Drawing.Point(0, 24);
            this.moduleList.MultiSelect = false;
            this.moduleList.Name = "moduleList";
            this.moduleList.ShowGroups = false;
            this.moduleList.Size = new System.Drawing.Size(472, 194);
            this.moduleList.SmallImageList = this.moduleIcons;
            this.moduleList.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.moduleList.TabIndex = 0;
            this.moduleList.UseCompatibleStateImageBehavior = false;
            this.moduleList.View = System.Windows.Forms.View.Details;
            this.moduleList.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.moduleList_MouseDoubleClick);
            this.moduleList.SelectedIndexChanged += new System.EventHandler(this.moduleList_SelectedIndexChanged);
            // 
            // columnModuleName
            // 
            this.columnModuleName.Text = "Module";
            this.columnModuleName.Width = 208;
            // 
            // columnModuleVersion
            // 
            this.columnModuleVersion.Text = "Version";
            this.columnModuleVersion.Width = 51;
            // 
            // columnModuleAuthor
            // 
            this.columnModuleAuthor.Text = "Author";
            this.columnModuleAuthor.Width = 184;
            // 
            // moduleIcons
            // 
            this.moduleIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("moduleIcons.ImageStream")));
            this.moduleIcons.TransparentColor = System.Drawing.Color.Transparent;
            this.moduleIcons.Images.SetKeyName(0, "red.png");
            this.moduleIcons.Images.SetKeyName(1, "green.png");
            // 
            // activateButton
            // 
            this.activateButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.activateButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.activateButton.Enabled = false;
            this.activateButton.Location = new System.Drawing.Point(304, 257);
            this.activateButton.Name = "activateButton";
            this.activateButton.Size = new System.Drawing.Size(75, 23);
            this.activateButton.TabIndex = 1;
            this.activateButton.Text = "&Activate";
            this.activateButton.UseVisualStyleBackColor = true;
            this.activateButton.Click += new System.EventHandler(this.activateButton_Click);
            // 
            // exitButton
            // 
            this.exitButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.exitButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.exitButton.Location = new System.Drawing.Point(385, 257);
            this.exitButton.Name = "exitButton";
            this.exitButton.Size = new System.Drawing.Size(75, 23);
            this.exitButton.TabIndex = 3;
            this.exitButton.Text = "E&xit";
            this.exitButton.UseVisualStyleBackColor = true;
            this.exitButton.Click += new System.EventHandler(this.exitButton_Click);
            // 
            // processCheckTimer
            // 
            this.processCheckTimer.Enabled = true;
            this.processCheckTimer.Tick += new System.EventHandler(this.processCheckTimer_Tick);
            // 
            // versionLabel
            // 
            this.versionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.versionLabel.AutoSize = true;
            this.versionLabel.LinkArea = new System.Windows.Forms.LinkArea(0, 0);
            this.versionLabel.Location = new System.Drawing.Point(7, 262);
            this.versionLabel.Name = "versionLabel";
            this.versionLabel.Size = new System.Drawing.Size(60, 15);
            this.versionLabel.TabIndex = 5;
            this.versionLabel.Text = "<version>";
            this.versionLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.versionLabel_LinkClicked);
            // 
            // moduleInformation
            // 
            this.moduleInformation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.moduleInformation.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.moduleInformation.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.moduleInformation.Controls.Add(this.moduleLink);
            this.moduleInformation.Controls.Add(this.moduleDescription);
            this.moduleInformation.Location = new System.Drawing.Point(0, 224);
            this.moduleInformation.Name = "moduleInformation";
            this.moduleInformation.Size = new System.Drawing.Size(472, 27);
            this.moduleInformation.TabIndex = 6;
            // 
            // moduleLink
            // 
            this.moduleLink.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.moduleLink.Location = new System.Drawing.Point(427, 0);
            this.moduleLink.Name = "moduleLink";
            this.moduleLink.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.moduleLink.Size = new System.Drawing.Size(34, 23);
            this.moduleLink.TabIndex = 1;
            this.moduleLink.TabStop = true;
            this.moduleLink.Text = "www";
            this.moduleLink.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.moduleLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.moduleLink_LinkClicked);
            // 
            // moduleDescription
            // 
            this.moduleDescription.Location = new System.Drawing.Point(5, 0);
            this.moduleDescription.Name = "moduleDescription";
            this.moduleDescription.Size = new System.Drawing.Size(413, 23);
            this.moduleDescription.TabIndex = 0;
            this.moduleDescription.Text = "<description>";
            this.moduleDescription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tweakMenu
            // 
            this.tweakMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileMenuItem,
            this.viewMenuItem});
            this.tweakMenu.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.tweakMenu.Location = new System.Drawing.Point(0, 0);
            this.tweakMenu.Name = "tweakMenu";
            this.tweakMenu.Size = new System.Drawing.Size(472, 24);
            this.tweakMenu.TabIndex = 7;
            this.tweakMenu.Text = "tweakMenu";
            // 
            // fileMenuItem
            // 
            this.fileMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.activateModuleMenuItem,
            this.toolStripMenuItem1,
            this.exitMenuItem});
            this.fileMenuItem.Name = "fileMenuItem";
            this.fileMenuItem.Size = new System.Drawing.Size(40, 20);
            this.fileMenuItem.Text = "&File";
            // 
            // activateModuleMenuItem
            // 
            this.activateModuleMenuItem.Name = "activateModuleMenuItem";
            this.activateModuleMenuItem.Size = new System.Drawing.Size(166, 22);
            this.activateModuleMenuItem.Text = "&Activate Module";
            this.activateModuleMenuItem.Click += new System.EventHandler(this.activateModuleMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(163, 6);
            // 
            // exitMenuItem
            // 
            this.exitMenuItem.Name = "exitMenuItem";
            this.exitMenuItem.Size = new System.Drawing.Size(166, 22);
            this.exitMenuItem.Text = "E&xit";
            this.exitMenuItem.Click += new System.EventHandler(this.exitMenuItem_Click);
            // 
            // viewMenuItem
            // 
            this.viewMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.logMenuItem});
            this.viewMenuItem.Name = "viewMenuItem";
            this.viewMenuItem.Size = new System.Drawing.Size(48, 20);
            this.viewMenuItem.Text = "&View";
            // 
            // logMenuItem
            // 
            this.logMenuItem.Name = "logMenuItem";
            this.logMenuItem.Size = new System.Drawing.Size(96, 22);
            this.logMenuItem.Text = "&Log";
            this.logMenuItem.Click += new System.EventHandler(this.logMenuItem_Click);
            // 
            // Tweak
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(472, 292);
            this.Controls.Add(this.moduleInformation);
            this.Controls.Add(this.versionLabel);
            this.Controls.Add(this.exitButton);
            this.Controls.Add(this.activateButton);
            this.Controls.Add(this.moduleList);
            this.Controls.Add(this.tweakMenu);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.tweakMenu;
            this.Name = "Tweak";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Gibbed's Dwarf Fortress Tweak";
            this.Load += new System.EventHandler(this.Tweak_Load);
            this.moduleInformation.ResumeLayout(false);
            this.tweakMenu.ResumeLayout(false);
            this.tweakMenu.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ListView moduleList;
        private System.Windows.Forms.Button activateButton;
        private System.Windows.Forms.Button exitButton;
        private System.Windows.Forms.ColumnHeader columnModuleName;
        private System.Windows.Forms.ColumnHeader columnModuleAuthor;
        private System.Windows.Forms.ColumnHeader columnModuleVersion;
        private System.Windows.Forms.ImageList moduleIcons;
        private System.Windows.Forms.Timer processCheckTimer;
        public System.Windows.Forms.LinkLabel versionLabel;
        private System.Windows.Forms.Panel moduleInformation;
        private System.Windows.Forms.Label moduleDescription;
        private System.Windows.Forms.LinkLabel moduleLink;
        private System.Windows.Forms.MenuStrip tweakMenu;
        private System.Windows.Forms.ToolStripMenuItem fileMenuItem;
        private System.Windows.Forms.ToolStripMenuItem activateModuleMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem exitMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewMenuItem;
        private System.Windows.Forms.ToolStripMenuItem logMenuItem;
    }
}
