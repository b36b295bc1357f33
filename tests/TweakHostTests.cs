using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Gibbed.DwarfFortress.Tweak;
using Gibbed.DwarfFortress.Utilities;
using Xunit;

namespace Gibbed.DwarfFortress.Tests
{
    public class TweakHostTests : IDisposable
    {
        private static readonly string ConfigurationPath = Path.Combine(Game.BinPath, "configuration.xml");
        private static readonly string BrokenPath = Path.Combine(Game.BinPath, "configuration.broken");

        public TweakHostTests()
        {
            File.Delete(ConfigurationPath);
            File.Delete(BrokenPath);
        }

        public void Dispose()
        {
            File.Delete(ConfigurationPath);
            File.Delete(BrokenPath);
        }

        /// <summary>Starts the host as Program.Main does and shows its window.</summary>
        private static ModulePicker Start()
        {
            var picker = new Host(new string[0]).ModulePicker;
            picker.Show();
            return picker;
        }

        private static void Click(ModulePicker picker, string item)
        {
            Ui.Get<ToolStripItem>(picker, item).PerformClick();
        }

        /// <summary>The listed modules with their icons, e.g. "Resume 2, Tile Edit 2".</summary>
        private static string Rows(ModulePicker picker)
        {
            return string.Join(", ", Ui.Get<ListView>(picker, "moduleList").Items.Cast<ListViewItem>().Select(i => i.Text + " " + i.ImageIndex));
        }

        private static string Status(ModulePicker picker)
        {
            return Ui.Get<ToolStripStatusLabel>(picker, "processStatusLabel").Text;
        }

        /// <summary>Moves Resume to the shown list and ticks auto-select in the Options box.</summary>
        private static void ShowResume(Form form)
        {
            var box = (OptionsBox)form;
            box.hiddenList.SelectedIndex = box.hiddenList.Items.Cast<object>().ToList().FindIndex(i => i.ToString() == "Resume");
            Ui.Get<Button>(box, "showButton").PerformClick();
            box.autoSelectProcessCheckBox.Checked = true;
            box.DialogResult = DialogResult.OK;
        }

        [Fact]
        public void StartLoadsPluginsAndStopsOnABadVersionsFile()
        {
            var versions = Path.Combine(Game.BinPath, "versions.xml");
            var good = File.ReadAllText(versions);
            string[] names = null;
            Ui.Run(() => names = new Host(new string[0]).Modules.Select(m => m.Name).OrderBy(n => n).ToArray());
            Assert.Equal(new[] { "Enable Magma Buildings", "Heal", "Resume", "Tile Edit" }, names);

            try
            {
                File.WriteAllText(versions, "<versions><version name=\"x\" /></versions>");
                var main = typeof(Host).Assembly.GetType("Gibbed.DwarfFortress.Tweak.Program").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
                var seen = Ui.Run(() => main.Invoke(null, new object[] { new string[0] }), Ui.Answer(DialogResult.OK));
                Assert.Equal(new[] { "Error: Failed to load versions.xml." }, seen);
            }
            finally
            {
                File.WriteAllText(versions, good);
            }
        }

        [Fact]
        public void OptionsShowHiddenModulesAndCancelChangesNothing()
        {
            Ui.Run(() =>
            {
                var picker = Start();
                Assert.Equal("Tile Edit 0", Rows(picker));

                Click(picker, "optionsMenuItem");
                Assert.Equal("Tile Edit 0", Rows(picker));

                Click(picker, "optionsButton");
                Assert.Equal("Resume 0, Tile Edit 0", Rows(picker));
                picker.Close();
            },
            form =>
            {
                var box = (OptionsBox)form;
                Assert.False(box.autoSelectProcessCheckBox.Checked);
                Assert.DoesNotContain("Resume", box.shownList.Items.Cast<object>().Select(i => i.ToString()));
                ShowResume(box);
                box.DialogResult = DialogResult.Cancel;
            },
            ShowResume);
        }

        [Fact]
        public void SelectProcessFindsTheGameAndItsBuild()
        {
            using (var game = new Game())
            {
                string unknown = null;
                var seen = Ui.Run(() =>
                {
                    var picker = Start();
                    Click(picker, "optionsButton");
                    Click(picker, "selectProcessMenuItem");
                    Assert.Equal("standin @ pid " + game.Process.Id, Status(picker));
                    Assert.Equal("Resume 2, Tile Edit 2", Rows(picker));

                    using (new Game(Path.Combine(Game.BinPath, "standin/dwarfort")))
                    {
                        Click(picker, "selectProcessButton");
                    }

                    game.Dispose();
                    Click(picker, "selectProcessButton");

                    using (var other = new Game(Game.UnknownBuild()))
                    {
                        unknown = new GameVersionLoader().GetProcessHash(other.Process);
                        Game.ForgetOpenedUrls();
                        Click(picker, "selectProcessMenuItem");
                        Assert.Equal("Resume 0, Tile Edit 0", Rows(picker));
                    }
                    picker.Close();
                },
                ShowResume, Ui.Answer(DialogResult.Yes), Ui.Answer(DialogResult.Cancel), Ui.Answer(DialogResult.OK),
                Ui.Answer(DialogResult.Yes), Ui.Answer(DialogResult.Yes));

                Assert.Equal("Question: Are you sure you want to select process " + game.Process.Id + "?", seen[1]);
                Assert.Equal("Select Process: ", seen[2]);
                Assert.Equal("Error: No Dwarf Fortress processes found.", seen[3]);
                Assert.StartsWith("Question: Could not find a version for the following hash:\n" + unknown, seen[5]);
                Assert.True(Game.WasOpened("http://tweak.example/version.php?hash=" + unknown));
            }
        }

        [Fact]
        public void ActivateRunsTheModuleFromEachPlace()
        {
            using (var game = new Game())
            {
                Ui.Run(() =>
                {
                    var picker = Start();
                    Click(picker, "optionsButton");
                    Click(picker, "selectProcessButton");
                    var list = Ui.Get<ListView>(picker, "moduleList");
                    var activations = new Action[]
                    {
                        () => Click(picker, "activateModuleMenuItem"),
                        () => Click(picker, "activateModuleButton"),
                        () => Click(picker, "activateModuleMenuItem2"),
                        () => list.GetType().GetMethod("OnItemActivate", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(list, new object[] { EventArgs.Empty }),
                    };
                    foreach (var activate in activations)
                    {
                        game.Open().Suspend();
                        Assert.Equal("T", game.State);
                        activate();
                        Assert.NotEqual("T", game.State);
                    }
                    picker.Close();
                },
                ShowResume, Ui.Answer(DialogResult.Yes));
            }
        }

        [Fact]
        public void LogViewerShowsTheHostsLinesAgainAfterItWasClosed()
        {
            Ui.Run(() =>
            {
                var picker = Start();
                var lines = Ui.Get<ListView>(picker.LogViewer, "logList").Items.Cast<ListViewItem>()
                    .Select(i => i.SubItems[1].Text).ToArray();
                Assert.Contains("Loaded 4 modules.", lines);
                Assert.Contains("Welcome to Dwarf Fortress Tweak!", lines);

                Click(picker, "logMenuItem");
                Assert.True(picker.LogViewer.Visible);
                picker.LogViewer.Close();
                Assert.False(picker.LogViewer.Visible);
                Click(picker, "logButton");
                Assert.True(picker.LogViewer.Visible);
                Assert.Equal(lines.Length, Ui.Get<ListView>(picker.LogViewer, "logList").Items.Count);
                picker.Close();
            });
        }

        [Fact]
        public void ConfigurationIsSavedOnExitReadAtStartAndKeptAsideWhenBroken()
        {
            using (var game = new Game())
            {
                Ui.Run(() =>
                {
                    var picker = Start();
                    Click(picker, "optionsButton");
                    Click(picker, "exitMenuItem");
                    Assert.True(picker.IsDisposed || picker.Visible == false);
                    Assert.Contains("<autoselectprocess>true</autoselectprocess>", File.ReadAllText(ConfigurationPath));

                    picker = Start();
                    Assert.Equal("standin @ pid " + game.Process.Id, Status(picker));
                    Assert.Equal("Resume 2, Tile Edit 2", Rows(picker));

                    game.Dispose();
                    Ui.Pump(500);
                    Assert.Equal("Resume 0, Tile Edit 0", Rows(picker));
                    picker.Close();
                }, ShowResume);

                File.WriteAllText(ConfigurationPath, "<configuration");
                File.WriteAllText(BrokenPath, "an older copy");
                var seen = Ui.Run(() =>
                {
                    var picker = Start();
                    Assert.Equal("Tile Edit 0", Rows(picker));
                    picker.Close();
                }, Ui.Answer(DialogResult.OK));

                Assert.StartsWith("Configuration Error: Failed to load configuration:", seen.Single());
                Assert.Equal("<configuration", File.ReadAllText(BrokenPath));
            }
        }

        [Fact]
        public void AboutBoxAndLinksAskFirst()
        {
            Game.ForgetOpenedUrls();
            var seen = Ui.Run(() =>
            {
                var picker = Start();
                Click(picker, "aboutMenuItem");
                Click(picker, "aboutButton");
                Click(picker, "bay12GamesMenuItem");
                Click(picker, "wikiMenuItem");
                Click(picker, "optionsButton");
                Click(picker, "visitWebsiteMenuItem");
                picker.Close();
            },
            form =>
            {
                Assert.StartsWith("Version ", Ui.Get<Label>(form, "versionLabel").Text);
                form.DialogResult = DialogResult.OK;
            },
            Ui.Answer(DialogResult.OK), Ui.Answer(DialogResult.Yes), Ui.Answer(DialogResult.No), ShowResume, Ui.Answer(DialogResult.Yes));

            Assert.Equal("About: ", seen[0]);
            Assert.Equal("Question: Are you sure you want to open this link?\n\nhttp://www.bay12games.com/", seen[2].Replace(Environment.NewLine, "\n"));
            Assert.True(Game.WasOpened("http://www.bay12games.com/"));
            Assert.True(Game.WasOpened("http://wiki.example/index.php/Tweak/Core_Modules#Resume"));
            Assert.DoesNotContain("http://www.dwarffortresswiki.net/", File.ReadAllLines(Game.OpenedUrls));
        }
    }
}
