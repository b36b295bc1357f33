/*
 * A modal dialog that lists creatures grouped by race in a tree and returns the one the user
 * picks; the heal or hurt choice is read from two public radio buttons. ShowHealCreature groups
 * data.Creatures by RaceId, puts the player's race first and the rest in name order, sorts
 * creatures by ProperName, and preselects data.SelectedCreature. The selected node is captured in
 * OnFormClosing and read after ShowDialog returns. Only a creature node confirmed with OK yields a
 * result; race nodes and Cancel give null.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using System.Collections.Generic;

namespace Gibbed.DwarfFortress.Tools.Heal
{
	public class CreaturePicker : Form
	{
		private class RaceWithCreatures
		{
			public Race Race;
			public List<Creature> Creatures = new List<Creature>();
		}

		private int PlayingRaceId;
		private EditorData Data;

		/// <summary>
		/// The node selected when the dialog closes. It is taken while the dialog is still open,
		/// because Mono's TreeView forgets the user's selection once its handle is gone.
		/// </summary>
		private TreeNode ChosenNode;

		private int CompareCreatures(Creature a, Creature b)
		{
			return a.ProperName.CompareTo(b.ProperName);
		}

		/// <summary>
		/// The a == b guard keeps the comparison consistent when the player's race meets itself,
		/// which would otherwise return -1. With PlayingRaceId 3, race 3 sorts before every other
		/// race, and the others order by Name.
		/// </summary>
		private int CompareRaces(RaceWithCreatures a, RaceWithCreatures b)
		{
			if (a == b)
			{
				return 0;
			}

			if (PlayingRaceId != -1)
			{
				if (a.Race.Id == PlayingRaceId)
				{
					return -1;
				}
				else if (b.Race.Id == PlayingRaceId)
				{
					return 1;
				}
			}

			return a.Race.Name.CompareTo(b.Race.Name);
		}

		public Creature ShowHealCreature(EditorData data)
		{
			this.Data = data;

			// -1 turns off both the player-race-first ordering and the blue highlight.
			if (data.Version.HasAddress("playing_race_index") == false)
			{
				this.PlayingRaceId = -1;
			}
			else
			{
				this.PlayingRaceId = data.Memory.ReadS32(data.Version.GetAddress("playing_race_index"));
			}

			Dictionary<int, RaceWithCreatures> races = new Dictionary<int, RaceWithCreatures>();
			foreach (var creature in data.Creatures)
			{
				RaceWithCreatures race;
				// Groups are keyed by RaceId, so all creatures with id -1 share one "Unknown race
				// -1" group.
				if (races.ContainsKey(creature.RaceId) == true)
				{
					race = races[creature.RaceId];
				}
				else
				{
					race = new RaceWithCreatures();
					// Without a race list, each id gets a placeholder name; otherwise RaceId is
					// used directly as an index into data.Races.
					if (data.Races == null || creature.RaceId == -1)
					{
						race.Race = new Race(creature.RaceId);
						race.Race.Name = "Unknown race " + creature.RaceId;
						races.Add(creature.RaceId, race);
					}
					else
					{
						race.Race = data.Races[creature.RaceId];
						races.Add(creature.RaceId, race);
					}
				}
				race.Creatures.Add(creature);
			}

			var orderedRaces = races.Values.ToList();
			orderedRaces.Sort(new Comparison<RaceWithCreatures>(this.CompareRaces));

			TreeNode nodeToSelect = null;
			foreach (var race in orderedRaces)
			{
				race.Creatures.Sort(new Comparison<Creature>(this.CompareCreatures));
				TreeNode treeRace = new TreeNode();
				// Label shows the count, e.g. "Unknown race 5 (3)".
				treeRace.Text = race.Race.Name + " (" + race.Creatures.Count + ")";
				treeRace.Tag = race.Race;
				if (this.PlayingRaceId != -1 && race.Race.Id == this.PlayingRaceId)
				{
					treeRace.ForeColor = Color.DarkBlue;
				}
				creatureList.Nodes.Add(treeRace);

				foreach(var creature in race.Creatures)
				{
					TreeNode treeCreature = new TreeNode();
					treeCreature.Text = creature.ProperName;
					treeCreature.Tag = creature;
					treeRace.Nodes.Add(treeCreature);
					// Creature does not override equality, so this matches only the same instance
					// taken from data.Creatures.
					if (data.SelectedCreature != null && data.SelectedCreature == creature)
					{
						nodeToSelect = treeCreature;
					}
				}
			}

			if (nodeToSelect != null)
			{
				// Set before ShowDialog so the dialog opens with the focused creature already
				// highlighted.
				creatureList.SelectedNode = nodeToSelect;
			}

			if (this.ShowDialog() != DialogResult.OK)
				return null;
			
			// Race nodes carry a Race in Tag, so this type test rejects them.
			if (this.ChosenNode != null && this.ChosenNode.Tag is Creature)
				return this.ChosenNode.Tag as Creature;
			
			return null;
		}

		public CreaturePicker()
		{
			InitializeComponent();
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			// Captured here while the handle still exists; see ChosenNode.
			this.ChosenNode = this.creatureList.SelectedNode;
			base.OnFormClosing(e);
		}

		private Button cancelButton;
		private Button okButton;
		private IContainer components;
		private TreeView creatureList;
		/// <summary>
		/// Public so Module can read the choice after the dialog closes; healRadio starts checked.
		/// </summary>
		public RadioButton healRadio;
		public RadioButton hurtRadio;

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
			this.cancelButton = new System.Windows.Forms.Button();
			this.okButton = new System.Windows.Forms.Button();
			this.creatureList = new System.Windows.Forms.TreeView();
			this.healRadio = new System.Windows.Forms.RadioButton();
			this.hurtRadio = new System.Windows.Forms.RadioButton();
			this.SuspendLayout();
			// 
			// cancelButton
			// 
			this.cancelButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(224, 177);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.TabIndex = 4;
			this.cancelButton.Text = "&Cancel";
			this.cancelButton.UseVisualStyleBackColor = true;
			// 
			// okButton
			// 
			this.okButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Location = new System.Drawing.Point(143, 177);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.TabIndex = 3;
			this.okButton.Text = "&OK";
			this.okButton.UseVisualStyleBackColor = true;
			// 
			// creatureList
			// 
			this.creatureList.Location = new System.Drawing.Point(12, 12);
			this.creatureList.Name = "creatureList";
			this.creatureList.Size = new System.Drawing.Size(288, 159);
			this.creatureList.TabIndex = 0;
			// 
			// healRadio
			// 
			this.healRadio.AutoSize = true;
			this.healRadio.Checked = true;
			this.healRadio.Location = new System.Drawing.Point(12, 179);
			this.healRadio.Name = "healRadio";
			this.healRadio.Size = new System.Drawing.Size(51, 19);
			this.healRadio.TabIndex = 1;
			this.healRadio.TabStop = true;
			this.healRadio.Text = "&Heal";
			this.healRadio.UseVisualStyleBackColor = true;
			// 
			// hurtRadio
			// 
			this.hurtRadio.AutoSize = true;
			this.hurtRadio.Location = new System.Drawing.Point(69, 179);
			this.hurtRadio.Name = "hurtRadio";
			this.hurtRadio.Size = new System.Drawing.Size(48, 19);
			this.hurtRadio.TabIndex = 2;
			this.hurtRadio.Text = "Hu&rt";
			this.hurtRadio.UseVisualStyleBackColor = true;
			// 
			// CreaturePicker
			// 
			this.AcceptButton = this.okButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(312, 212);
			this.Controls.Add(this.hurtRadio);
			this.Controls.Add(this.healRadio);
			this.Controls.Add(this.creatureList);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.cancelButton);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CreaturePicker";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Heal Creature";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
