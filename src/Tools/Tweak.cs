using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using Gibbed.DwarfFortress.Utilities;
using Gibbed.DwarfFortress.Tweak;

namespace Gibbed.DwarfFortress.Tools
{
    public partial class Tweak : Form
    {
        /// <summary>
        /// One instance is reused, opened and closed around each activation.
        /// </summary>
        protected ProcessMemory GameMemory = new ProcessMemory();
        protected List<IModule> Modules = new List<IModule>();

        protected LogViewer Log;

        protected Process GameProcess;
        protected IVersion GameVersion;
        protected GameVersionLoader GameVersionTable;

        protected string LinkURL;

        public Tweak()
        {
            InitializeComponent();
        }

        protected List<Type> FindModuleTypes(string[] searchPaths)
        {
            var found = new List<Type>();

            // first find any compiled-in modules
            foreach (Type type in Assembly.GetExecutingAssembly().GetExportedTypes())
            {
                // The match is by full interface name, case-sensitive; a same-named interface from
                // another assembly passes here but fails the as-cast in FindModules and is
                // skipped.
                var i = type.GetInterface("Gibbed.DwarfFortress.Utilities.IModule", false);
                if (i != null)
                {
                    found.Add(type);
                }
            }

            // Plugins follow compiled-in types, but display order comes from the list's ascending
            // sort, not from this order.
            foreach (var searchPath in searchPaths)
            {
                if (Directory.Exists(searchPath) == false)
                {
                    continue;
                }

                string[] paths = Directory.GetFiles(searchPath, "*.dll", SearchOption.TopDirectoryOnly);
                foreach (var path in paths)
                {
                    Assembly assembly;

                    try
                    {
                        assembly = Assembly.LoadFile(path);
                    }
                    catch
                    {
                        // Files that fail to load as assemblies are skipped.
                        continue;
                    }

                    foreach (Type type in assembly.GetExportedTypes())
                    {
                        var i = type.GetInterface("Gibbed.DwarfFortress.Utilities.IModule", false);

                        if (i != null)
                        {
                            found.Add(type);
                        }
                    }
                }
            }

            return found;
        }

        protected void FindModules()
        {
            var searchPaths = new List<string>();

            string assemblyBase = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            if (assemblyBase.EndsWith("\\") == false)
            {
                assemblyBase += "\\";
            }

            // Only DLLs directly in the plugins folder next to the executable are scanned.
            searchPaths.Add(Path.Combine(assemblyBase, "plugins"));

            foreach (Type type in FindModuleTypes(searchPaths.ToArray()))
            {
                // Each module type needs a public parameterless constructor.
                var instance = Activator.CreateInstance(type) as IModule;
                if (instance != null)
                {
                    Log.Add(LogLevel.Verbose, "Found module {0} in {1}.", instance.Name, Path.GetFileName(type.Assembly.Location));
                    this.Modules.Add(instance);
                }
            }
        }

        protected void BuildModuleList()
        {
            moduleList.Items.Clear();

            bool supported;

            foreach (var module in this.Modules)
            {
                supported = this.GameVersion != null && module.SupportsVersion(this.GameVersion);

                // Supported modules are always listed; unsupported ones are listed unless they ask
                // to be hidden.
                if (module.HideIfUnsupported == true &&
                    supported == false)
                {
                    continue;
                }

                var item = new ListViewItem();
                item.Tag = module;
                item.Text = module.Name;
                item.SubItems.Add(module.Version.ToString());
                item.SubItems.Add(module.Author);
                // Index 1 marks supported; activation and the exit timer rely on this mapping.
                item.ImageIndex = (supported == true ? 1 : 0);
                moduleList.Items.Add(item);
            }

            if (moduleList.Items.Count > 0)
            {
                // Selecting raises SelectedIndexChanged, which sets the Activate button and
                // description.
                moduleList.SelectedIndices.Add(0);
            }
        }

        protected Process SelectProcess()
        {
            Process[] processes = Process.GetProcessesByName("dwarfort");

            if (processes.Length == 0)
            {
                return null;
            }

            Process process;

            // With several game processes the user chooses one.
            if (processes.Length > 1)
            {
                var picker = new ProcessPicker();
                process = picker.Pick(processes);
            }
            else
            {
                process = processes[0];
            }

            return process;
        }

        protected bool FindGame()
        {
            Process process = this.SelectProcess();

            if (process == null)
            {
                MessageBox.Show(this,
                    "Could not find Dwarf Fortress.",
                    "Error",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return false;
            }

            string hash = this.GameVersionTable.GetProcessHash(process);
            IVersion version = this.GameVersionTable.GetVersionFromHash(hash);

            // An unknown version still returns true so the window stays open: activation is
            // disabled, GameProcess stays null and the link carries the hash.
            if (version == null)
            {
                this.GameProcess = null;
                this.GameVersion = version;
                this.versionLabel.Text = "Unknown version, check for update?";
                this.versionLabel.LinkArea = new LinkArea(0, this.versionLabel.Text.Length);
                this.LinkURL = "http://df.example/version.php?hash=" + hash;
                this.activateButton.Enabled = false;
                return true;
            }

            string path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            path = Path.Combine(path, "versions");

            // Version data comes from the versions folder beside the executable; failure closes
            // the window.
            if (this.GameVersionTable.LoadAllVersionDefinitions(Log, path) == false)
            {
                MessageBox.Show(this,
                    "Could not load version specific data for " + version.ToString() + ".",
                    "Error",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);

                return false;
            }

            this.GameProcess = process;

            this.GameVersion = version;

            this.versionLabel.Text = version.Name + "  ";
            // The link covers only the trailing text, e.g. Name "0.28" gives "0.28  ", so mark is
            // 6 and the link spans 17 characters.
            int mark = this.versionLabel.Text.Length;
            this.versionLabel.Text += "Get more modules!";
            this.versionLabel.LinkArea = new LinkArea(mark, this.versionLabel.Text.Length - mark);
            this.LinkURL = "http://www.dwarffortresswiki.net/index.php/Category:Tweak_Modules";

            return true;
        }

        protected bool LoadVersionTable()
        {
            this.GameVersionTable = new GameVersionLoader();

            string path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            path = Path.Combine(path, "versions.xml");

            return this.GameVersionTable.LoadVersions(Log, path);
        }

        protected void ActivateModule()
        {
            // These checks repeat the button's rule because the menu item and double-click reach
            // this method without the Enabled check.
            if (moduleList.SelectedItems.Count != 1)
            {
                return;
            }

            // The green icon (index 1) is the only support record here; it is set from SupportsVersion
            // and reset to red when the game exits.
            if (moduleList.SelectedItems[0].ImageIndex != 1)
            {
                return;
            }

            var module = moduleList.SelectedItems[0].Tag as IModule;

            if (this.GameMemory.Open(this.GameProcess) == false)
            {
                MessageBox.Show(this,
                    "Failed to open process!",
                    "Warning",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                return;
            }

            try
            {
                module.Run(ModuleMode.Exploit, this.GameVersion, this.GameMemory, Log, null);
            }
            finally
            {
                // Resume and Close run even when Run throws; the exception then still escapes.
                this.GameMemory.Resume();

                if (this.GameMemory.Close() == false)
                {
                    MessageBox.Show(this,
                        "Failed to clsoe process!",
                        "Warning",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                }
            }
        }

        protected void UpdateModuleInformation(IModule module)
        {
            if (module == null)
            {
                moduleDescription.Text = "Please select a module.";
                moduleLink.Visible = false;
                return;
            }

            if (module.Description.Length > 0)
            {
                moduleDescription.Text = module.Description;
            }
            else
            {
                moduleDescription.Text = "No description.";
            }

            if (module.Website.Length > 0 &&
                module.Website.StartsWith("http://") == true)
            {
                moduleLink.Tag = module.Website;
                moduleLink.Visible = true;
            }
            else
            {
                moduleLink.Visible = false;
            }
        }

        private void Tweak_Load(object sender, EventArgs e)
        {
            // Log is created first because the loaders below write to it; the version table must
            // load before FindGame and BuildModuleList use it.
            Log = new LogViewer();

            if (this.LoadVersionTable() == false)
            {
                MessageBox.Show(this,
                    "Could not load version information from versions XML!",
                    "Error",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                this.Close();
                return;
            }

            if (this.FindGame() == false)
            {
                this.Close();
                return;
            }

            // GameProcess is null when the version is unknown.
            if (GameProcess != null)
            {
                Log.Add(LogLevel.Verbose, "Found game at process ID {0}.", GameProcess.Id);
            }
            Log.Add(LogLevel.Verbose, "Game is version {0}.", this.GameVersion != null ? this.GameVersion.Name : "unknown");

            this.FindModules();

            // Having no modules closes the window even if the game was found.
            if (this.Modules.Count == 0)
            {
                MessageBox.Show(this,
                    "There are no modules available.",
                    "Error",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                this.Close();
                return;
            }

            Log.Add(LogLevel.Verbose, "Loaded {0} modules.", this.Modules.Count);

            this.BuildModuleList();

            Log.Add(LogLevel.Info, "Welcome to Dwarf Fortress Tweak!");
        }

        private void activateButton_Click(object sender, EventArgs e)
        {
            this.ActivateModule();
        }

        private void moduleList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (moduleList.SelectedItems.Count != 1)
            {
                this.activateButton.Enabled = false;
                this.UpdateModuleInformation(null);
                return;
            }

            this.activateButton.Enabled = (moduleList.SelectedItems[0].ImageIndex == 1);
            this.UpdateModuleInformation(moduleList.SelectedItems[0].Tag as IModule);
        }

        private void exitButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void moduleList_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            this.ActivateModule();
        }

        private void processCheckTimer_Tick(object sender, EventArgs e)
        {
            // Null after an unknown version or once an exit was handled, so nothing is checked.
            if (this.GameProcess == null)
            {
                return;
            }

            if (this.GameProcess.HasExited == true)
            {
                // Nothing re-enables the timer, so a restarted game needs a new start of this
                // tool.
                this.processCheckTimer.Enabled = false;

                for (int i = 0; i < this.moduleList.Items.Count; i++)
                {
                    // All icons turn red so ActivateModule rejects every module.
                    this.moduleList.Items[i].ImageIndex = 0;
                }

                this.versionLabel.Text = "Game exited";
                this.versionLabel.LinkArea = new LinkArea(0, 0);
                this.activateButton.Enabled = false;
                this.GameProcess = null;
            }
        }

        private void versionLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // LinkArea is emptied when the game exits, making the link inactive.
            if (this.versionLabel.LinkArea.Length == 0 ||
                this.LinkURL.Length == 0)
            {
                return;
            }

            Process.Start(this.LinkURL);
        }

        private void moduleLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Tag holds the website stored by UpdateModuleInformation.
            Process.Start(this.moduleLink.Tag as string);
        }

        private void activateModuleMenuItem_Click(object sender, EventArgs e)
        {
            this.ActivateModule();
        }

        private void logMenuItem_Click(object sender, EventArgs e)
        {
            // Shown as an owned, modeless window; the same instance every time.
            this.Log.Show(this);
        }

        private void exitMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
