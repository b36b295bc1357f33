/*
 * Drives the Tools window as the program starts it, on the Ui thread, against game processes
 * started by Game. The tests check the version label, the module list's rows and their image index
 * (1 after a normal start, 0 for an unknown build or after the game exits), the Activate button,
 * and the links, whose opened targets are read back from the record the link opener writes. Link
 * handlers are called by reflection through Ui.Call, with a null sender and null arguments. Each
 * test closes its window before leaving Ui.Run.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using ToolsWindow = Gibbed.DwarfFortress.Tools.Tweak;

namespace Gibbed.DwarfFortress.Tests
{
    public class ToolsTests
    {
        /// <summary>Opens the Tools window as Program.Main does.</summary>
        private static ToolsWindow Start()
        {
            // Show rather than ShowDialog, so the test keeps running on the Ui thread while the
            // window stays open.
            var window = new ToolsWindow();
            window.Show();
            return window;
        }

        private static ListViewItem[] Rows(ToolsWindow window)
        {
            // Reads the private moduleList field by reflection and returns its rows in list order.
            return Ui.Get<ListView>(window, "moduleList").Items.Cast<ListViewItem>().ToArray();
        }

        private static void Select(ToolsWindow window, string name)
        {
            // Selecting a row is what updates the description, the link and the Activate button.
            Rows(window).Single(r => r.Text == name).Selected = true;
        }

        [Fact]
        public void StartShowsTheBuildAndListsEveryModuleGreen()
        {
            using (var game = new Game())
            {
                Ui.Run(() =>
                {
                    var window = Start();
                    // The label holds the build name, two spaces, then the link text.
                    Assert.Equal("standin  Get more modules!", window.versionLabel.Text);
                    // The names appear in alphabetical order, and Lookup Addresses is listed
                    // because this build is known.
                    Assert.Equal(new[] { "Enable Magma Buildings", "Heal", "Lookup Addresses", "Resume", "Tile Edit" }, Rows(window).Select(r => r.Text));
                    Assert.All(Rows(window), r => Assert.Equal(1, r.ImageIndex));

                    Select(window, "Heal");
                    Assert.Equal("Heal or hurt a creature.", Ui.Get<Label>(window, "moduleDescription").Text);
                    // The link target is kept in the label's Tag rather than in its text.
                    Assert.Equal("http://toolsmith.example/tweak/core_modules#Heal", Ui.Get<LinkLabel>(window, "moduleLink").Tag);
                    Assert.True(Ui.Get<Button>(window, "activateButton").Enabled);
                    window.Close();
                });
            }
        }

        [Fact]
        public void StartWithoutAGameSaysSoAndCloses()
        {
            // With no game running, the window shows an error, and the OK answer closes it.
            Game.EndStartedGames();
            ToolsWindow window = null;
            var seen = Ui.Run(() => window = Start(), Ui.Answer(DialogResult.OK));

            Assert.Equal(new[] { "Error: Could not find Dwarf Fortress." }, seen);
            // Either disposed or hidden counts as closed.
            Assert.True(window.IsDisposed || window.Visible == false);
        }

        [Fact]
        public void StartAsksWhichOfSeveralGames()
        {
            // Passing the executable path skips EndStartedGames, so both processes run at the same
            // time.
            using (var first = new Game())
            using (var second = new Game(System.IO.Path.Combine(Game.BinPath, "standin/dwarfort")))
            {
                var seen = Ui.Run(() =>
                {
                    var window = Start();
                    Assert.Equal("standin  Get more modules!", window.versionLabel.Text);
                    window.Close();
                }, Ui.Answer(DialogResult.OK));

                // The selection window has a caption but no message text, so nothing follows the
                // colon.
                Assert.Equal(new[] { "Select Process: " }, seen);
            }
        }

        [Fact]
        public void AnUnknownBuildOffersTheUpdateLinkAndDisablesActivate()
        {
            Game.EndStartedGames();
            // The copy has text appended to it, so its hash matches no entry in versions.xml.
            using (var game = new Game(Game.UnknownBuild()))
            {
                Ui.Run(() =>
                {
                    var window = Start();
                    Assert.Equal("Unknown version, check for update?", window.versionLabel.Text);
                    // For an unknown build Lookup Addresses is left out of the list, and every
                    // remaining row shows image 0.
                    Assert.DoesNotContain("Lookup Addresses", Rows(window).Select(r => r.Text));
                    Assert.All(Rows(window), r => Assert.Equal(0, r.ImageIndex));
                    Assert.False(Ui.Get<Button>(window, "activateButton").Enabled);

                    Game.ForgetOpenedUrls();
                    // The handler is called directly, with a null sender and null arguments.
                    Ui.Call(window, "versionLabel_LinkClicked", null, null);
                    window.Close();
                });

                // A fresh loader hashes the running executable; the update link must carry that
                // hash.
                var hash = new Gibbed.DwarfFortress.Tweak.GameVersionLoader().GetProcessHash(game.Process);
                // WasOpened polls the opener's record about every 100 ms for up to 30 tries.
                Assert.True(Game.WasOpened("http://df.example/version.php?hash=" + hash));
            }
        }

        [Fact]
        public void ActivateByButtonMenuAndDoubleClickRunsTheModule()
        {
            using (var game = new Game())
            {
                Ui.Run(() =>
                {
                    var window = Start();
                    // Resume is the module run in every case, so success shows as the process
                    // leaving the stopped state.
                    Select(window, "Resume");
                    var list = Ui.Get<ListView>(window, "moduleList");
                    var activations = new Action[]
                    {
                        () => Ui.Get<Button>(window, "activateButton").PerformClick(),
                        () => Ui.Get<ToolStripMenuItem>(window, "activateModuleMenuItem").PerformClick(),
                        () => list.GetType().GetMethod("OnMouseDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance)
                            .Invoke(list, new object[] { new MouseEventArgs(MouseButtons.Left, 2, 5, 5, 0) }),
                    };
                    foreach (var activate in activations)
                    {
                        // Each route starts from a freshly suspended game.
                        game.Open().Suspend();
                        Assert.Equal("T", game.State);
                        activate();
                        Assert.NotEqual("T", game.State);
                    }
                    window.Close();
                });
            }
        }

        [Fact]
        public void LogWindowOpensAgainAfterItWasClosed()
        {
            using (var game = new Game())
            {
                Ui.Run(() =>
                {
                    var window = Start();
                    // The window keeps one LogViewer in its Log field; closing it must leave it
                    // reusable, or the second click could not show it again.
                    var log = Ui.Get<Gibbed.DwarfFortress.Utilities.LogViewer>(window, "Log");
                    var item = Ui.Get<ToolStripMenuItem>(window, "logMenuItem");
                    item.PerformClick();
                    Assert.True(log.Visible);
                    log.Close();
                    Assert.False(log.Visible);
                    item.PerformClick();
                    Assert.True(log.Visible);
                    // The log already holds the version message written when the window started.
                    Assert.Contains("Game is version standin.", Ui.Get<ListView>(log, "logList").Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text));
                    window.Close();
                });
            }
        }

        [Fact]
        public void GameExitTurnsEveryModuleRed()
        {
            using (var game = new Game())
            {
                Ui.Run(() =>
                {
                    var window = Start();
                    // The process is killed while the window stays open; Pump lets the window's
                    // timers tick so it can notice the exit.
                    game.Dispose();
                    Ui.Pump(500);
                    Assert.Equal("Game exited", window.versionLabel.Text);
                    Assert.All(Rows(window), r => Assert.Equal(0, r.ImageIndex));
                    Assert.False(Ui.Get<Button>(window, "activateButton").Enabled);
                    window.Close();
                });
            }
        }

        [Fact]
        public void LinksOpenTheModulesAndTheVersionLabelsPages()
        {
            using (var game = new Game())
            {
                Ui.Run(() =>
                {
                    var window = Start();
                    Select(window, "Tile Edit");
                    Game.ForgetOpenedUrls();
                    // Both handlers run before the opened links are checked; the module page's
                    // target ends with the module name, with an underscore in place of the space.
                    Ui.Call(window, "moduleLink_LinkClicked", null, null);
                    Ui.Call(window, "versionLabel_LinkClicked", null, null);
                    window.Close();
                });

                Assert.True(Game.WasOpened("http://tools.example/Tweak/Tile_Edit"));
                Assert.True(Game.WasOpened("http://www.dwarffortresswiki.net/index.php/Category:Tweak_Modules"));
            }
        }
    }
}
