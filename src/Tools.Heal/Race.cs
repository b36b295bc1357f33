/*
 * Holds a race id, which is its index in the race vector, and its singular name read from memory
 * and title-cased in the current culture.
 */
using System;
using System.Globalization;

namespace Gibbed.DwarfFortress.Tools.Heal
{
	public class Race
	{
		public int Id;
		public string Name;

		public Race(int Id)
		{
			this.Id = Id;
		}

		public void Read(EditorData data, uint address)
		{
			this.Name = data.Memory.ReadString(address + (uint)data.Version.GetOffset("race_name_singular_offset"));
			this.Name = CultureInfo.CurrentCulture.TextInfo.ToTitleCase(this.Name);
		}
	}
}
