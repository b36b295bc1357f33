/*
 * Edits one map tile of a running game process, chosen by the cursor position the game holds.
 * SupportsVersion admits only versions that define every address and tile-field offset that Run
 * later looks up. Run reads the map pointer and cursor coordinates, suspends the process, and
 * finds the tile block for the cursor. It reads eleven tile fields into a MapTile, shows them in
 * Editor, and writes all eleven back only when the returned MapTile is marked Valid. Every path
 * that returns after a successful Suspend calls Resume before leaving.
 */
using System;
using Gibbed.DwarfFortress.Utilities;
using System.Windows.Forms;

namespace Gibbed.DwarfFortress.Tools.TileEdit
{
	/// <summary>
	/// Value copy of one tile's fields, filled by Run with one read per field and handed back by
	/// the Editor. Each field's width matches the helper used for it: U8 for Unknown1, U32 for
	/// Designation, Occupancy and Pathfinding, and U16 for the rest.
	/// </summary>
	public struct MapTile
	{
		public ushort Type;
		public uint Designation;
		public uint Occupancy;
		public byte Unknown1;
		public uint Pathfinding;
		public ushort Unknown2;
		public ushort Unknown3;
		public ushort Temperature1;
		public ushort Temperature2;
		public ushort Unknown4;
		public ushort Unknown5;
		/// <summary>
		/// Never read from memory; new MapTile() leaves it false, and Run writes the tile back only
		/// when the editor returns it as true.
		/// </summary>
		public bool Valid;
	}

	public class Module : IModule
	{
		/// <summary>
		/// Returned unchanged by Id, so every instance reports the same identity.
		/// </summary>
		private readonly Guid _Id = new Guid("{34A1E6A1-717E-400d-A9AC-E0AF651738E4}");
		public Guid Id { get { return this._Id; } }
		public string Name { get { return "Tile Edit"; } }
		public string Description { get { return "Allows editing of tile data."; } }
		public string Author { get { return "Sample Author (author@mail.example)"; } }
		public string Website { get { return "http://tools.example/Tweak/Tile_Edit"; } }
		public Version Version { get { return new System.Version(1, 0); } }
		public bool HideIfUnsupported { get { return false; } }

		public bool SupportsMode(ModuleMode mode)
		{
			// Offered in Exploit mode, the mode the hosts run modules in during play, where the look
			// cursor and the map exist.
			return (mode == ModuleMode.Exploit);
		}

		public bool SupportsVersion(IVersion version)
		{
			// All seven addresses and eleven offsets are required together, because Run calls
			// GetAddress or GetOffset on each of them without checking; if any one is missing, the
			// version is reported as unsupported.
			return version.HasAddress("map_data") &&
				version.HasAddress("map_x_count") &&
				version.HasAddress("map_y_count") &&
				version.HasAddress("map_z_count") &&

				version.HasAddress("mouse_x") &&
				version.HasAddress("mouse_y") &&
				version.HasAddress("mouse_z") &&

				version.HasOffset("map_data_type_offset") &&
				version.HasOffset("map_data_designation_offset") &&
				version.HasOffset("map_data_occupancy_offset") &&
				version.HasOffset("map_data_0a60_offset") &&
				version.HasOffset("map_data_pathfinding_offset") &&
				version.HasOffset("map_data_1160_offset") &&
				version.HasOffset("map_data_1360_offset") &&
				version.HasOffset("map_data_temperature1_offset") &&
				version.HasOffset("map_data_temperature2_offset") &&
				version.HasOffset("map_data_1960_offset") &&
				version.HasOffset("map_data_1b60_offset")
				;
		}

		public void Run(ModuleMode mode, IVersion version, IMemory memory, ILogger log, string[] args)
		{
			// Read before suspending; a zero value ends Run with a warning before the cursor is
			// read or the process is suspended.
			uint map_data = memory.ReadU32(version.GetAddress("map_data"));
			if (map_data == 0)
			{
				MessageBox.Show("Map data is not yet available!", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			uint mouse_x = memory.ReadU32(version.GetAddress("mouse_x"));
			uint mouse_y = memory.ReadU32(version.GetAddress("mouse_y"));
			uint mouse_z = memory.ReadU32(version.GetAddress("mouse_z"));
			// Only mouse_x is compared against this fixed value; mouse_y and mouse_z are not
			// checked before the tile lookup.
			if (mouse_x == 0xFFFF8AD0)
			{
				MessageBox.Show("Please press 'k' to choose a tile.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			// From here the process stays suspended until a Resume call, including the whole time
			// the editor dialog below is open.
			if (memory.Suspend() == false)
			{
				// Resume is still called when the suspend fails, before the error box, and nothing
				// is read from the map on this path.
				memory.Resume();
				MessageBox.Show("Failed to suspend process.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			uint map_x_count = memory.ReadU32(version.GetAddress("map_x_count"));
			uint map_y_count = memory.ReadU32(version.GetAddress("map_y_count"));
			uint map_z_count = memory.ReadU32(version.GetAddress("map_z_count"));
			// Takes the map base, the three map dimensions and the three cursor coordinates; a
			// zero result means no block exists for that position.
			uint tile_block_address = memory.GetTileBlockAddress(map_data, map_x_count, map_y_count, map_z_count,
				mouse_x, mouse_y, mouse_z);

			if (tile_block_address == 0)
			{
				var divider = Environment.NewLine;
				memory.Resume();
				MessageBox.Show(
					"That tile block is not yet allocated." +
					divider + "Designate your highlighted tile to be mined, then undesignate it" +
					divider + "to easily allocate that tile block.",
					"Error",
					MessageBoxButtons.OK,
					MessageBoxIcon.Error);
				return;
			}

			// Each field is read with the same offset key that its write below uses. A new field
			// therefore needs a read here, a write below and an offset check in SupportsVersion.
			// Only mouse_x and mouse_y reach the per-tile helpers, because mouse_z has already
			// selected the block.
			var old_map_tile = new MapTile();
			old_map_tile.Type =
				memory.ReadTileU16(tile_block_address, mouse_x, mouse_y,
				version.GetOffset("map_data_type_offset"));
			old_map_tile.Designation =
				memory.ReadTileU32(tile_block_address, mouse_x, mouse_y,
				version.GetOffset("map_data_designation_offset"));
			old_map_tile.Occupancy =
				memory.ReadTileU32(tile_block_address, mouse_x, mouse_y,
				version.GetOffset("map_data_occupancy_offset"));
			old_map_tile.Unknown1 =
				memory.ReadTileU8(tile_block_address, mouse_x, mouse_y,
				version.GetOffset("map_data_0a60_offset"));
			old_map_tile.Pathfinding =
				memory.ReadTileU32(tile_block_address, mouse_x, mouse_y,
				version.GetOffset("map_data_pathfinding_offset"));
			old_map_tile.Unknown2 =
				memory.ReadTileU16(tile_block_address, mouse_x, mouse_y,
				version.GetOffset("map_data_1160_offset"));
			old_map_tile.Unknown3 =
				memory.ReadTileU16(tile_block_address, mouse_x, mouse_y,
				version.GetOffset("map_data_1360_offset"));
			old_map_tile.Temperature1 =
				memory.ReadTileU16(tile_block_address, mouse_x, mouse_y,
				version.GetOffset("map_data_temperature1_offset"));
			old_map_tile.Temperature2 =
				memory.ReadTileU16(tile_block_address, mouse_x, mouse_y,
				version.GetOffset("map_data_temperature2_offset"));
			old_map_tile.Unknown4 =
				memory.ReadTileU16(tile_block_address, mouse_x, mouse_y,
				version.GetOffset("map_data_1960_offset"));
			old_map_tile.Unknown5 =
				memory.ReadTileU16(tile_block_address, mouse_x, mouse_y,
				version.GetOffset("map_data_1b60_offset"));
			// The dialog receives the block address, all three coordinates and the current values,
			// and its result replaces the whole tile.
			var edit = new Editor();
			var new_map_tile = edit.ShowEditMapTile(tile_block_address, mouse_x, mouse_y, mouse_z, old_map_tile);

			// All eleven fields are written in the order they were read, unchanged ones included;
			// nothing is written when Valid is false.
			if (new_map_tile.Valid == true)
			{
				memory.WriteTileU16(tile_block_address, mouse_x, mouse_y,
					version.GetOffset("map_data_type_offset"), new_map_tile.Type);
				memory.WriteTileU32(tile_block_address, mouse_x, mouse_y,
					version.GetOffset("map_data_designation_offset"), new_map_tile.Designation);
				memory.WriteTileU32(tile_block_address, mouse_x, mouse_y,
					version.GetOffset("map_data_occupancy_offset"), new_map_tile.Occupancy);
				memory.WriteTileU8(tile_block_address, mouse_x, mouse_y,
					version.GetOffset("map_data_0a60_offset"), new_map_tile.Unknown1);
				memory.WriteTileU32(tile_block_address, mouse_x, mouse_y,
					version.GetOffset("map_data_pathfinding_offset"), new_map_tile.Pathfinding);
				memory.WriteTileU16(tile_block_address, mouse_x, mouse_y,
					version.GetOffset("map_data_1160_offset"), new_map_tile.Unknown2);
				memory.WriteTileU16(tile_block_address, mouse_x, mouse_y,
					version.GetOffset("map_data_1360_offset"), new_map_tile.Unknown3);
				memory.WriteTileU16(tile_block_address, mouse_x, mouse_y,
					version.GetOffset("map_data_temperature1_offset"), new_map_tile.Temperature1);
				memory.WriteTileU16(tile_block_address, mouse_x, mouse_y,
					version.GetOffset("map_data_temperature2_offset"), new_map_tile.Temperature2);
				memory.WriteTileU16(tile_block_address, mouse_x, mouse_y,
					version.GetOffset("map_data_1960_offset"), new_map_tile.Unknown4);
				memory.WriteTileU16(tile_block_address, mouse_x, mouse_y,
					version.GetOffset("map_data_1b60_offset"), new_map_tile.Unknown5);
			}

			// Reached after both the write path and the cancelled path; a failed resume only
			// produces a warning, and the method ends either way.
			if (memory.Resume() == false)
			{
				MessageBox.Show("Failed to resume process.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}
	}
}
