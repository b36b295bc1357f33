/*
 * Shared state for one run: the memory and version handles plus the languages, races and creatures
 * read from the process. Languages and Races stay null when their addresses or offsets are absent.
 */
using System;
using Gibbed.DwarfFortress.Utilities;

namespace Gibbed.DwarfFortress.Tools.Heal
{
	public class CursorData
	{
		public uint X;
		public uint Y;
		public uint Z;
	}

	public class EditorData
	{
		public IMemory Memory;
		public IVersion Version;
		public Language[] Languages;
		public Creature[] Creatures;
		public Race[] Races;
		
		public CursorData Cursor;
		public Creature SelectedCreature;
	}
}
