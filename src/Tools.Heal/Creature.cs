/*
 * Reads one creature record from process memory at a given address, using named offsets from the
 * version table, and builds its display names. Race and language ids fall back to -1 when their
 * offsets are absent. The last name is built from up to seven word ids looked up in the creature's
 * language.
 */
using System;
using System.Globalization;

namespace Gibbed.DwarfFortress.Tools.Heal
{
	public class Creature
	{
		public uint Address;
		public string FirstName;
		public string LastName;
		public int RaceId;
		public int LanguageId;

		/// <summary>
		/// Falls back to the address as eight lowercase hex digits when there is no first name,
		/// e.g. address 0x1A2B gives "0x00001a2b".
		/// </summary>
		public string Name
		{
			get
			{
				if (this.FirstName == null)
				{
					return "0x" + this.Address.ToString("x8");
				}
				else if (this.LastName == null)
				{
					return this.FirstName;
				}
				else
				{
					return this.FirstName + " " + this.LastName;
				}
			}
		}

		/// <summary>
		/// The hex address label is returned untouched; only real names are title-cased in the
		/// current culture.
		/// </summary>
		public string ProperName
		{
			get
			{
				if (this.FirstName == null)
				{
					return this.Name;
				}
				else
				{
					return CultureInfo.CurrentCulture.TextInfo.ToTitleCase(this.Name);
				}
			}
		}

		/// <summary>
		/// The first-name offset is read without a HasOffset check; Module.SupportsVersion requires
		/// it before any creature is read.
		/// </summary>
		public void Read(EditorData data, uint address)
		{
			this.Address = address;

			if (data.Version.HasOffset("creature_race_offset") == false)
				this.RaceId = -1;
			else
				this.RaceId = data.Memory.ReadS32(address + (uint)data.Version.GetOffset("creature_race_offset"));

			this.FirstName = data.Memory.ReadString(address + (uint)data.Version.GetOffset("creature_first_name_offset"));
			// An empty name becomes null so that Name uses the address label.
			if (this.FirstName == "")
				this.FirstName = null;

			if (data.Version.HasOffset("creature_language_offset") == false)
				this.LanguageId = -1;
			else
				this.LanguageId = data.Memory.ReadS32(address + (uint)data.Version.GetOffset("creature_language_offset"));

			// Without a language id or the languages, LastName stays null and Name shows the first
			// name alone.
			if (data.Version.HasOffset("creature_last_name_offset") == false || this.LanguageId == -1 ||
				data.Languages == null)
			{
				this.LastName = null;
				return;
			}

			// LanguageId is used directly as the array index, so it must be a position in
			// data.Languages.
			var lang = data.Languages[this.LanguageId];
			// 28 bytes hold seven 32-bit word ids.
			byte[] idmap = new byte[28];
			data.Memory.Read(address + (uint)data.Version.GetOffset("creature_last_name_offset"), ref idmap);

			for (int i = 0; i < 7; i++)
			{
				int word = BitConverter.ToInt32(idmap, i * 4);
				if (word != -1)
				{
					// Words are joined with no separator. LastName starts null on a new Creature,
					// so null plus the first word yields just that word, and if all seven ids are
					// -1 it stays null.
					this.LastName += lang.Words[word];
				}
			}
		}
	}
}
