/*
 * Reads a language's name and word list from memory. Read throws InvalidOperationException naming
 * the missing offset, so Module checks both offsets before calling it.
 */
using System;
using System.Collections.Generic;

namespace Gibbed.DwarfFortress.Tools.Heal
{
	public class Language
	{
		public int Id;
		public string Name;
		public List<string> Words;

		public Language(int Id)
		{
			this.Id = Id;
		}

		public void Read(EditorData data, uint address)
		{
			if (data.Version.HasOffset("language_name_offset") == false)
			{
				throw new InvalidOperationException("language_name_offset");
			}

			if (data.Version.HasOffset("language_word_vector_offset") == false)
			{
				throw new InvalidOperationException("language_word_vector_offset");
			}

			this.Name = data.Memory.ReadString(address + (uint)data.Version.GetOffset("language_name_offset"));
			this.Words = new List<string>();
			
			uint vector = address + (uint)data.Version.GetOffset("language_word_vector_offset");
			var words = data.Memory.ReadVector(vector, true);
			// The vector holds 4-byte string addresses, so Size 40 yields ten words. Each word's
			// list position is the id that Creature.Read looks up.
			for (int i = 0; i < words.Size / 4; i++)
			{
				string word = data.Memory.ReadString(BitConverter.ToUInt32(words.Data, i * 4));
				this.Words.Add(word);
			}
		}
	}
}
