/*
 * Drives each plugin module against a live game process started by Game and checks the results
 * through the process's SIGUSR1 dump, its /proc state and the modal windows the module opens.
 * Activate loads the modules once through the Tweak host, runs one module by name on the Ui
 * thread, and returns the captions and messages of the windows it opened; each answer callback
 * handles one of those windows, in order. A state of 'T' read from /proc means the process is
 * stopped, so tests that suspend the game expect it to leave 'T' after a module runs. The last
 * test uses ProcessMemory directly to read strings and vectors.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Gibbed.DwarfFortress.Tweak;
using Gibbed.DwarfFortress.Utilities;
using Gibbed.DwarfFortress.Utilities.Controls;
using Xunit;

namespace Gibbed.DwarfFortress.Tests
{
    public class ModuleTests
    {
        /// <summary>
        /// Cached in a static field so the plugin folder is loaded only once for all tests; it
        /// stays null until the first Activate.
        /// </summary>
        private static IModule[] Modules;

        /// <summary>
        /// Runs the named plugin, loaded from plugins/ by the Tweak host, on the stand-in the way
        /// the hosts activate it: open, Run, Resume, Close.
        /// </summary>
        private static System.Collections.Generic.List<string> Activate(Game game, string name, params Action<Form>[] answers)
        {
            return Ui.Run(() =>
            {
                if (Modules == null)
                {
                    // The host is built with an empty argument array, and only its Modules list is
                    // kept.
                    Modules = new Host(new string[0]).Modules;
                }
                // Single throws when no module, or more than one, has this name, so a renamed
                // plugin fails here rather than later.
                var module = Modules.Single(m => m.Name == name);
                var memory = game.Open();
                // Runs in Exploit mode with a fresh LogViewer and null args; the answers given to
                // Activate handle whatever windows Run opens.
                module.Run(ModuleMode.Exploit, game.Version, memory, new LogViewer(), null);
                memory.Resume();
                memory.Close();
            }, answers);
        }

        /// <summary>
        /// The dump lines for creatures 0 and 1 and for the edited tile as the process starts, used
        /// to check that a run left them unchanged.
        /// </summary>
        private const string Untouched0 = "creature 0 health 7 1 7 1 7 1 7 1 7 1";
        private const string Untouched1 = "creature 1 health 3 0 3 0 3 0";
        private const string Tile = "tile type 01a3 designation 01045103 occupancy 00000021 unknown1 7f pathfinding 12345678 unknown2 1111 unknown3 2222 temperature1 10015 temperature2 10020 unknown4 4444 unknown5 5555";

        [Fact]
        public void ResumeReleasesAGameSuspendedSeveralTimes()
        {
            using (var game = new Game())
            {
                var memory = game.Open();
                // Only the first Suspend is checked; the next two add to it.
                Assert.True(memory.Suspend());
                memory.Suspend();
                memory.Suspend();
                // After three suspends, one Resume still returns true but the process stays
                // stopped, so each suspend has to be undone.
                Assert.True(memory.Resume());
                Assert.Equal("T", game.State);

                // The Resume module must release every outstanding suspension, not just one, for
                // the state to leave 'T'.
                Activate(game, "Resume");

                Assert.NotEqual("T", game.State);
            }
        }

        [Fact]
        public void HealListsCreaturesByRaceAndHealsTheChosenOne()
        {
            using (var game = new Game())
            {
                string[] races = null, dwarves = null, cats = null;
                string selected = null;
                // One answer handles the Heal dialog: it records the race nodes, their children
                // and the preselected node, then picks the second dwarf and clicks OK.
                Activate(game, "Heal", form =>
                {
                    var list = Ui.Get<TreeView>(form, "creatureList");
                    races = list.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
                    dwarves = list.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
                    cats = list.Nodes[1].Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
                    selected = list.SelectedNode.Text;
                    list.SelectedNode = list.Nodes[0].Nodes[1];
                    Ui.Get<Button>(form, "okButton").PerformClick();
                });

                // Each race node shows its creature count in parentheses, dwarves before cats
                // here.
                Assert.Equal(new[] { "Dwarf (2)", "Cat (1)" }, races);
                Assert.Equal(new[] { "Kogan Ten", "Urist Mcthunderbearingaxe" }, dwarves);
                // The cat has no name, so its node shows an eight-digit hex number after 0x
                // instead.
                Assert.Matches("^0x00[0-9a-f]{6}$", cats.Single());
                Assert.Equal("Kogan Ten", selected);
                // The second dwarf listed is creature 0 in the dump, so tree order is not creature
                // order; healing turns each '7 1' pair into '15 0', and creature 1 is unchanged.
                Assert.Equal(new[] { "creature 0 health 15 0 15 0 15 0 15 0 15 0", Untouched1 }, game.Dump().Take(2));
                Assert.NotEqual("T", game.State);
            }
        }

        [Fact]
        public void HealHurtsTheChosenCreatureAndCancelWritesNothing()
        {
            using (var game = new Game())
            {
                // Cancelling the dialog must leave both creature lines as they started.
                Activate(game, "Heal", Ui.Answer(DialogResult.Cancel));
                Assert.Equal(new[] { Untouched0, Untouched1 }, game.Dump().Take(2));

                // Setting DialogResult closes the dialog like OK, without a click, and applies
                // Hurt to the preselected creature.
                Activate(game, "Heal", form =>
                {
                    Ui.Get<RadioButton>(form, "hurtRadio").Checked = true;
                    form.DialogResult = DialogResult.OK;
                });

                // Hurt zeroes every health number of creature 1, the creature preselected when the
                // dialog opens.
                Assert.Equal("creature 1 health 0 0 0 0 0 0", game.Dump()[1]);
            }
        }

        [Fact]
        public void HealListsTheCreaturesWhenABuildLacksLanguageOrRaceEntries()
        {
            using (var game = new Game())
            {
                // The cast reaches the cached GameVersion that every run shares, so its tables can
                // be edited in place.
                var version = (GameVersion)game.Version;
                var shown = new System.Collections.Generic.List<string>();
                foreach (var name in new[] { "language_vector", "language_name_offset", "race_name_singular_offset" })
                {
                    // A name that is not in Addresses is taken from Offsets, so a name found in
                    // neither table throws at the indexer below.
                    var table = version.HasAddress(name) ? version.Addresses : version.Offsets;
                    uint value = table[name];
                    table.Remove(name);
                    try
                    {
                        Activate(game, "Heal", form =>
                        {
                            var list = Ui.Get<TreeView>(form, "creatureList");
                            shown.Add(string.Join(", ", list.Nodes.Cast<TreeNode>().Select(n => n.Text)) + " / " +
                                string.Join(", ", list.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text)));
                            form.DialogResult = DialogResult.Cancel;
                        });
                    }
                    finally
                    {
                        // Restored in finally because Game.Version hands the same cached
                        // GameVersion to every later run and test.
                        table[name] = value;
                    }
                }

                // Without a language entry only first names are shown; without the race name
                // offset, races appear as 'Unknown race N' and full names are kept.
                Assert.Equal(new[] { "Dwarf (2), Cat (1) / Kogan, Urist", "Dwarf (2), Cat (1) / Kogan, Urist",
                    "Unknown race 0 (2), Unknown race 1 (1) / Kogan Ten, Urist Mcthunderbearingaxe" }, shown);
            }
        }

        [Fact]
        public void HealWarnsWhenThereAreNoCreatures()
        {
            using (var game = new Game())
            {
                // Copies the vector's start pointer into the word 4 bytes further on, its end
                // pointer, so the vector holds zero bytes: a start of 0x1000 makes the end 0x1000
                // and the size 0.
                game.WriteU32("focused_creature_vector", game.Open().ReadU32(game.Version.GetAddress("focused_creature_vector")), 4);

                var seen = Activate(game, "Heal");

                // With no creatures, Heal shows only this warning and opens no selection dialog.
                Assert.Equal(new[] { "Warning: Creature data is not yet available!" }, seen);
            }
        }

        [Fact]
        public void TileEditWritesTheChangesOfEachTab()
        {
            using (var game = new Game())
            {
                string info = null, type = null;
                // Sets a value on each tab of the editor and confirms with OK in a single pass.
                Activate(game, "Tile Edit", form =>
                {
                    info = Ui.Get<Label>(form, "infoLabel").Text;
                    type = Ui.Get<U16HexBox>(form, "typeValue").Text;
                    Ui.Get<U16HexBox>(form, "typeValue").Text = "0042";
                    Ui.Get<NumericUpDown>(form, "temperature1Value").Value = 20000;
                    Ui.Get<CheckedListBox>(form, "designationFlagList").SetItemChecked(0, true);
                    Ui.Get<ComboBox>(form, "designationTypeComboBox").SelectedIndex = 3;
                    Ui.Get<NumericUpDown>(form, "liquidDepthValue").Value = 5;
                    Ui.Get<ComboBox>(form, "liquidFlowComboBox").SelectedIndex = 5;
                    Ui.Get<ComboBox>(form, "trafficComboBox").SelectedIndex = 2;
                    Ui.Get<CheckedListBox>(form, "occupancyFlagList").SetItemChecked(3, true);
                    form.DialogResult = DialogResult.OK;
                });

                Assert.Matches(@"^21,5,1 \(@ [0-9A-F]{8} 5,5\)$", info);
                // The hex box shows the value it read in upper case, while the dump prints lower
                // case.
                Assert.Equal("01A3", type);
                // Index 5 is the tile's dump line, after the creature and magma lines; occupancy
                // goes from 00000021 to 00000029, a difference of 0x08, after occupancy flag 3 is
                // checked, and the fields left alone keep their values.
                Assert.Equal("tile type 0042 designation a204513d occupancy 00000029 unknown1 7f pathfinding 12345678 unknown2 1111 unknown3 2222 temperature1 20000 temperature2 10020 unknown4 4444 unknown5 5555",
                    game.Dump()[5]);
                Assert.NotEqual("T", game.State);
            }
        }

        [Fact]
        public void TileEditResetAndCancelKeepTheTile()
        {
            using (var game = new Game())
            {
                // Edits followed by Cancel must leave the tile line identical.
                Activate(game, "Tile Edit", form =>
                {
                    Ui.Get<U8HexBox>(form, "unknown1Value").Text = "01";
                    Ui.Get<ComboBox>(form, "trafficComboBox").SelectedIndex = 3;
                    form.DialogResult = DialogResult.Cancel;
                });
                Assert.Equal(Tile, game.Dump()[5]);

                string reset = null;
                Activate(game, "Tile Edit", form =>
                {
                    Ui.Get<U32HexBox>(form, "pathfindingValue").Text = "00000001";
                    Ui.Get<CheckedListBox>(form, "occupancyFlagList").SetItemChecked(0, false);
                    // Reset reloads the fields from the tile's current values and discards the
                    // pathfinding and occupancy edits before OK writes.
                    Ui.Get<Button>(form, "resetButton").PerformClick();
                    reset = Ui.Get<U32HexBox>(form, "pathfindingValue").Text;
                    form.DialogResult = DialogResult.OK;
                });
                Assert.Equal("12345678", reset);
                Assert.Equal(Tile, game.Dump()[5]);
            }
        }

        [Fact]
        public void TileEditNeedsAMapACursorAndAnAllocatedBlock()
        {
            using (var game = new Game())
            {
                // With a mouse_x of 3 the cursor falls in a block that is not allocated, so an
                // error is shown and the game is still resumed.
                game.WriteU32("mouse_x", 3);
                Assert.StartsWith("Error: That tile block is not yet allocated.", Activate(game, "Tile Edit").Single());
                Assert.NotEqual("T", game.State);

                // With this mouse_x the module treats no tile as chosen and shows the 'k' warning
                // instead.
                game.WriteU32("mouse_x", 0xFFFF8AD0);
                Assert.Equal("Warning: Please press 'k' to choose a tile.", Activate(game, "Tile Edit").Single());

                // The null map_data warning appears even though the cursor is still unset, so the
                // map is checked first.
                game.WriteU32("map_data", 0);
                Assert.Equal("Warning: Map data is not yet available!", Activate(game, "Tile Edit").Single());
            }
        }

        [Fact]
        public void EnableMagmaBuildingsPatchesBothWords()
        {
            using (var game = new Game())
            {
                // OK answers the single window the module shows, its completion message.
                var seen = Activate(game, "Enable Magma Buildings", Ui.Answer(DialogResult.OK));

                Assert.Equal(new[] { "Information: Done." }, seen);
                Assert.Equal(new[] { "enable_magma_forge 9090", "enable_magma_furnaces 9090" }, game.Dump().Skip(3).Take(2));
            }
        }

        [Fact]
        public void LookupShowsTheFoundAddressesAndNoDoesNothing()
        {
            using (var game = new Game())
            {
                // Lookup is built directly here rather than taken from the host's module list.
                var lookup = new Gibbed.DwarfFortress.Tools.Lookup.Module();
                Assert.True(lookup.SupportsVersion(game.Version));
                string result = null;
                // Debug mode, with a fresh memory handle on each run.
                var run = new Action(() => lookup.Run(ModuleMode.Debug, game.Version, game.Open(), new LogViewer(), null));

                // Answering No to the first question ends the run after that single window.
                Assert.Single(Ui.Run(run, Ui.Answer(DialogResult.No)));
                // Yes leads to a second window, whose result text is read before it is cancelled.
                Ui.Run(run, Ui.Answer(DialogResult.Yes), form =>
                {
                    result = Ui.Get<TextBox>(form, "resultText").Text;
                    form.DialogResult = DialogResult.Cancel;
                });

                // Each expected line is an address element whose value is 0x followed by eight
                // lowercase hex digits, in this order.
                var expected = new[] { "focused_creature_vector", "enable_magma_forge", "enable_magma_furnaces" }
                    .Select(n => "\t<address name=\"" + n + "\" value=\"0x" + game.Version.GetAddress(n).ToString("x8") + "\" />");
                // Line endings are turned into LF because the text box may hold CRLF.
                Assert.Equal("<memory>\n" + string.Join("\n", expected) + "\n</memory>", result.Replace("\r\n", "\n"));
            }
        }

        [Fact]
        public void ProcessMemoryReadsStringsAndVectorsAndCannotOpenAnEndedGame()
        {
            using (var game = new Game())
            {
                var memory = game.Open();
                var languages = memory.ReadVector(game.Version.GetAddress("language_vector"), true);
                // languages.Size is 4, so the vector holds one 32-bit pointer, read from the start
                // of Data.
                uint language = BitConverter.ToUInt32(languages.Data, 0);
                var words = memory.ReadVector(language + (uint)game.Version.GetOffset("language_word_vector_offset"), true);

                Assert.Equal(4u, languages.Size);
                Assert.Equal("dwarven", memory.ReadString(language + (uint)game.Version.GetOffset("language_name_offset")));
                // 16 bytes make four word pointers, so offset 12 reads the fourth word.
                Assert.Equal(16u, words.End - words.Start);
                Assert.Equal("mc", memory.ReadString(BitConverter.ToUInt32(words.Data, 0)));
                Assert.Equal("thunderbearingaxe", memory.ReadString(BitConverter.ToUInt32(words.Data, 12)));
                Assert.True(memory.Close());

                // Once Dispose has killed the process, opening it again must fail.
                game.Dispose();
                Assert.False(new ProcessMemory().Open(game.Process));
            }
        }
    }
}
