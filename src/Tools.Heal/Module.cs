/*
 * A stand-alone mode plugin that lets the user pick a creature and overwrite its body part health
 * entries. Run suspends the target process and reads languages, races and creatures into one
 * EditorData. Languages must come before creatures because Creature.Read looks up words in
 * data.Languages. It then shows CreaturePicker and writes the chosen values. Each return after a
 * successful suspend resumes the process first.
 */
using System;
using Gibbed.DwarfFortress.Utilities;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Gibbed.DwarfFortress.Tools.Heal
{
	public class Module : IModule
	{
		private readonly Guid _Id = new Guid("{52586A5D-FE55-46ed-8B05-5810DCCF883F}");

		public Guid Id { get { return this._Id; } }

		public string Name { get { return "Heal"; } }

		public string Description { get { return "Heal or hurt a creature."; } }

		public string Author { get { return "Sam Porter (sam@toolsmith.example)"; } }

		public string Website { get { return "http://toolsmith.example/tweak/core_modules#Heal"; } }

		public Version Version { get { return new Version(1, 4); } }

		public bool HideIfUnsupported { get { return false; } }

		public bool SupportsMode(ModuleMode mode)
		{
			if (mode == ModuleMode.Stand)
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Requires only the three entries Run uses without checking; languages, races and the
		/// focused-creature selection are optional.
		/// </summary>
		public bool SupportsVersion(IVersion version)
		{
			if (version.HasAddress("focused_creature_vector") == false ||
				version.HasOffset("creature_first_name_offset") == false ||
				version.HasOffset("creature_body_part_health_vector_offset") == false)
			{
				return false;
			}

			return true;
		}

		public void Run(ModuleMode mode, IVersion version, IMemory memory, ILogger log, string[] args)
		{
			var creatureV = memory.ReadVector(version.GetAddress("focused_creature_vector"), true);
			// Returns before suspending, so there is nothing to resume on this path.
			if (creatureV.Size == 0)
			{
				MessageBox.Show("Creature data is not yet available!", "Warning",
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			if (memory.Suspend() == false)
			{
				memory.Resume();
				MessageBox.Show("Failed to suspend process.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			EditorData data = new EditorData();
			data.Memory = memory;
			data.Version = version;

			if (version.HasAddress("language_vector") == false ||
				version.HasOffset("language_name_offset") == false ||
				version.HasOffset("language_word_vector_offset") == false)
			{
				data.Languages = null;
			}
			else
			{
				List<Language> languages = new List<Language>();
				var languageV = memory.ReadVector(version.GetAddress("language_vector"), true);
				// Size is in bytes and each entry is a 4-byte address; index i becomes the
				// Language Id, matching a creature's LanguageId. Size 12 gives ids 0 to 2.
				for (int i = 0; i < languageV.Size / 4; i++)
				{
					Language language = new Language(i);
					language.Read(data, BitConverter.ToUInt32(languageV.Data, i * 4));
					languages.Add(language);
				}
				data.Languages = languages.ToArray();
			}

			if (version.HasAddress("race_vector") == false ||
				version.HasOffset("race_name_singular_offset") == false)
			{
				data.Races = null;
			}
			else
			{
				List<Race> races = new List<Race>();
				var raceV = memory.ReadVector(version.GetAddress("race_vector"), true);
				for (int i = 0; i < raceV.Size / 4; i++)
				{
					// As with languages, the vector index becomes the Race Id that creatures'
					// RaceId refers to.
					Race race = new Race(i);
					race.Read(data, BitConverter.ToUInt32(raceV.Data, i * 4));
					races.Add(race);
				}
				data.Races = races.ToArray();
			}

			List<Creature> creatures = new List<Creature>();
			for (int i = 0; i < creatureV.Size / 4; i++)
			{
				Creature creature = new Creature();
				creature.Read(data, BitConverter.ToUInt32(creatureV.Data, i * 4));
				creatures.Add(creature);
			}

			data.Creatures = creatures.ToArray();

			CreaturePicker creaturePicker = new CreaturePicker();

			// Preselects only when menu_state reads 22 and the index is not -1; the index is used
			// directly into data.Creatures.
			if (version.HasAddress("menu_state") == true && version.HasAddress("focused_creature_index") == true &&
				memory.ReadU32(version.GetAddress("menu_state")) == 22)
			{
				int focusedCreature = memory.ReadS32(version.GetAddress("focused_creature_index"));

				if (focusedCreature != -1)
				{
					data.SelectedCreature = data.Creatures[focusedCreature];
				}
			}

			Creature selectedCreature = creaturePicker.ShowHealCreature(data);

			if (selectedCreature != null)
			{
				// Healing writes 15 into each entry and hurting writes 0.
				byte healValue = (creaturePicker.healRadio.Checked == true) ? (byte)15 : (byte)0;

				int offset = version.GetOffset("creature_body_part_health_vector_offset");
				var healthV = memory.ReadVector(selectedCreature.Address + (uint)offset, true);

				// The picker is disposed and the process resumed before the message box, since
				// this path returns early.
				if (healthV.Start == 0 || healthV.End == 0)
				{
					creaturePicker.Dispose();
					memory.Resume();
					MessageBox.Show("A creature with no body parts? Intriguing.",
						"Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}

				// Entries are two bytes each: the first gets healValue and the second is zeroed. A
				// Size of 8 gives four entries, written as 15,0,15,0,15,0,15,0 when healing.
				for (int j = 0; j < healthV.Size / 2; j++)
				{
					healthV.Data[j * 2] = healValue;
					healthV.Data[j * 2 + 1] = 0;
				}

				// Writes the whole modified buffer back in one call at the vector's start address.
				memory.Write(healthV.Start, ref healthV.Data);
			}

			creaturePicker.Dispose();

			// A failed resume only produces a warning; the write has already happened.
			if (memory.Resume() == false)
			{
				MessageBox.Show("Failed to resume process.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}
	}
}
