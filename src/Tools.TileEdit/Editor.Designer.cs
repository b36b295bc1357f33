namespace Gibbed.DwarfFortress.Tools.TileEdit
{
    partial class Editor
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.infoLabel = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.generalTab = new System.Windows.Forms.TabPage();
            this.designationTab = new System.Windows.Forms.TabPage();
            this.geoLayerIndexLabel = new System.Windows.Forms.Label();
            this.geoLayerIndexValue = new System.Windows.Forms.NumericUpDown();
            this.blockBiomeIndexValue = new System.Windows.Forms.NumericUpDown();
            this.blockBiomeIndexLabel = new System.Windows.Forms.Label();
            this.trafficLabel = new System.Windows.Forms.Label();
            this.trafficComboBox = new System.Windows.Forms.ComboBox();
            this.occupancyTab = new System.Windows.Forms.TabPage();
            this.occupancyFlagList = new System.Windows.Forms.CheckedListBox();
            this.cancelButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.resetButton = new System.Windows.Forms.Button();
            this.generalTable = new System.Windows.Forms.TableLayoutPanel();
            this.typeValue = new Gibbed.DwarfFortress.Utilities.Controls.U16HexBox();
            this.typeLabel = new System.Windows.Forms.Label();
            this.unknown1Label = new System.Windows.Forms.Label();
            this.unknown1Value = new Gibbed.DwarfFortress.Utilities.Controls.U8HexBox();
            this.pathfindingLabel = new System.Windows.Forms.Label();
            this.pathfindingValue = new Gibbed.DwarfFortress.Utilities.Controls.U32HexBox();
            this.unknown2Label = new System.Windows.Forms.Label();
            this.unknown2Value = new Gibbed.DwarfFortress.Utilities.Controls.U16HexBox();
            this.unknown3Label = new System.Windows.Forms.Label();
            this.unknown3Value = new Gibbed.DwarfFortress.Utilities.Controls.U16HexBox();
            this.temperatureLabel = new System.Windows.Forms.Label();
            this.temperature2Value = new System.Windows.Forms.NumericUpDown();
            this.temperature1Value = new System.Windows.Forms.NumericUpDown();
            this.unknown4Label = new System.Windows.Forms.Label();
            this.unknown4Value = new Gibbed.DwarfFortress.Utilities.Controls.U16HexBox();
            this.unknown5Label = new System.Windows.Forms.Label();
            this.unknown5Value = new Gibbed.DwarfFortress.Utilities.Controls.U16HexBox();
            this.designationTypeComboBox = new System.Windows.Forms.ComboBox();
            this.designationTypeLabel = new System.Windows.Forms.Label();
            this.designationFlagsLabel = new System.Windows.Forms.Label();
            this.designationFlagList = new System.Windows.Forms.CheckedListBox();
            this.combinedLabel = new System.Windows.Forms.Label();
            this.designationTable = new System.Windows.Forms.TableLayoutPanel();
            this.liquidDepthValue = new System.Windows.Forms.NumericUpDown();
            this.liquidDepthLabel = new System.Windows.Forms.Label();
            this.liquidFlowComboBox = new System.Windows.Forms.ComboBox();
            this.liquidFlowLabel = new System.Windows.Forms.Label();
            this.tabControl1.SuspendLayout();
            this.generalTab.SuspendLayout();
            this.designationTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.geoLayerIndexValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.blockBiomeIndexValue)).BeginInit();
            this.occupancyTab.SuspendLayout();
            this.generalTable.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.temperature2Value)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.temperature1Value)).BeginInit();
            this.designationTable.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.liquidDepthValue)).BeginInit();
            this.SuspendLayout();
            // 
            // infoLabel
            // 
            this.infoLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.infoLabel.Location = new System.Drawing.Point(12, 9);
            this.infoLabel.Name = "infoLabel";
            this.infoLabel.Size = new System.Drawing.Size(448, 26);
            this.infoLabel.TabIndex = 0;
            this.infoLabel.Text = "<information>";
            this.infoLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.generalTab);
            this.tabControl1.Controls.Add(this.designationTab);
            this.tabControl1.Controls.Add(this.occupancyTab);
            this.tabControl1.Location = new System.Drawing.Point(15, 38);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(445, 373);
            this.tabControl1.TabIndex = 23;
            // 
            // generalTab
            // 
            this.generalTab.BackColor = System.Drawing.SystemColors.Control;
            this.generalTab.Controls.Add(this.generalTable);
            this.generalTab.Location = new System.Drawing.Point(4, 22);
            this.generalTab.Name = "generalTab";
            this.generalTab.Padding = new System.Windows.Forms.Padding(6);
            this.generalTab.Size = new System.Drawing.Size(437, 347);
            this.generalTab.TabIndex = 0;
            this.generalTab.Text = "General";
            // 
            // designationTab
            // 
            this.designationTab.Controls.Add(this.designationTable);
            this.designationTab.Location = new System.Drawing.Point(4, 22);
            this.designationTab.Name = "designationTab";
            this.designationTab.Padding = new System.Windows.Forms.Padding(3);
            this.designationTab.Size = new System.Drawing.Size(437, 347);
            this.designationTab.TabIndex = 1;
            this.designationTab.Text = "Designation";
            this.designationTab.UseVisualStyleBackColor = true;
            // 
            // geoLayerIndexLabel
            // 
            this.geoLayerIndexLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.geoLayerIndexLabel.Location = new System.Drawing.Point(9, 262);
            this.geoLayerIndexLabel.Name = "geoLayerIndexLabel";
            this.geoLayerIndexLabel.Size = new System.Drawing.Size(119, 26);
            this.geoLayerIndexLabel.TabIndex = 56;
            this.geoLayerIndexLabel.Text = "Geo Layer Index";
            this.geoLayerIndexLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // geoLayerIndexValue
            // 
            this.geoLayerIndexValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.geoLayerIndexValue.Location = new System.Drawing.Point(134, 265);
            this.geoLayerIndexValue.Maximum = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.geoLayerIndexValue.Name = "geoLayerIndexValue";
            this.geoLayerIndexValue.Size = new System.Drawing.Size(288, 20);
            this.geoLayerIndexValue.TabIndex = 55;
            this.geoLayerIndexValue.ValueChanged += new System.EventHandler(this.geoLayerIndexValue_ValueChanged);
            // 
            // blockBiomeIndexValue
            // 
            this.blockBiomeIndexValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.blockBiomeIndexValue.Location = new System.Drawing.Point(134, 239);
            this.blockBiomeIndexValue.Maximum = new decimal(new int[] {
            8,
            0,
            0,
            0});
            this.blockBiomeIndexValue.Name = "blockBiomeIndexValue";
            this.blockBiomeIndexValue.Size = new System.Drawing.Size(288, 20);
            this.blockBiomeIndexValue.TabIndex = 54;
            this.blockBiomeIndexValue.ValueChanged += new System.EventHandler(this.blockBiomeIndexValue_ValueChanged);
            // 
            // blockBiomeIndexLabel
            // 
            this.blockBiomeIndexLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.blockBiomeIndexLabel.Location = new System.Drawing.Point(9, 236);
            this.blockBiomeIndexLabel.Name = "blockBiomeIndexLabel";
            this.blockBiomeIndexLabel.Size = new System.Drawing.Size(119, 26);
            this.blockBiomeIndexLabel.TabIndex = 49;
            this.blockBiomeIndexLabel.Text = "Block Biome Index";
            this.blockBiomeIndexLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // trafficLabel
            // 
            this.trafficLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trafficLabel.Location = new System.Drawing.Point(9, 209);
            this.trafficLabel.Name = "trafficLabel";
            this.trafficLabel.Size = new System.Drawing.Size(119, 27);
            this.trafficLabel.TabIndex = 48;
            this.trafficLabel.Text = "Traffic";
            this.trafficLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // trafficComboBox
            // 
            this.trafficComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trafficComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.trafficComboBox.FormattingEnabled = true;
            this.trafficComboBox.Items.AddRange(new object[] {
            "Normal",
            "Low",
            "High",
            "Restricted"});
            this.trafficComboBox.Location = new System.Drawing.Point(134, 212);
            this.trafficComboBox.Name = "trafficComboBox";
            this.trafficComboBox.Size = new System.Drawing.Size(288, 21);
            this.trafficComboBox.TabIndex = 47;
            this.trafficComboBox.SelectedIndexChanged += new System.EventHandler(this.trafficComboBox_SelectedIndexChanged);
            // 
            // occupancyTab
            // 
            this.occupancyTab.Controls.Add(this.occupancyFlagList);
            this.occupancyTab.Location = new System.Drawing.Point(4, 22);
            this.occupancyTab.Name = "occupancyTab";
            this.occupancyTab.Padding = new System.Windows.Forms.Padding(3);
            this.occupancyTab.Size = new System.Drawing.Size(437, 347);
            this.occupancyTab.TabIndex = 2;
            this.occupancyTab.Text = "Occupancy";
            this.occupancyTab.UseVisualStyleBackColor = true;
            // 
            // occupancyFlagList
            // 
            this.occupancyFlagList.CheckOnClick = true;
            this.occupancyFlagList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.occupancyFlagList.FormattingEnabled = true;
            this.occupancyFlagList.Items.AddRange(new object[] {
            "00 - Unwalkable Building",
            "01 - Building",
            "02 - Unknown",
            "03 - Creature",
            "04 - Unknown",
            "05 - Item",
            "06 - Muddy",
            "07 - Vomit",
            "08 - Unknown",
            "09 - Unknown",
            "10 - Unknown",
            "11 - Unknown",
            "12 - Blood",
            "13 - Blood",
            "14 - Blood",
            "15 - Blood",
            "16 - Pus",
            "17 - Pus",
            "18 - Blood",
            "19 - Blood",
            "20 - Blood",
            "21 - Blood",
            "22 - Ichor",
            "23 - Ichor",
            "24 - Goo",
            "25 - Goo",
            "26 - Slime",
            "27 - Slime",
            "28 - Blood",
            "29 - Blood",
            "30 - Unknown",
            "31 - Snow"});
            this.occupancyFlagList.Location = new System.Drawing.Point(3, 3);
            this.occupancyFlagList.Name = "occupancyFlagList";
            this.occupancyFlagList.Size = new System.Drawing.Size(431, 334);
            this.occupancyFlagList.TabIndex = 40;
            this.occupancyFlagList.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.occupancyFlagList_ItemCheck);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(385, 417);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 24;
            this.cancelButton.Text = "&Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(304, 417);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 25;
            this.okButton.Text = "&OK";
            this.okButton.UseVisualStyleBackColor = true;
            // 
            // resetButton
            // 
            this.resetButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.resetButton.Location = new System.Drawing.Point(19, 417);
            this.resetButton.Name = "resetButton";
            this.resetButton.Size = new System.Drawing.Size(75, 23);
            this.resetButton.TabIndex = 26;
            this.resetButton.Text = "&Reset";
            this.resetButton.UseVisualStyleBackColor = true;
            this.resetButton.Click += new System.EventHandler(this.resetButton_Click);
            // 
            // generalTable
            // 
            this.generalTable.ColumnCount = 2;
            this.generalTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.generalTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 70F));
            this.generalTable.Controls.Add(this.temperature2Value, 1, 5);
            this.generalTable.Controls.Add(this.unknown3Label, 0, 4);
            this.generalTable.Controls.Add(this.unknown3Value, 1, 4);
            this.generalTable.Controls.Add(this.unknown2Label, 0, 3);
            this.generalTable.Controls.Add(this.unknown2Value, 1, 3);
            this.generalTable.Controls.Add(this.pathfindingLabel, 0, 2);
            this.generalTable.Controls.Add(this.typeValue, 1, 0);
            this.generalTable.Controls.Add(this.typeLabel, 0, 0);
            this.generalTable.Controls.Add(this.pathfindingValue, 1, 2);
            this.generalTable.Controls.Add(this.unknown1Value, 1, 1);
            this.generalTable.Controls.Add(this.unknown1Label, 0, 1);
            this.generalTable.Controls.Add(this.temperature1Value, 1, 6);
            this.generalTable.Controls.Add(this.unknown4Value, 1, 7);
            this.generalTable.Controls.Add(this.unknown4Label, 0, 7);
            this.generalTable.Controls.Add(this.unknown5Value, 1, 8);
            this.generalTable.Controls.Add(this.temperatureLabel, 0, 5);
            this.generalTable.Controls.Add(this.unknown5Label, 0, 8);
            this.generalTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.generalTable.Location = new System.Drawing.Point(6, 6);
            this.generalTable.Name = "generalTable";
            this.generalTable.RowCount = 10;
            this.generalTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.generalTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.generalTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.generalTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.generalTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.generalTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.generalTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.generalTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.generalTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.generalTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.generalTable.Size = new System.Drawing.Size(425, 335);
            this.generalTable.TabIndex = 56;
            // 
            // typeValue
            // 
            this.typeValue.BytesPerLine = 4;
            this.typeValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.typeValue.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.typeValue.LineInfoForeColor = System.Drawing.Color.Empty;
            this.typeValue.Location = new System.Drawing.Point(130, 3);
            this.typeValue.Name = "typeValue";
            this.typeValue.ShadowSelectionColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(60)))), ((int)(((byte)(188)))), ((int)(((byte)(255)))));
            this.typeValue.Size = new System.Drawing.Size(292, 23);
            this.typeValue.TabIndex = 25;
            this.typeValue.Value = ((ushort)(0));
            this.typeValue.ValueChanged += new System.EventHandler(this.typeValue_ValueChanged);
            // 
            // typeLabel
            // 
            this.typeLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.typeLabel.Location = new System.Drawing.Point(3, 0);
            this.typeLabel.Name = "typeLabel";
            this.typeLabel.Size = new System.Drawing.Size(121, 29);
            this.typeLabel.TabIndex = 26;
            this.typeLabel.Text = "Type";
            this.typeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // unknown1Label
            // 
            this.unknown1Label.Dock = System.Windows.Forms.DockStyle.Fill;
            this.unknown1Label.Location = new System.Drawing.Point(3, 29);
            this.unknown1Label.Name = "unknown1Label";
            this.unknown1Label.Size = new System.Drawing.Size(121, 29);
            this.unknown1Label.TabIndex = 43;
            this.unknown1Label.Text = "Unknown 1";
            this.unknown1Label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // unknown1Value
            // 
            this.unknown1Value.BytesPerLine = 2;
            this.unknown1Value.Dock = System.Windows.Forms.DockStyle.Fill;
            this.unknown1Value.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.unknown1Value.LineInfoForeColor = System.Drawing.Color.Empty;
            this.unknown1Value.Location = new System.Drawing.Point(130, 32);
            this.unknown1Value.Name = "unknown1Value";
            this.unknown1Value.ShadowSelectionColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(60)))), ((int)(((byte)(188)))), ((int)(((byte)(255)))));
            this.unknown1Value.Size = new System.Drawing.Size(292, 23);
            this.unknown1Value.TabIndex = 44;
            this.unknown1Value.Value = ((byte)(0));
            this.unknown1Value.ValueChanged += new System.EventHandler(this.unknown1Value_ValueChanged);
            // 
            // pathfindingLabel
            // 
            this.pathfindingLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pathfindingLabel.Location = new System.Drawing.Point(3, 58);
            this.pathfindingLabel.Name = "pathfindingLabel";
            this.pathfindingLabel.Size = new System.Drawing.Size(121, 29);
            this.pathfindingLabel.TabIndex = 46;
            this.pathfindingLabel.Text = "Pathfinding";
            this.pathfindingLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pathfindingValue
            // 
            this.pathfindingValue.BytesPerLine = 4;
            this.pathfindingValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pathfindingValue.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pathfindingValue.LineInfoForeColor = System.Drawing.Color.Empty;
            this.pathfindingValue.Location = new System.Drawing.Point(130, 61);
            this.pathfindingValue.Name = "pathfindingValue";
            this.pathfindingValue.ShadowSelectionColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(60)))), ((int)(((byte)(188)))), ((int)(((byte)(255)))));
            this.pathfindingValue.Size = new System.Drawing.Size(292, 23);
            this.pathfindingValue.TabIndex = 45;
            this.pathfindingValue.Value = ((uint)(0u));
            this.pathfindingValue.ValueChanged += new System.EventHandler(this.pathfindingValue_ValueChanged);
            // 
            // unknown2Label
            // 
            this.unknown2Label.Dock = System.Windows.Forms.DockStyle.Fill;
            this.unknown2Label.Location = new System.Drawing.Point(3, 87);
            this.unknown2Label.Name = "unknown2Label";
            this.unknown2Label.Size = new System.Drawing.Size(121, 29);
            this.unknown2Label.TabIndex = 48;
            this.unknown2Label.Text = "Unknown 2";
            this.unknown2Label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // unknown2Value
            // 
            this.unknown2Value.BytesPerLine = 2;
            this.unknown2Value.Dock = System.Windows.Forms.DockStyle.Fill;
            this.unknown2Value.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.unknown2Value.LineInfoForeColor = System.Drawing.Color.Empty;
            this.unknown2Value.Location = new System.Drawing.Point(130, 90);
            this.unknown2Value.Name = "unknown2Value";
            this.unknown2Value.ShadowSelectionColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(60)))), ((int)(((byte)(188)))), ((int)(((byte)(255)))));
            this.unknown2Value.Size = new System.Drawing.Size(292, 23);
            this.unknown2Value.TabIndex = 47;
            this.unknown2Value.Value = ((ushort)(0));
            this.unknown2Value.ValueChanged += new System.EventHandler(this.unknown2Value_ValueChanged);
            // 
            // unknown3Label
            // 
            this.unknown3Label.Dock = System.Windows.Forms.DockStyle.Fill;
            this.unknown3Label.Location = new System.Drawing.Point(3, 116);
            this.unknown3Label.Name = "unknown3Label";
            this.unknown3Label.Size = new System.Drawing.Size(121, 29);
            this.unknown3Label.TabIndex = 50;
            this.unknown3Label.Text = "Unknown 3";
            this.unknown3Label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // unknown3Value
            // 
            this.unknown3Value.BytesPerLine = 2;
            this.unknown3Value.Dock = System.Windows.Forms.DockStyle.Fill;
            this.unknown3Value.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.unknown3Value.LineInfoForeColor = System.Drawing.Color.Empty;
            this.unknown3Value.Location = new System.Drawing.Point(130, 119);
            this.unknown3Value.Name = "unknown3Value";
            this.unknown3Value.ShadowSelectionColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(60)))), ((int)(((byte)(188)))), ((int)(((byte)(255)))));
            this.unknown3Value.Size = new System.Drawing.Size(292, 23);
            this.unknown3Value.TabIndex = 49;
            this.unknown3Value.Value = ((ushort)(0));
            this.unknown3Value.ValueChanged += new System.EventHandler(this.unknown3Value_ValueChanged);
            // 
            // temperatureLabel
            // 
            this.temperatureLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.temperatureLabel.Location = new System.Drawing.Point(3, 145);
            this.temperatureLabel.Name = "temperatureLabel";
            this.temperatureLabel.Size = new System.Drawing.Size(121, 26);
            this.temperatureLabel.TabIndex = 54;
            this.temperatureLabel.Text = "Temperature";
            this.temperatureLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // temperature2Value
            // 
            this.temperature2Value.Dock = System.Windows.Forms.DockStyle.Fill;
            this.temperature2Value.Location = new System.Drawing.Point(130, 148);
            this.temperature2Value.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.temperature2Value.Name = "temperature2Value";
            this.temperature2Value.Size = new System.Drawing.Size(292, 20);
            this.temperature2Value.TabIndex = 53;
            this.temperature2Value.ValueChanged += new System.EventHandler(this.temperature2Value_ValueChanged);
            // 
            // temperature1Value
            // 
            this.temperature1Value.Dock = System.Windows.Forms.DockStyle.Fill;
            this.temperature1Value.Location = new System.Drawing.Point(130, 174);
            this.temperature1Value.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.temperature1Value.Name = "temperature1Value";
            this.temperature1Value.Size = new System.Drawing.Size(292, 20);
            this.temperature1Value.TabIndex = 52;
            this.temperature1Value.ValueChanged += new System.EventHandler(this.temperature1Value_ValueChanged);
            // 
            // unknown4Label
            // 
            this.unknown4Label.Dock = System.Windows.Forms.DockStyle.Fill;
            this.unknown4Label.Location = new System.Drawing.Point(3, 197);
            this.unknown4Label.Name = "unknown4Label";
            this.unknown4Label.Size = new System.Drawing.Size(121, 29);
            this.unknown4Label.TabIndex = 56;
            this.unknown4Label.Text = "Unknown 4";
            this.unknown4Label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // unknown4Value
            // 
            this.unknown4Value.BytesPerLine = 2;
            this.unknown4Value.Dock = System.Windows.Forms.DockStyle.Fill;
            this.unknown4Value.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.unknown4Value.LineInfoForeColor = System.Drawing.Color.Empty;
            this.unknown4Value.Location = new System.Drawing.Point(130, 200);
            this.unknown4Value.Name = "unknown4Value";
            this.unknown4Value.ShadowSelectionColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(60)))), ((int)(((byte)(188)))), ((int)(((byte)(255)))));
            this.unknown4Value.Size = new System.Drawing.Size(292, 23);
            this.unknown4Value.TabIndex = 55;
            this.unknown4Value.Value = ((ushort)(0));
            this.unknown4Value.ValueChanged += new System.EventHandler(this.unknown4Value_ValueChanged);
            // 
            // unknown5Label
            // 
            this.unknown5Label.Dock = System.Windows.Forms.DockStyle.Fill;
            this.unknown5Label.Location = new System.Drawing.Point(3, 226);
            this.unknown5Label.Name = "unknown5Label";
            this.unknown5Label.Size = new System.Drawing.Size(121, 29);
            this.unknown5Label.TabIndex = 58;
            this.unknown5Label.Text = "Unknown 5";
            this.unknown5Label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // unknown5Value
            // 
            this.unknown5Value.BytesPerLine = 2;
            this.unknown5Value.Dock = System.Windows.Forms.DockStyle.Fill;
            this.unknown5Value.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.unknown5Value.LineInfoForeColor = System.Drawing.Color.Empty;
            this.unknown5Value.Location = new System.Drawing.Point(130, 229);
            this.unknown5Value.Name = "unknown5Value";
            this.unknown5Value.ShadowSelectionColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(60)))), ((int)(((byte)(188)))), ((int)(((byte)(255)))));
            this.unknown5Value.Size = new System.Drawing.Size(292, 23);
            this.unknown5Value.TabIndex = 57;
            this.unknown5Value.Value = ((ushort)(0));
            this.unknown5Value.ValueChanged += new System.EventHandler(this.unknown5Value_ValueChanged);
            // 
            // designationTypeComboBox
            // 
            this.designationTypeComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.designationTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.designationTypeComboBox.FormattingEnabled = true;
            this.designationTypeComboBox.Items.AddRange(new object[] {
            "None",
            "Mine",
            "Up / Down Stairway",
            "Channel",
            "Upward Ramp",
            "Downward Stairway",
            "Upward Stairway",
            "Unknown"});
            this.designationTypeComboBox.Location = new System.Drawing.Point(134, 132);
            this.designationTypeComboBox.Name = "designationTypeComboBox";
            this.designationTypeComboBox.Size = new System.Drawing.Size(288, 21);
            this.designationTypeComboBox.TabIndex = 56;
            this.designationTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.designationTypeComboBox_SelectedIndexChanged);
            // 
            // designationTypeLabel
            // 
            this.designationTypeLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.designationTypeLabel.Location = new System.Drawing.Point(9, 129);
            this.designationTypeLabel.Name = "designationTypeLabel";
            this.designationTypeLabel.Size = new System.Drawing.Size(119, 27);
            this.designationTypeLabel.TabIndex = 57;
            this.designationTypeLabel.Text = "Designation Type";
            this.designationTypeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // designationFlagsLabel
            // 
            this.designationFlagsLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.designationFlagsLabel.Location = new System.Drawing.Point(9, 29);
            this.designationFlagsLabel.Name = "designationFlagsLabel";
            this.designationFlagsLabel.Size = new System.Drawing.Size(119, 23);
            this.designationFlagsLabel.TabIndex = 55;
            this.designationFlagsLabel.Text = "Flags";
            this.designationFlagsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // designationFlagList
            // 
            this.designationFlagList.CheckOnClick = true;
            this.designationFlagList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.designationFlagList.FormattingEnabled = true;
            this.designationFlagList.Items.AddRange(new object[] {
            "03 - Stockpile",
            "07 - Smooth Stone / Carve Fortification",
            "08 - Engrave Stone / Smooth Stone",
            "09 - Hidden",
            "14 - Light",
            "15 - Subterranean",
            "16 - Outside",
            "21 - Liquid is Lava / Magma",
            "22 - Aquifer",
            "23 - Rain",
            "26 - Has Liquid",
            "27 - Unknown",
            "28 - Mossy"});
            this.designationFlagList.Location = new System.Drawing.Point(134, 32);
            this.designationFlagList.Name = "designationFlagList";
            this.designationFlagList.Size = new System.Drawing.Size(288, 94);
            this.designationFlagList.TabIndex = 54;
            this.designationFlagList.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.designationFlagList_ItemCheck);
            // 
            // combinedLabel
            // 
            this.combinedLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.combinedLabel.Location = new System.Drawing.Point(134, 6);
            this.combinedLabel.Name = "combinedLabel";
            this.combinedLabel.Size = new System.Drawing.Size(288, 23);
            this.combinedLabel.TabIndex = 53;
            this.combinedLabel.Text = "<value>";
            this.combinedLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // designationTable
            // 
            this.designationTable.ColumnCount = 2;
            this.designationTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.designationTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 70F));
            this.designationTable.Controls.Add(this.combinedLabel, 1, 0);
            this.designationTable.Controls.Add(this.designationFlagList, 1, 1);
            this.designationTable.Controls.Add(this.designationFlagsLabel, 0, 1);
            this.designationTable.Controls.Add(this.blockBiomeIndexValue, 1, 6);
            this.designationTable.Controls.Add(this.designationTypeLabel, 0, 2);
            this.designationTable.Controls.Add(this.blockBiomeIndexLabel, 0, 6);
            this.designationTable.Controls.Add(this.designationTypeComboBox, 1, 2);
            this.designationTable.Controls.Add(this.trafficLabel, 0, 5);
            this.designationTable.Controls.Add(this.liquidDepthValue, 1, 3);
            this.designationTable.Controls.Add(this.liquidDepthLabel, 0, 3);
            this.designationTable.Controls.Add(this.liquidFlowLabel, 0, 4);
            this.designationTable.Controls.Add(this.liquidFlowComboBox, 1, 4);
            this.designationTable.Controls.Add(this.trafficComboBox, 1, 5);
            this.designationTable.Controls.Add(this.geoLayerIndexLabel, 0, 7);
            this.designationTable.Controls.Add(this.geoLayerIndexValue, 1, 7);
            this.designationTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.designationTable.Location = new System.Drawing.Point(3, 3);
            this.designationTable.Name = "designationTable";
            this.designationTable.Padding = new System.Windows.Forms.Padding(6);
            this.designationTable.RowCount = 9;
            this.designationTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.designationTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.designationTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.designationTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.designationTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.designationTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.designationTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.designationTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.designationTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.designationTable.Size = new System.Drawing.Size(431, 341);
            this.designationTable.TabIndex = 57;
            // 
            // liquidDepthValue
            // 
            this.liquidDepthValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.liquidDepthValue.Location = new System.Drawing.Point(134, 159);
            this.liquidDepthValue.Maximum = new decimal(new int[] {
            7,
            0,
            0,
            0});
            this.liquidDepthValue.Name = "liquidDepthValue";
            this.liquidDepthValue.Size = new System.Drawing.Size(288, 20);
            this.liquidDepthValue.TabIndex = 59;
            this.liquidDepthValue.ValueChanged += new System.EventHandler(this.liquidDepthValue_ValueChanged);
            // 
            // liquidDepthLabel
            // 
            this.liquidDepthLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.liquidDepthLabel.Location = new System.Drawing.Point(9, 156);
            this.liquidDepthLabel.Name = "liquidDepthLabel";
            this.liquidDepthLabel.Size = new System.Drawing.Size(119, 26);
            this.liquidDepthLabel.TabIndex = 58;
            this.liquidDepthLabel.Text = "Liquid Depth";
            this.liquidDepthLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // liquidFlowComboBox
            // 
            this.liquidFlowComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.liquidFlowComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.liquidFlowComboBox.FormattingEnabled = true;
            this.liquidFlowComboBox.Items.AddRange(new object[] {
            "Northwest",
            "North",
            "Northeast",
            "East",
            "Southeast",
            "South",
            "Southwest",
            "West"});
            this.liquidFlowComboBox.Location = new System.Drawing.Point(134, 185);
            this.liquidFlowComboBox.Name = "liquidFlowComboBox";
            this.liquidFlowComboBox.Size = new System.Drawing.Size(288, 21);
            this.liquidFlowComboBox.TabIndex = 61;
            this.liquidFlowComboBox.SelectedIndexChanged += new System.EventHandler(this.liquidFlowComboBox_SelectedIndexChanged);
            // 
            // liquidFlowLabel
            // 
            this.liquidFlowLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.liquidFlowLabel.Location = new System.Drawing.Point(9, 182);
            this.liquidFlowLabel.Name = "liquidFlowLabel";
            this.liquidFlowLabel.Size = new System.Drawing.Size(119, 27);
            this.liquidFlowLabel.TabIndex = 60;
            this.liquidFlowLabel.Text = "Flow Direction";
            this.liquidFlowLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Editor
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(472, 452);
            this.Controls.Add(this.resetButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.infoLabel);
            this.Name = "Editor";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Tile Edit";
            this.tabControl1.ResumeLayout(false);
            this.generalTab.ResumeLayout(false);
            this.designationTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.geoLayerIndexValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.blockBiomeIndexValue)).EndInit();
            this.occupancyTab.ResumeLayout(false);
            this.generalTable.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.temperature2Value)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.temperature1Value)).EndInit();
            this.designationTable.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.liquidDepthValue)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label infoLabel;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage generalTab;
        private System.Windows.Forms.TabPage designationTab;
        private System.Windows.Forms.Label blockBiomeIndexLabel;
        private System.Windows.Forms.Label trafficLabel;
        private System.Windows.Forms.ComboBox trafficComboBox;
        private System.Windows.Forms.TabPage occupancyTab;
        private System.Windows.Forms.CheckedListBox occupancyFlagList;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button resetButton;
        private System.Windows.Forms.NumericUpDown blockBiomeIndexValue;
        private System.Windows.Forms.Label geoLayerIndexLabel;
        private System.Windows.Forms.NumericUpDown geoLayerIndexValue;
        private System.Windows.Forms.TableLayoutPanel generalTable;
        private System.Windows.Forms.Label unknown3Label;
        private Utilities.Controls.U16HexBox unknown3Value;
        private System.Windows.Forms.Label unknown2Label;
        private Utilities.Controls.U16HexBox unknown2Value;
        private System.Windows.Forms.Label pathfindingLabel;
        private Utilities.Controls.U16HexBox typeValue;
        private System.Windows.Forms.Label typeLabel;
        private Utilities.Controls.U32HexBox pathfindingValue;
        private Utilities.Controls.U8HexBox unknown1Value;
        private System.Windows.Forms.Label unknown1Label;
        private System.Windows.Forms.Label unknown5Label;
        private System.Windows.Forms.Label temperatureLabel;
        private System.Windows.Forms.NumericUpDown temperature2Value;
        private System.Windows.Forms.NumericUpDown temperature1Value;
        private Utilities.Controls.U16HexBox unknown4Value;
        private System.Windows.Forms.Label unknown4Label;
        private Utilities.Controls.U16HexBox unknown5Value;
        private System.Windows.Forms.TableLayoutPanel designationTable;
        private System.Windows.Forms.Label combinedLabel;
        private System.Windows.Forms.CheckedListBox designationFlagList;
        private System.Windows.Forms.Label designationFlagsLabel;
        private System.Windows.Forms.Label designationTypeLabel;
        private System.Windows.Forms.ComboBox designationTypeComboBox;
        private System.Windows.Forms.NumericUpDown liquidDepthValue;
        private System.Windows.Forms.Label liquidDepthLabel;
        private System.Windows.Forms.Label liquidFlowLabel;
        private System.Windows.Forms.ComboBox liquidFlowComboBox;
    }
}
