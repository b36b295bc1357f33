/*
 * Edits one map tile in a modal dialog. ShowEditMapTile loads the tile into mapTile, and
 * InitializeTileData copies its fields into the controls. Each control's change handler then
 * writes its value straight back into mapTile. Every designation handler clears one bit range of
 * the 32-bit Designation word, ORs in the new value, and refreshes the hex label. When the dialog
 * closes, the caller gets the edited tile marked Valid on OK, or a blank tile marked not Valid
 * otherwise.
 */
using System;
using System.Windows.Forms;

namespace Gibbed.DwarfFortress.Tools.TileEdit
{
    public partial class Editor : Form
    {
        /// <summary>
        /// Kept so the Reset button can reassign mapTile from it and reload the controls.
        /// </summary>
        private MapTile originalTile;
        /// <summary>
        /// The tile being edited; all change handlers read and write this field.
        /// </summary>
        private MapTile mapTile;

        public Editor()
        {
            InitializeComponent();
        }

        protected void RefreshDesignationLabel()
        {
            // Shows the whole Designation word as eight hex digits, so 0x26000405 reads
            // "26000405".
            this.combinedLabel.Text = this.mapTile.Designation.ToString("X8");
        }

        protected void RefreshDesignationData()
        {
            var value = this.mapTile.Designation;

            this.RefreshDesignationLabel();

            // Maps each designationFlagList index to its bit in Designation. It must match the
            // item order in the list and the identical table in designationFlagList_ItemCheck.
            byte[] offsets = new byte[] {
                3, 7, 8, 9, 14, 15, 16, 21, 22, 23, 26, 27, 28,
            };

            for (byte i = 0; i < offsets.Length; i++)
            {
                designationFlagList.SetItemChecked(i, (value & (1u << offsets[i])) != 0 ? true : false);
            }

            // Decodes the packed fields from Designation. For 0x26000405: liquid depth is bits
            // 0–2, giving 5. Flow is bits 29–31, giving 1. Traffic is bits 24–25, giving 2.
            // Designation type is bits 4–6, giving 0. Geo layer is bits 10–13, giving 1. Biome is
            // bits 17–20, giving 0.
            this.liquidDepthValue.Value = (int)(value & ((1u << 3) - 1));
            this.liquidFlowComboBox.SelectedIndex = (int)((value & 0xE0000000u) >> 29);
            // The cast comes before the shift, which is fine because the masked value is below
            // 0x04000000 and fits in an int.
            this.trafficComboBox.SelectedIndex = (int)(value & 0x03000000u) >> 24;
            this.designationTypeComboBox.SelectedIndex = (int)(value & 0x00000070u) >> 4;
            this.geoLayerIndexValue.Value = (value & 0x00003C00) >> 10;
            this.blockBiomeIndexValue.Value = (value & 0x001E0000) >> 17;
        }

        protected void InitializeTileData()
        {
            // Setting a control's value raises its change handler when the value actually changes.
            // Those handlers write the same value back into mapTile, so loading the controls
            // leaves the tile unchanged.
            this.typeValue.Value = this.mapTile.Type;
            this.unknown1Value.Value = this.mapTile.Unknown1;
            this.pathfindingValue.Value = this.mapTile.Pathfinding;
            this.unknown2Value.Value = this.mapTile.Unknown2;
            this.unknown3Value.Value = this.mapTile.Unknown3;

            this.temperature1Value.Value = this.mapTile.Temperature1;
            this.temperature2Value.Value = this.mapTile.Temperature2;

            this.unknown4Value.Value = this.mapTile.Unknown4;
            this.unknown5Value.Value = this.mapTile.Unknown5;

            this.RefreshDesignationData();

            // Each of the 32 occupancy list items stands for the Occupancy bit with the same
            // index.
            for (byte i = 0; i < 32; i++)
            {
                this.occupancyFlagList.SetItemChecked(i, (this.mapTile.Occupancy & (1u << i)) != 0 ? true : false);
            }
        }

        public MapTile ShowEditMapTile(
            uint block,
            uint mousex, uint mousey, uint mousez,
            MapTile tile)
        {
            // Shows the x, y, z coordinates, then the block value in hex, then x and y modulo 16.
            this.infoLabel.Text = string.Format("{0},{1},{2} (@ {3:X8} {4},{5})",
                mousex, mousey, mousez,
                block, mousex % 16, mousey % 16);

            originalTile = this.mapTile = tile;

            this.InitializeTileData();

            // Edits are applied to mapTile live. Only an OK result returns them, with Valid set to
            // true.
            if (this.ShowDialog() == DialogResult.OK)
            {
                this.mapTile.Valid = true;
                return this.mapTile;
            }

            // Any other dialog result returns a fresh MapTile with only Valid set to false.
            return new MapTile()
            {
                Valid = false,
            };
        }

        protected void recalculateDesignationValue()
        {
        }

        private void button1_Click(object sender, EventArgs e)
        {
            MessageBox.Show(typeValue.Value.ToString("X4"));
        }

        private void resetButton_Click(object sender, EventArgs e)
        {
            this.mapTile = this.originalTile;
            this.InitializeTileData();
        }

        private void designationTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            uint value = this.mapTile.Designation;

            // Clears bits 4–6, then ORs in the selected index shifted left by 4. For example,
            // index 3 stores 0x30.
            value &= ~0x00000070u;
            value |= (uint)(((this.designationTypeComboBox.SelectedIndex << 4) & 0x00000070));

            this.mapTile.Designation = value;

            this.RefreshDesignationLabel();
        }

        private void liquidDepthValue_ValueChanged(object sender, EventArgs e)
        {
            uint value = this.mapTile.Designation;

            // Replaces bits 0–2 with the depth. The control's maximum of 7 matches this 3-bit
            // field.
            value &= ~((1u << 3) - 1);
            value |= (uint)this.liquidDepthValue.Value & 7;

            this.mapTile.Designation = value;

            this.RefreshDesignationLabel();
        }

        private void liquidFlowComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            uint value = this.mapTile.Designation;

            // Stores the flow index in bits 29–31. For example, index 7 gives 0xE0000000.
            value &= ~0xE0000000u;
            value |= (uint)(((this.liquidFlowComboBox.SelectedIndex << 29) & 0xE0000000));

            this.mapTile.Designation = value;

            this.RefreshDesignationLabel();
        }

        private void trafficComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            uint value = this.mapTile.Designation;

            // Stores the traffic index in bits 24–25. Index 3 gives 0x03000000.
            value &= ~0x03000000u;
            value |= (uint)(((this.trafficComboBox.SelectedIndex << 24) & 0x03000000));

            this.mapTile.Designation = value;

            this.RefreshDesignationLabel();
        }

        private void blockBiomeIndexValue_ValueChanged(object sender, EventArgs e)
        {
            uint value = this.mapTile.Designation;

            // Puts the biome index into bits 17–20. The mask keeps only the four bits that fit.
            value &= ~0x001E0000u;
            value |= ((uint)this.blockBiomeIndexValue.Value << 17) & 0x001E0000u;

            this.mapTile.Designation = value;

            this.RefreshDesignationLabel();
        }

        private void designationFlagList_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            uint value = this.mapTile.Designation;

            byte[] offsets = new byte[] {
                3, 7, 8, 9, 14, 15, 16, 21, 22, 23, 26, 27, 28,
            };

            // ItemCheck fires before the list updates, so the handler reads e.NewValue rather than
            // the list's current checked state.
            value &= ~(1u << offsets[e.Index]);
            if (e.NewValue == CheckState.Checked)
            {
                value |= (1u << offsets[e.Index]);
            }

            this.mapTile.Designation = value;

            this.RefreshDesignationLabel();
        }

        private void geoLayerIndexValue_ValueChanged(object sender, EventArgs e)
        {
            uint value = this.mapTile.Designation;

            // Puts the geo layer index into bits 10–13. The control's maximum of 15 fills all four
            // bits.
            value &= ~0x00003C00u;
            value |= ((uint)this.geoLayerIndexValue.Value << 10) & 0x00003C00u;

            this.mapTile.Designation = value;

            this.RefreshDesignationLabel();
        }

        private void occupancyFlagList_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            uint value = this.mapTile.Occupancy;

            // Clears the occupancy bit for this item, then sets it again only if the item is being
            // checked. Occupancy has no label to refresh.
            value &= ~(1u << e.Index);
            if (e.NewValue == CheckState.Checked)
            {
                value |= 1u << e.Index;
            }

            this.mapTile.Occupancy = value;
        }

        private void typeValue_ValueChanged(object sender, EventArgs e)
        {
            this.mapTile.Type = this.typeValue.Value;
        }

        private void unknown1Value_ValueChanged(object sender, EventArgs e)
        {
            this.mapTile.Unknown1 = this.unknown1Value.Value;
        }

        private void pathfindingValue_ValueChanged(object sender, EventArgs e)
        {
            this.mapTile.Pathfinding = this.pathfindingValue.Value;
        }

        private void unknown2Value_ValueChanged(object sender, EventArgs e)
        {
            this.mapTile.Unknown2 = this.unknown2Value.Value;
        }

        private void unknown3Value_ValueChanged(object sender, EventArgs e)
        {
            this.mapTile.Unknown3 = this.unknown3Value.Value;
        }

        private void temperature1Value_ValueChanged(object sender, EventArgs e)
        {
            // The control's maximum of 65535 keeps the decimal within ushort range before the
            // cast.
            this.mapTile.Temperature1 = (ushort)this.temperature1Value.Value;
        }

        private void temperature2Value_ValueChanged(object sender, EventArgs e)
        {
            this.mapTile.Temperature2 = (ushort)this.temperature2Value.Value;
        }

        private void unknown4Value_ValueChanged(object sender, EventArgs e)
        {
            this.mapTile.Unknown4 = this.unknown4Value.Value;
        }

        private void unknown5Value_ValueChanged(object sender, EventArgs e)
        {
            this.mapTile.Unknown5 = this.unknown5Value.Value;
        }
    }
}
