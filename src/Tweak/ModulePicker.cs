/*
 * A Windows Forms main window that lists plugin modules from the host, lets the user attach to a
 * running game process, identifies the game's version by hashing the process, and runs a chosen
 * module against that process's memory. On load it reads the XML settings and fills the list with
 * modules that support exploit mode and are not hidden. If the settings allow it, it also selects
 * the first matching process automatically. The Game pair drives what follows: RevalidateModules
 * colours rows from it, activation requires it, and a timer clears it when the process exits.
 * Settings are saved on close and edited through the options dialog, which rebuilds the list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using Gibbed.DwarfFortress.Tweak.Properties;
using Gibbed.DwarfFortress.Utilities;
using Timer = System.Windows.Forms.Timer;

namespace Gibbed.DwarfFortress.Tweak
{
	/// <summary>
	/// Main form; the IHost passed in supplies the module set, the base path for the settings file
	/// and the version finder.
	/// </summary>
	public class ModulePicker : Form
	{
		#region Fields
		/// <summary>
		/// Created with the form and reused for its whole life; onOpenLog shows this one instance
		/// and Log hands it out as the logger.
		/// </summary>
		private LogViewer _LogViewer = new LogViewer();
		/// <summary>
		/// Stays null until onLoad calls LoadConfiguration; BuildModuleList and onOpenOptions
		/// dereference it, so neither may run before that.
		/// </summary>
		private ConfigurationData Configuration;
		/// <summary>
		/// A struct held in a field, so statements like this.Game.Process = ... change the form's
		/// copy in place; a local copy would not carry updates back.
		/// </summary>
		private GameInstance Game;
		/// <summary>
		/// Source of Modules, BasePath and VersionFinder for every method below.
		/// </summary>
		private IHost Host;
		#endregion

		#region Controls
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ImageList moduleIcons;
		/// <summary>
		/// Enabled from InitializeComponent at the timer's default interval; each tick checks
		/// whether the selected process has exited.
		/// </summary>
		private Timer processCheckTimer;
		private System.Windows.Forms.ContextMenuStrip moduleMenuStrip;
		private System.Windows.Forms.ToolStripMenuItem visitWebsiteMenuItem;
		private System.Windows.Forms.MenuStrip menuStrip;
		private System.Windows.Forms.ToolStripMenuItem fileMenuItem;
		private System.Windows.Forms.ToolStripMenuItem selectProcessMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem activateModuleMenuItem;
		private System.Windows.Forms.ToolStripMenuItem exitMenuItem;
		private System.Windows.Forms.ToolStripMenuItem toolsMenuItem;
		private System.Windows.Forms.ToolStripMenuItem logMenuItem;
		private System.Windows.Forms.ToolStripMenuItem helpMenuItem;
		private System.Windows.Forms.ToolStripMenuItem aboutMenuItem;
		private System.Windows.Forms.ToolStrip toolStrip;
		private System.Windows.Forms.ToolStripButton selectProcessButton;
		private System.Windows.Forms.ToolStripButton activateModuleButton;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripButton logButton;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripButton aboutButton;
		private System.Windows.Forms.ListView moduleList;
		private System.Windows.Forms.ColumnHeader columnModuleName;
		private System.Windows.Forms.ColumnHeader columnModuleVersion;
		private System.Windows.Forms.ColumnHeader columnModuleDescription;
		private System.Windows.Forms.ColumnHeader columnModuleAuthor;
		private System.Windows.Forms.StatusStrip statusStrip;
		private System.Windows.Forms.ToolStripStatusLabel processStatusLabel;
		private System.Windows.Forms.ToolStripMenuItem optionsMenuItem;
		private System.Windows.Forms.ToolStripButton optionsButton;
		private System.Windows.Forms.ToolStripMenuItem bay12GamesMenuItem;
		private System.Windows.Forms.ToolStripMenuItem wikiMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem wikiArticleMenuItem;
		private System.Windows.Forms.ToolStripMenuItem activateModuleMenuItem2;
		#endregion

		#region Properties
		public LogViewer LogViewer
		{
			get { return this._LogViewer; }
		}

		/// <summary>
		/// The same LogViewer instance typed as ILogger; onActivateModule passes it to modules so
		/// their output lands in the viewer.
		/// </summary>
		public ILogger Log
		{
			get { return this.LogViewer; }
		}
		#endregion

		#region Structs
		/// <summary>
		/// Process and Version are set and cleared together; null in both means no game is
		/// selected.
		/// </summary>
		private struct GameInstance
		{
			public Process Process;
			public IVersion Version;
		}
		#endregion

		#region BootStrap
		/// <summary>
		/// Only stores the host and builds the controls; settings and the module list are filled
		/// later in onLoad.
		/// </summary>
		public ModulePicker(IHost host)
		{
			this.Host = host;
			this.InitializeComponent();
		}
		#endregion

		#region Designer
		/// <summary>
		/// Builds all controls and wires their events. Select-process is bound to both a menu item
		/// and a toolbar button. Activation is bound to a menu item, a toolbar button, the context
		/// menu and the list's ItemActivate. The moduleIcons images at indices 0, 1 and 2 are the
		/// ones RevalidateModules assigns. The list sorts ascending and allows a single selection.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ModulePicker));
			this.moduleIcons = new System.Windows.Forms.ImageList(this.components);
			this.processCheckTimer = new Timer(this.components);
			this.moduleMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.visitWebsiteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.menuStrip = new System.Windows.Forms.MenuStrip();
			this.fileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.selectProcessMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.activateModuleMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
			this.exitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.logMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.optionsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.helpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.bay12GamesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.wikiMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.wikiArticleMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.aboutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStrip = new System.Windows.Forms.ToolStrip();
			this.selectProcessButton = new System.Windows.Forms.ToolStripButton();
			this.activateModuleButton = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.logButton = new System.Windows.Forms.ToolStripButton();
			this.optionsButton = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.aboutButton = new System.Windows.Forms.ToolStripButton();
			this.moduleList = new System.Windows.Forms.ListView();
			this.columnModuleName = new System.Windows.Forms.ColumnHeader();
			this.columnModuleVersion = new System.Windows.Forms.ColumnHeader();
			this.columnModuleDescription = new System.Windows.Forms.ColumnHeader();
			this.columnModuleAuthor = new System.Windows.Forms.ColumnHeader();
			this.statusStrip = new System.Windows.Forms.StatusStrip();
			this.processStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
			this.activateModuleMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
			this.moduleMenuStrip.SuspendLayout();
			this.menuStrip.SuspendLayout();
			this.toolStrip.SuspendLayout();
			this.statusStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// moduleIcons
			// 
			this.moduleIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("moduleIcons.ImageStream")));
			this.moduleIcons.TransparentColor = System.Drawing.Color.Transparent;
			this.moduleIcons.Images.SetKeyName(0, "icon_blue.png");
			this.moduleIcons.Images.SetKeyName(1, "icon_red.png");
			this.moduleIcons.Images.SetKeyName(2, "icon_green.png");
			// 
			// processCheckTimer
			// 
			this.processCheckTimer.Enabled = true;
			this.processCheckTimer.Tick += new System.EventHandler(this.processCheckTimer_Tick);
			// 
			// moduleMenuStrip
			// 
			this.moduleMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.activateModuleMenuItem2,
				this.visitWebsiteMenuItem});
			this.moduleMenuStrip.Name = "contextMenuStrip1";
			resources.ApplyResources(this.moduleMenuStrip, "moduleMenuStrip");
			// 
			// visitWebsiteMenuItem
			// 
			this.visitWebsiteMenuItem.Image = Resources.WebsiteIcon;
			this.visitWebsiteMenuItem.Name = "visitWebsiteMenuItem";
			resources.ApplyResources(this.visitWebsiteMenuItem, "visitWebsiteMenuItem");
			this.visitWebsiteMenuItem.Click += new System.EventHandler(this.visitWebsiteMenuItem_Click);
			// 
			// menuStrip
			// 
			this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.fileMenuItem,
				this.toolsMenuItem,
				this.helpMenuItem});
			resources.ApplyResources(this.menuStrip, "menuStrip");
			this.menuStrip.Name = "menuStrip";
			// 
			// fileMenuItem
			// 
			this.fileMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.selectProcessMenuItem,
				this.activateModuleMenuItem,
				this.toolStripMenuItem1,
				this.exitMenuItem});
			this.fileMenuItem.Name = "fileMenuItem";
			resources.ApplyResources(this.fileMenuItem, "fileMenuItem");
			// 
			// selectProcessMenuItem
			// 
			this.selectProcessMenuItem.Image = Resources.SelectProcessIcon;
			this.selectProcessMenuItem.Name = "selectProcessMenuItem";
			resources.ApplyResources(this.selectProcessMenuItem, "selectProcessMenuItem");
			this.selectProcessMenuItem.Click += new System.EventHandler(this.onSelectProcess);
			// 
			// activateModuleMenuItem
			// 
			this.activateModuleMenuItem.Image = Resources.ActivateModuleIcon;
			this.activateModuleMenuItem.Name = "activateModuleMenuItem";
			resources.ApplyResources(this.activateModuleMenuItem, "activateModuleMenuItem");
			this.activateModuleMenuItem.Click += new System.EventHandler(this.onActivateModule);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
			// 
			// exitMenuItem
			// 
			this.exitMenuItem.Image = Resources.ExitIcon;
			this.exitMenuItem.Name = "exitMenuItem";
			resources.ApplyResources(this.exitMenuItem, "exitMenuItem");
			this.exitMenuItem.Click += new System.EventHandler(this.onExit);
			// 
			// toolsMenuItem
			// 
			this.toolsMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.logMenuItem,
				this.optionsMenuItem});
			this.toolsMenuItem.Name = "toolsMenuItem";
			resources.ApplyResources(this.toolsMenuItem, "toolsMenuItem");
			// 
			// logMenuItem
			// 
			this.logMenuItem.Image = Resources.LogIcon;
			this.logMenuItem.Name = "logMenuItem";
			resources.ApplyResources(this.logMenuItem, "logMenuItem");
			this.logMenuItem.Click += new System.EventHandler(this.onOpenLog);
			// 
			// optionsMenuItem
			// 
			resources.ApplyResources(this.optionsMenuItem, "optionsMenuItem");
			this.optionsMenuItem.Name = "optionsMenuItem";
			this.optionsMenuItem.Click += new System.EventHandler(this.onOpenOptions);
			// 
			// helpMenuItem
			// 
			this.helpMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.bay12GamesMenuItem,
				this.wikiMenuItem,
				this.wikiArticleMenuItem,
				this.toolStripSeparator1,
				this.aboutMenuItem});
			this.helpMenuItem.Name = "helpMenuItem";
			resources.ApplyResources(this.helpMenuItem, "helpMenuItem");
			// 
			// bay12GamesMenuItem
			// 
			this.bay12GamesMenuItem.Image = Resources.Bay12GamesIcon;
			this.bay12GamesMenuItem.Name = "bay12GamesMenuItem";
			resources.ApplyResources(this.bay12GamesMenuItem, "bay12GamesMenuItem");
			this.bay12GamesMenuItem.Click += new System.EventHandler(this.bay12GamesMenuItem_Click);
			// 
			// wikiMenuItem
			// 
			this.wikiMenuItem.Image = Resources.DwarfFortressWikiIcon;
			this.wikiMenuItem.Name = "wikiMenuItem";
			resources.ApplyResources(this.wikiMenuItem, "wikiMenuItem");
			this.wikiMenuItem.Click += new System.EventHandler(this.wikiMenuItem_Click);
			// 
			// wikiArticleMenuItem
			// 
			this.wikiArticleMenuItem.Image = Resources.TweakIcon;
			this.wikiArticleMenuItem.Name = "wikiArticleMenuItem";
			resources.ApplyResources(this.wikiArticleMenuItem, "wikiArticleMenuItem");
			this.wikiArticleMenuItem.Click += new System.EventHandler(this.wikiArticleMenuItem_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
			// 
			// aboutMenuItem
			// 
			resources.ApplyResources(this.aboutMenuItem, "aboutMenuItem");
			this.aboutMenuItem.Name = "aboutMenuItem";
			this.aboutMenuItem.Click += new System.EventHandler(this.onOpenAboutBox);
			// 
			// toolStrip
			// 
			this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.selectProcessButton,
				this.activateModuleButton,
				this.toolStripSeparator2,
				this.logButton,
				this.optionsButton,
				this.toolStripSeparator3,
				this.aboutButton});
			resources.ApplyResources(this.toolStrip, "toolStrip");
			this.toolStrip.Name = "toolStrip";
			// 
			// selectProcessButton
			// 
			this.selectProcessButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.selectProcessButton.Image = Resources.SelectProcessIcon;
			resources.ApplyResources(this.selectProcessButton, "selectProcessButton");
			this.selectProcessButton.Name = "selectProcessButton";
			this.selectProcessButton.Click += new System.EventHandler(this.onSelectProcess);
			// 
			// activateModuleButton
			// 
			this.activateModuleButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.activateModuleButton.Image = Resources.ActivateModuleIcon;
			resources.ApplyResources(this.activateModuleButton, "activateModuleButton");
			this.activateModuleButton.Name = "activateModuleButton";
			this.activateModuleButton.Click += new System.EventHandler(this.onActivateModule);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
			// 
			// logButton
			// 
			this.logButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.logButton.Image = Resources.LogIcon;
			resources.ApplyResources(this.logButton, "logButton");
			this.logButton.Name = "logButton";
			this.logButton.Click += new System.EventHandler(this.onOpenLog);
			// 
			// optionsButton
			// 
			this.optionsButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.optionsButton, "optionsButton");
			this.optionsButton.Name = "optionsButton";
			this.optionsButton.Click += new System.EventHandler(this.onOpenOptions);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
			// 
			// aboutButton
			// 
			this.aboutButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.aboutButton, "aboutButton");
			this.aboutButton.Name = "aboutButton";
			this.aboutButton.Click += new System.EventHandler(this.onOpenAboutBox);
			// 
			// moduleList
			// 
			resources.ApplyResources(this.moduleList, "moduleList");
			this.moduleList.BackgroundImageTiled = true;
			this.moduleList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.columnModuleName,
				this.columnModuleVersion,
				this.columnModuleDescription,
				this.columnModuleAuthor});
			this.moduleList.FullRowSelect = true;
			this.moduleList.MultiSelect = false;
			this.moduleList.Name = "moduleList";
			this.moduleList.ShowGroups = false;
			this.moduleList.SmallImageList = this.moduleIcons;
			this.moduleList.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.moduleList.UseCompatibleStateImageBehavior = false;
			this.moduleList.View = System.Windows.Forms.View.Details;
			this.moduleList.ItemActivate += new System.EventHandler(this.onActivateModule);
			this.moduleList.SelectedIndexChanged += new System.EventHandler(this.moduleList_SelectedIndexChanged);
			// 
			// columnModuleName
			// 
			resources.ApplyResources(this.columnModuleName, "columnModuleName");
			// 
			// columnModuleVersion
			// 
			resources.ApplyResources(this.columnModuleVersion, "columnModuleVersion");
			// 
			// columnModuleDescription
			// 
			resources.ApplyResources(this.columnModuleDescription, "columnModuleDescription");
			// 
			// columnModuleAuthor
			// 
			resources.ApplyResources(this.columnModuleAuthor, "columnModuleAuthor");
			// 
			// statusStrip
			// 
			this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.processStatusLabel});
			resources.ApplyResources(this.statusStrip, "statusStrip");
			this.statusStrip.Name = "statusStrip";
			// 
			// processStatusLabel
			// 
			this.processStatusLabel.Name = "processStatusLabel";
			resources.ApplyResources(this.processStatusLabel, "processStatusLabel");
			// 
			// activateModuleMenuItem2
			// 
			this.activateModuleMenuItem2.Image = Resources.ActivateModuleIcon;
			this.activateModuleMenuItem2.Name = "activateModuleMenuItem2";
			resources.ApplyResources(this.activateModuleMenuItem2, "activateModuleMenuItem2");
			this.activateModuleMenuItem2.Click += new System.EventHandler(this.onActivateModule);
			// 
			// ModulePicker
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.moduleList);
			this.Controls.Add(this.statusStrip);
			this.Controls.Add(this.toolStrip);
			this.Controls.Add(this.menuStrip);
			this.MainMenuStrip = this.menuStrip;
			this.Name = "ModulePicker";
			this.Load += new System.EventHandler(this.onLoad);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.onClosing);
			this.moduleMenuStrip.ResumeLayout(false);
			this.menuStrip.ResumeLayout(false);
			this.menuStrip.PerformLayout();
			this.toolStrip.ResumeLayout(false);
			this.toolStrip.PerformLayout();
			this.statusStrip.ResumeLayout(false);
			this.statusStrip.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		#region Methods

		private void OpenWebsite(string url)
		{
			if (url.StartsWith("http://") == false)
				return;
			if (MessageBox.Show("Are you sure you want to open this link?" + Environment.NewLine +
				Environment.NewLine +
				url, "Question",
				MessageBoxButtons.YesNo,
				MessageBoxIcon.Question) != DialogResult.Yes)
				return;
			System.Diagnostics.Process.Start(url);
		}
		
		/// <summary>
		/// Lists only modules that support Exploit mode and are not hidden. Icons start at 0 until
		/// RevalidateModules runs.
		/// </summary>
		protected void BuildModuleList()
		{
			// Clearing first lets this run again after the options dialog changes the hidden set;
			// rows are rebuilt from Host.Modules each time.
			moduleList.Items.Clear();
			foreach (IModule module in this.Host.Modules)
			{
				if (module.SupportsMode(ModuleMode.Exploit) == false)
				{
					continue;
				}

				if (this.Configuration.HiddenModules.Contains(module.Id) == true)
				{
					continue;
				}

				ListViewItem item = new ListViewItem();
				// The row keeps its IModule in Tag; RevalidateModules, onActivateModule and
				// visitWebsiteMenuItem_Click read it back with a cast.
				item.Tag = module;
				item.Text = module.Name;
				// Sub-items are added in column order after the name: version, description,
				// author.
				item.SubItems.Add(module.Version.ToString());
				item.SubItems.Add(module.Description);
				item.SubItems.Add(module.Author);
				item.ImageIndex = 0; // Unknown
				this.moduleList.Items.Add(item);
			}
			if (this.moduleList.Items.Count > 0)
			{
				// The list sorts ascending by name, so index 0 is the alphabetically first module.
				this.moduleList.SelectedIndices.Add(0);
			}
		}

		/// <summary>
		/// Sets each row's icon from the selected game: 0 (blue) when no version is known, 1 (red)
		/// when the module does not support that version, 2 (green) when it does. Rows whose Tag is
		/// not an IModule are dropped.
		/// </summary>
		protected void RevalidateModules()
		{
			// Each row gets one of three icons. For example, a module that does not support the
			// selected version turns red (1), and after the timer clears the selection the same
			// row returns to blue (0).
			foreach (ListViewItem item in this.moduleList.Items)
			{
				if (item.Tag is IModule == false)
				{
					item.Remove();
					continue;
				}

				// No selected version means no row can be judged, so every row shows the unknown
				// icon.
				if (this.Game.Version == null)
				{
					item.ImageIndex = 0;
					continue;
				}

				IModule module = item.Tag as IModule;
				if (module.SupportsVersion(this.Game.Version) == false)
				{
					item.ImageIndex = 1;
					continue;
				}

				item.ImageIndex = 2;
			}
		}

		/// <summary>
		/// Automatic process selection is off by default, and the two listed module ids start
		/// hidden.
		/// </summary>
		public void NewConfiguration()
		{
			// Replaces any existing settings object instead of clearing it, so the two defaults
			// below are the only hidden ids.
			this.Configuration = new ConfigurationData();

			// Default Configuration

			this.Configuration.AutoSelectProcess = false;
			this.Configuration.HiddenModules.Add(new Guid("{088AD001-2949-4364-B4F0-5ABD1AF6FF73}"));
			this.Configuration.HiddenModules.Add(new Guid("{059160DB-6D0D-4b53-8B0C-9E530137DA22}"));
			// End Default Configuration
		}

		public void LoadConfiguration()
		{
			// The same path SaveConfiguration writes to, under the host's base path.
			string configPath = Path.Combine(this.Host.BasePath, "configuration.xml");
			// A missing file means defaults are used and nothing is read from disk.
			if (File.Exists(configPath) == false)
			{
				this.NewConfiguration();
				return;
			}

			Stream stream = new FileStream(configPath, FileMode.Open, FileAccess.Read);
			try
			{
				// Only InvalidOperationException, which XmlSerializer raises for XML it cannot
				// read, is caught below; any other exception leaves the method after finally
				// closes the stream.
				XmlReader reader = XmlReader.Create(stream);
				XmlSerializer serializer = new XmlSerializer(typeof(ConfigurationData));
				this.Configuration = serializer.Deserialize(reader) as ConfigurationData;
			}
			catch (InvalidOperationException ex)
			{
				MessageBox.Show("Failed to load configuration:" + Environment.NewLine +
					ex.Message + Environment.NewLine + Environment.NewLine + "Resetting to defaults.",
					"Configuration Error",
					MessageBoxButtons.OK,
					MessageBoxIcon.Warning);
				// The unreadable file is copied aside with a .broken extension, replacing an older
				// copy, before defaults replace it, so its contents survive the overwrite that
				// SaveConfiguration does on close.
				File.Copy(configPath, Path.ChangeExtension(configPath, ".broken"), true);
				// Defaults take over only after the copy, so the failed file's contents are
				// already preserved.
				this.NewConfiguration();
			}
			finally
			{
				// Closed in finally so the file is released whether or not loading succeeded.
				stream.Close();
			}
		}

		public void SaveConfiguration()
		{
			// Writes tab-indented XML with its declaration, overwriting any existing file at that
			// path.
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.Indent = true;
			settings.IndentChars = "\t";
			settings.OmitXmlDeclaration = false;
			settings.ConformanceLevel = ConformanceLevel.Document;
			XmlWriter writer = XmlWriter.Create(Path.Combine(this.Host.BasePath, "configuration.xml"), settings);
			XmlSerializer serializer = new XmlSerializer(typeof(ConfigurationData));
			// Element names come from the attributes on ConfigurationData, which LoadConfiguration
			// expects on the way back.
			serializer.Serialize(writer, this.Configuration);
			writer.Flush();
			writer.Close();
		}
		#endregion

		#region Form Overriders
		protected override void Dispose(bool disposing)
		{
			// The components container owns the image list, the timer and the context menu, so
			// disposing it also stops the timer.
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Form Events
		private void onLoad(object sender, EventArgs e)
		{
			// Appends the executing assembly's version in square brackets to the window title.
			this.Text += string.Format(" [{0}]", Assembly.GetExecutingAssembly().GetName().Version);
			// Configuration must be loaded before BuildModuleList, which reads HiddenModules from
			// it.
			this.LoadConfiguration();
			this.BuildModuleList();

			this.Log.Add(LogLevel.Essential, "Welcome to Dwarf Fortress Tweak!");

			// When no process with that name is running, nothing is selected and the status label
			// is left unchanged.
			if (this.Configuration.AutoSelectProcess == true)
			{
				// GetProcessesByName matches the process name without its extension.
				var processes = Process.GetProcessesByName("dwarfort");
				if (processes.Length > 0)
				{
					foreach (Process process in processes)
					{
						this.Log.Add(LogLevel.Minor, "Found possible game at process ID {0}.", process.Id);
					}

					// Automatic selection takes the first matching process without asking, even
					// when several are running.
					var pick = processes[0];
					// The finder hashes the process, and the hash, not the name, decides the
					// version lookup below.
					string hash = this.Host.VersionFinder.GetProcessHash(pick);
					this.Log.Add(LogLevel.Minor, "Selected game with process ID {0}, hash is {1}.", pick.Id, hash);

					var version = this.Host.VersionFinder.GetVersionFromHash(hash);
					if (version is IVersion == false)
					{
						this.Log.Add(LogLevel.Error, "Game has unknown version.", pick.Id);
						// An unknown version clears both fields, so no earlier selection stays
						// active.
						this.Game.Process = null;
						this.Game.Version = null;
						return;
					}

					this.Log.Add(LogLevel.Minor, "Game is version {0}.", version.Name);
					// Shows the version name followed by the process id, for example "<version
					// name> @ pid 1234".
					this.processStatusLabel.Text = string.Format("{0} @ pid {1}", version.Name, pick.Id);
					
					this.Game.Process = pick;
					this.Game.Version = version;
					// Rows turn green or red now that a version is known.
					this.RevalidateModules();
				}
			}
		}

		private void onClosing(object sender, FormClosingEventArgs e)
		{
			// Settings are written on every close, replacing the file.
			this.SaveConfiguration();
		}
		#endregion

		#region NOUI Event Handlers
		/// <summary>
		/// Once the selected game exits, the selection is cleared and icons fall back to unknown;
		/// activation then does nothing until a process is picked again.
		/// </summary>
		private void processCheckTimer_Tick(object sender, EventArgs e)
		{
			// With no selection there is nothing to watch.
			if (this.Game.Process == null)
			{
				return;
			}

			// HasExited is polled on each tick; a process still running leaves everything as it
			// is.
			if (this.Game.Process.HasExited == false)
			{
				return;
			}

			this.Game.Process = null;
			this.Game.Version = null;
			this.processStatusLabel.Text = "No process selected.";
			this.RevalidateModules();
		}
		#endregion

		#region File Menu
		private void onExit(object sender, EventArgs e)
		{
			// Close raises FormClosing, so onClosing still saves the settings on this path.
			this.Close();
		}
		#endregion

		#region Help Menu
		private void onOpenAboutBox(object sender, EventArgs e)
		{
			// Shown modally; the dialog is disposed once it returns.
			AboutBox box = new AboutBox();
			box.ShowDialog();
			box.Dispose();
		}
		#endregion

		#region File Toolbar
		private void onSelectProcess(object sender, EventArgs e)
		{
			// The same name lookup as the automatic selection in onLoad.
			var processes = Process.GetProcessesByName("dwarfort");
			if (processes.Length == 0)
			{
				MessageBox.Show("No Dwarf Fortress processes found.",
					"Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			foreach (Process process in processes)
			{
				this.Log.Add(LogLevel.Minor, "Found possible game at process ID {0}.", process.Id);
			}

			Process pick;

			// With several candidates the user chooses; a null result means the picker was
			// cancelled.
			if (processes.Length > 1)
			{
				var picker = new ProcessPicker();
				pick = picker.Pick(processes);
				if (pick == null)
				{
					return;
				}
			}
			else
			{
				pick = processes[0];
			}

			// Asked even with a single candidate; answering No returns with the previous selection
			// left untouched.
			if (MessageBox.Show("Are you sure you want to select process " +
				pick.Id.ToString() + "?", "Question",
				MessageBoxButtons.YesNo,
				MessageBoxIcon.Question) == DialogResult.No)
			{
				return;
			}

			// Version lookup goes through the same hash-then-map steps as in onLoad.
			string hash = this.Host.VersionFinder.GetProcessHash(pick);
			this.Log.Add(LogLevel.Minor, "Selected game with process ID {0}, hash is {1}.", pick.Id, hash);

			var version = this.Host.VersionFinder.GetVersionFromHash(hash);
			if (version is IVersion == false)
			{
				this.Log.Add(LogLevel.Error, "Game has unknown version.", pick.Id);

				// Cleared before asking about the lookup, so an unrecognised process is never left
				// selected.
				this.Game.Process = null;
				this.Game.Version = null;
				this.processStatusLabel.Text = "No process selected.";
				this.RevalidateModules();

				if (MessageBox.Show("Could not find a version for the following hash:\n" +
					hash + "\n\nLook this hash up on the Tweak website?",
					"Question",
					MessageBoxButtons.YesNo,
					MessageBoxIcon.Question) == DialogResult.Yes)
				{
					// A Yes opens the lookup page with the hash appended as a query value, without
					// going through OpenWebsite.
					Process.Start("http://tweak.example/version.php?hash=" + hash);
				}

				return;
			}

			this.Log.Add(LogLevel.Minor, "Game is version {0}.", version.Name);
			this.processStatusLabel.Text = string.Format("{0} @ pid {1}", version.Name, pick.Id);
			
			// Process and version are set together only after the version is known.
			this.Game.Process = pick;
			this.Game.Version = version;
			this.RevalidateModules();
		}

		/// <summary>
		/// Does nothing unless exactly one module is selected, a process and version are set, and
		/// the module supports that version.
		/// </summary>
		private void onActivateModule(object sender, EventArgs e)
		{
			// The list allows a single selection, so in practice this rejects only the empty case.
			if (this.moduleList.SelectedItems.Count != 1)
			{
				return;
			}

			if (this.Game.Process == null)
			{
				return;
			}

			if (this.Game.Version == null)
			{
				return;
			}

			var item = this.moduleList.SelectedItems[0];
			// Tag was set to the module in BuildModuleList.
			IModule module = item.Tag as IModule;

			// A module whose row is red returns here without a message.
			if (module.SupportsVersion(this.Game.Version) == false)
			{
				return;
			}

			// Wraps the selected process; Open must succeed before any module code touches memory.
			ProcessMemory memory = new ProcessMemory();
			// Opening can fail when the process cannot be accessed; no module code runs in that
			// case.
			if (memory.Open(this.Game.Process) == false)
			{
				MessageBox.Show(this,
					"Failed to open process!" +
					Environment.NewLine +
					"This usually means you need to run Tweak as" +
					Environment.NewLine +
					"an administrator user.",
					"Warning",
					MessageBoxButtons.OK,
					MessageBoxIcon.Warning);
				return;
			}

			// Resume and Close sit in finally so they are called whether Run returns or throws,
			// Resume first.
			try
			{
				// The module gets exploit mode, the selected version, the opened memory and the
				// shared logger; the last argument is passed as null.
				module.Run(ModuleMode.Exploit, this.Game.Version, memory, this.Log, null);
			}
			finally
			{
				memory.Resume();

				// A failed close only shows a warning; the selection is kept.
				if (memory.Close() == false)
				{
					MessageBox.Show(this, "Failed to clsoe process!",
						"Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}
		}
		#endregion

		#region Tools Menu
		private void onOpenLog(object sender, EventArgs e)
		{
			// Shown modeless and owned by this form, using the single instance created with the
			// form.
			this.LogViewer.Show(this);
		}

		private void onOpenOptions(object sender, EventArgs e)
		{
			OptionsBox box = new OptionsBox();
			// Unlike BuildModuleList, these queries do not filter on exploit mode, so the dialog
			// lists every host module.
			var shownItemQuery = from m in this.Host.Modules
				where this.Configuration.HiddenModules.Contains(m.Id) == false
				select new ConfigurationModuleItem(m);
			var hiddenItemQuery = from m in this.Host.Modules
				where this.Configuration.HiddenModules.Contains(m.Id) == true
				select new ConfigurationModuleItem(m);
			// ToList runs both queries now, before HiddenModules is cleared and rebuilt further
			// down.
			List<ConfigurationModuleItem> shownItems = shownItemQuery.ToList();
			List<ConfigurationModuleItem> hiddenItems = hiddenItemQuery.ToList();

			// The dialog starts from the current settings.
			box.autoSelectProcessCheckBox.Checked = this.Configuration.AutoSelectProcess;

			box.shownList.Items.Clear();
			box.shownList.Items.AddRange(shownItems.ToArray());
			box.hiddenList.Items.Clear();
			box.hiddenList.Items.AddRange(hiddenItems.ToArray());

			// Cancelling leaves the configuration exactly as it was.
			if (box.ShowDialog() != DialogResult.OK)
			{
				box.Dispose();
				return;
			}

			this.Configuration.AutoSelectProcess = box.autoSelectProcessCheckBox.Checked;

			// The hidden set is rebuilt from the dialog's hidden list, replacing whatever it held
			// before.
			this.Configuration.HiddenModules.Clear();
			// Each entry left in the dialog's hidden list adds its module's Id back to the hidden
			// set.
			foreach (ConfigurationModuleItem item in box.hiddenList.Items)
			{
				this.Configuration.HiddenModules.Add(item.Module.Id);
			}
			box.Dispose();

			// BuildModuleList resets every icon to 0, so RevalidateModules has to follow it to
			// restore the version colours.
			this.BuildModuleList();
			this.RevalidateModules();
		}
		#endregion

		#region Module List
		/// <summary>
		/// The context menu is attached only while a row is selected, so its items always have a
		/// module to act on.
		/// </summary>
		private void moduleList_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The context menu is detached when the selection becomes empty.
			if (this.moduleList.SelectedItems.Count > 0)
			{
				this.moduleList.ContextMenuStrip = this.moduleMenuStrip;
			}
			else
			{
				this.moduleList.ContextMenuStrip = null;
			}
		}
		#endregion

		#region Help Menu
		/// <summary>
		/// Each help item goes through OpenWebsite, so the http check and the confirmation box
		/// apply to all of them.
		/// </summary>
		private void bay12GamesMenuItem_Click(object sender, EventArgs e)
		{
			this.OpenWebsite("http://www.bay12games.com/");
		}

		private void wikiMenuItem_Click(object sender, EventArgs e)
		{
			this.OpenWebsite("http://www.dwarffortresswiki.net/");
		}

		private void wikiArticleMenuItem_Click(object sender, EventArgs e)
		{
			this.OpenWebsite("http://www.dwarffortresswiki.net/index.php/User:SampleUser/Tweak");
		}
		#endregion

		#region Module Context Menu
		private void visitWebsiteMenuItem_Click(object sender, EventArgs e)
		{
			// Needs exactly one selected row, as activation does.
			if (this.moduleList.SelectedItems.Count != 1)
			{
				return;
			}

			var item = this.moduleList.SelectedItems[0];
			IModule module = item.Tag as IModule;

			string url = module.Website;
			if (url.StartsWith("http://") == true)
			{
				this.OpenWebsite(url);
				return;
			}

			MessageBox.Show("This module has an invalid website link.",
				"Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}
		#endregion

		#region Nested Types
		/// <summary>
		/// Public so XmlSerializer can handle it. The element names fix the file format, so
		/// renaming them stops existing files from loading these values.
		/// </summary>
		public class ConfigurationData
		{
			/// <summary>
			/// Stored as the "autoselectprocess" element; onLoad reads it to decide on automatic
			/// selection.
			/// </summary>
			[XmlElement(ElementName = "autoselectprocess")]
			public bool AutoSelectProcess;

			/// <summary>
			/// Initialised here so both a fresh object and a file lacking this element give an
			/// empty list rather than null.
			/// </summary>
			[XmlArray(ElementName = "hiddenmodules")]
			[XmlArrayItem("hiddenmodule")]
			public List<Guid> HiddenModules = new List<Guid>();
		}
		/// <summary>
		/// ToString supplies the text the options lists show for each entry.
		/// </summary>
		private class ConfigurationModuleItem
		{
			public IModule Module;
			public override string ToString()
			{
				// The module's Name is what the options dialog's lists display.
				return this.Module.Name;
			}

			/// <summary>
			/// Wraps one host module; onOpenOptions reads Module.Id back when the dialog closes
			/// with OK.
			/// </summary>
			public ConfigurationModuleItem(IModule module)
			{
				this.Module = module;
			}
		}
		#endregion
	}
}
