/*
 * Implements a tool window with two jobs: it shows the current layer's chip sheet for picking
 * tiles, and it lists the map's layers for editing. Most of the state it reads and writes lives in
 * the static EditEnvironment: map, current_layer, srcrect, copysrc and current_tool. A left drag
 * on the picker builds srcrect in chip cells, and releasing the button fills copysrc with the chip
 * indices inside it. A right click records the clicked cell and pixel for the context menu
 * actions. Layer actions push an undo entry, change the map, set the modified flag and then
 * rebuild the bound layer list, while chip settings are saved and loaded as binary-serialized
 * MapChip files.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;

using WindowsControlLibrary7;

namespace MapEditor {
	/// <summary>
	/// Picker coordinates pass through two conversions: mouse pixels are divided by pickerscale to
	/// reach image pixels, and PixelToChipCoords turns those into chip cells.
	/// </summary>
	public class FormChipManager : Form {
		/// <summary>
		/// When positionRequest is set to a non-empty point, the Load handler moves the window
		/// there. context_position holds the chip cell (column, row) that was last right-clicked.
		/// </summary>
		public Point positionRequest = new Point(), context_position;
		/// <summary>
		/// Linear index of the right-clicked chip, counted row by row across the sheet.
		/// </summary>
		public int context_chipindex;
		/// <summary>
		/// Pixel colour under the last right click; the colour-key menu item copies it into the
		/// chip.
		/// </summary>
		public Color context_color = Color.Transparent;

	    /// <summary>
	    /// Display zoom for the picker, where 1 means 100%. Every drawing coordinate is multiplied
	    /// by it, and every mouse coordinate is divided by it.
	    /// </summary>
	    public float pickerscale = 1;
		/// <summary>
		/// True only between a left press on the picker and the matching release or mouse leave;
		/// MouseMove and MouseUp do nothing while it is false.
		/// </summary>
		public bool dragging;

        /// <summary>
        /// Fill colour painted behind the chip sheet; the background colour picker sets it.
        /// </summary>
        public Color BGColor = SystemColors.Window;

        /// <summary>
        /// Table behind the layer list. It is created in LayerListReset during Load and refilled in
        /// place by UpdateLayerList, so the bound view follows the changes.
        /// </summary>
        public DataTable layersListData;


		/// <summary>
		/// The constructor runs after InitializeComponent so that it overrides the designer's grey
		/// with the window colour, keeping the picker control and BGColor in agreement.
		/// </summary>
		public FormChipManager() {
			InitializeComponent();
            tsmBGColorPicker.Color = this.BGColor = SystemColors.Window;
		}

        /// <summary>
        /// Resizes the picker control to the current layer's chip image times pickerscale. For
        /// example, a 256x512 sheet at 50% gives a 128x256 control. Call it whenever the layer, the
        /// chip image or the zoom changes.
        /// </summary>
        public void UpdatePickerSize() {
            Size imageSize;

            imageSize = EditEnvironment.GetCurrentLayer().Chip.Image.Size;
            if (this.chipPicker.Image != null)
                this.chipPicker.Image.Dispose();
            // The blank bitmap has the unscaled image size, and the Paint handler draws over it.
            // Any previous bitmap is disposed first so that repeated layer switches do not
            // accumulate images.
            this.chipPicker.Image = new Bitmap(imageSize.Width, imageSize.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb );
            Size sz = EditEnvironment.map[EditEnvironment.current_layer].Chip.Image.Size;
            // Casting truncates the scaled size: 100 pixels at 25% gives exactly 25, and 101
            // pixels gives 25 as well.
            sz.Width = (int)(sz.Width * pickerscale);
            sz.Height = (int)(sz.Height * pickerscale);
            chipPicker.Size = sz;
            chipPicker.Refresh();
        }

		/// <summary>
		/// Load must run before UpdateLayerList is used, because layersListData is created here.
		/// </summary>
		private void FormChipManager_Load(object sender, EventArgs e) {
            EditEnvironment.paletteVisible = true;
            if (!positionRequest.IsEmpty) {
                Location = positionRequest;
            }
            UpdatePickerSize();

            // The list draws each row with the named template, using the row's Index to find the
            // layer.
            layersList.TemplateItemName = "LayerViewTemplate";
            layersList.DataSource = LayerListReset();
            layersList.SelectedIndex = EditEnvironment.current_layer;

            // Restores the window size and splitter position that the closing handlers saved.
            Size = Properties.Settings.Default.LastChipWinSize;
            splitContainer1.SplitterDistance = Properties.Settings.Default.ChipManSplitDistance;
        }

        /// <summary>
        /// Builds a one-column table with one row per layer, holding the values 0 to count-1, and
        /// returns a view over it for binding. With three layers the rows hold 0, 1 and 2.
        /// </summary>
        private DataView LayerListReset() {
            DataTable t = new DataTable();
            t.Columns.Add("Index", Type.GetType("System.Int32"));

            for (int i = 0; i < EditEnvironment.map.Items.Count; i++) {
                DataRow r = t.NewRow();
                r["Index"] = i;
                t.Rows.Add(r);
            }

            this.layersListData = t;
            return new DataView(t);
        }

        /// <summary>
        /// Clears the palette flag so other code can see that the window is gone, and stores the
        /// size and splitter position in the settings.
        /// </summary>
        private void FormChipManager_FormClosed(object sender, FormClosedEventArgs e) {
            EditEnvironment.paletteVisible = false;
            Properties.Settings.Default.LastChipWinSize = this.Size;
            Properties.Settings.Default.ChipManSplitDistance = splitContainer1.SplitterDistance;
        }

		/// <summary>
		/// Draws, in this order, the background, the scaled sheet, a dotted chip grid, the
		/// selection in red, the transparent chip in violet with a diagonal, and each automap
		/// region in orange.
		/// </summary>
		private void chipPicker_Paint(object sender, PaintEventArgs e) {
            Pen selectpen;
			e.Graphics.Clear(BGColor);
            MapChip CurChip = EditEnvironment.GetCurrentLayer().Chip;
            using (Bitmap argb = new Bitmap(CurChip.Image)) // Mono draws nothing more on screen after a 24bpp image
                e.Graphics.DrawImage(argb, 0, 0, CurChip.Image.Width * pickerscale, CurChip.Image.Height * pickerscale);
            // The dash pattern of 1 on and 1 off gives a dotted grid line.
            selectpen = new Pen(Color.Black, 1);
            selectpen.DashPattern = new float[] { 1.0F, 1.0F };
            Pen srcpen = Pens.Red;
            Pen nullpen = Pens.BlueViolet;
            Pen amappen = Pens.Orange;

            // The line count uses integer division, so a 100-pixel-wide sheet with 32-pixel chips
            // draws 3 vertical lines, at 0, 32 and 64. Any leftover strip has no line.
            for (int i = 0; i < CurChip.Image.Size.Width / CurChip.ChipSize.Width; i++)
                e.Graphics.DrawLine(selectpen, i * CurChip.ChipSize.Width * pickerscale, 0, i * CurChip.ChipSize.Width * pickerscale, CurChip.Image.Height * pickerscale);
            for (int i = 0; i < CurChip.Image.Size.Height / CurChip.ChipSize.Height; i++)
                e.Graphics.DrawLine(selectpen, 0, i * CurChip.ChipSize.Height * pickerscale, CurChip.Image.Width * pickerscale, i * CurChip.ChipSize.Height * pickerscale);

            //Display srcrect
            if (EditEnvironment.current_tool == ToolType.Pen || EditEnvironment.current_tool == ToolType.Paint || EditEnvironment.current_tool == ToolType.ChipPick) {
                // srcrect is in chip cells and is scaled to picker pixels. With 16-pixel chips at
                // 200%, cell 2 starts at 64, and the rectangle is then pulled in by 1 pixel on
                // every side so it stays inside the grid lines.
                Rectangle r = EditEnvironment.srcrect;
                r.X = (int)(r.X * CurChip.ChipSize.Width * pickerscale);
                r.Y = (int)(r.Y * CurChip.ChipSize.Height * pickerscale);
                r.Width = (int)(r.Width * CurChip.ChipSize.Width * pickerscale);
                r.Height = (int)(r.Height * CurChip.ChipSize.Height * pickerscale);
                r.X += 1;
                r.Y += 1;
                r.Width -= 2;
                r.Height -= 2;
                e.Graphics.DrawRectangle(srcpen, r);
            }

            //Display trans-chip position
            if (EditEnvironment.GetCurrentLayer().NullChip >= 0) {
                // GetChipClip returns pixels rather than cells, so here only pickerscale is
                // applied. The 2-pixel inset keeps the violet box inside the red selection box
                // when both cover the same chip.
                Rectangle r = CurChip.GetChipClip(EditEnvironment.GetCurrentLayer().NullChip);
                r.X = (int)(r.X * pickerscale);
                r.Y = (int)(r.Y * pickerscale);
                r.Width = (int)(r.Width * pickerscale);
                r.Height = (int)(r.Height * pickerscale);
                r.X += 2;
                r.Y += 2;
                r.Width -= 4;
                r.Height -= 4;
                e.Graphics.DrawRectangle(nullpen, r);
                e.Graphics.DrawLine(nullpen, r.Left, r.Top, r.Right, r.Bottom);
            }

            //Display autamap region
            foreach (Automap m in CurChip.AutoMap) {
                // Automap rectangles are in chip cells. Subtracting 1 from width and height makes
                // the outline end on the last pixel of the region.
                Rectangle r = m.ToRectangle();
                r.X = (int)(r.X * CurChip.ChipSize.Width * pickerscale);
                r.Y = (int)(r.Y * CurChip.ChipSize.Height * pickerscale);
                r.Width = (int)(r.Width * CurChip.ChipSize.Width * pickerscale) - 1;
                r.Height = (int)(r.Height * CurChip.ChipSize.Height * pickerscale) - 1;
                e.Graphics.DrawRectangle(amappen, r);
            }
            selectpen.Dispose();
		}

		/// <summary>
		/// Leaving during a drag restores the selection that existed before the press. After a
		/// completed drag, before is already empty, so nothing is undone.
		/// </summary>
		private void chipPicker_MouseLeave(object sender, EventArgs e) {
            dragging = false;
            if (!before.IsEmpty) {
                EditEnvironment.srcrect = before;
                this.chipPicker.Refresh();
            }
            before = new Rectangle();
		}

        /// <summary>
        /// The selection that existed before the current left press; it is empty when there is
        /// nothing to restore.
        /// </summary>
        private Rectangle before = new Rectangle();
        /// <summary>
        /// The chip cell where the current drag started, acting as the fixed corner of the
        /// selection.
        /// </summary>
        private Point pbase = new Point();
		private void chipPicker_MouseDown(object sender, MouseEventArgs e) {
            // Converts mouse pixels to unscaled image pixels. At 200%, a click at (40,10) becomes
            // (20,5).
            Point pt = new Point((int)(e.Location.X / pickerscale), (int)(e.Location.Y / pickerscale));

            if (e.Button == MouseButtons.Left) {
                // Saves the old selection before it is replaced, so that MouseLeave can restore
                // it.
                before = EditEnvironment.srcrect;

                pbase = EditEnvironment.GetCurrentLayer().Chip.PixelToChipCoords(pt);
                EditEnvironment.srcrect.Location = pbase;
                // A press alone selects exactly one chip; MouseMove grows the selection from
                // pbase.
                EditEnvironment.srcrect.Size = new Size(1, 1);

                this.chipPicker.Refresh();
                dragging = true;
            }

            if (e.Button == MouseButtons.Right) {
				context_position = EditEnvironment.GetCurrentLayer().Chip.PixelToChipCoords(pt);
				// With 8 chips per row, the cell (3,2) gives index 2*8+3 = 19.
				context_chipindex = context_position.Y * EditEnvironment.GetCurrentLayer().Chip.ChipCounts.Width + context_position.X;
                tsmContextHead.Text = String.Format("チップ #{0} ({1},{2})", context_chipindex, context_position.X, context_position.Y);
                // GetPixel reads the unscaled image, which is why pt was divided by pickerscale. A
                // point outside the image would make the call throw.
                context_color = EditEnvironment.GetCurrentLayer().Chip.Image.GetPixel(pt.X, pt.Y);
                tsmColorHead.Text =  String.Format("座標({0},{1}), 色 {2}", pt.X, pt.Y, context_color.ToString());
				// Raising the menu by the header's height places the disabled info header above
				// the cursor, so the pointer lands on the first action item.
				ctxmenuChipManipulate.Show( Cursor.Position.X, Cursor.Position.Y - this.tsmContextHead.Height);
			}
		}

		/// <summary>
		/// Turns the final selection into copysrc, the block of chip indices that the drawing tools
		/// paint with.
		/// </summary>
		private void chipPicker_MouseUp(object sender, MouseEventArgs e) {
            if (!dragging) return;    //チップのクリック選択時以外は不実行
			if (e.Button == MouseButtons.Left) {
                // copysrc is indexed [x, y], and each entry holds row*ChipCounts.Width+column.
                // With 8 per row and srcrect at (2,1) sized 2x1, the entries are 10 and 11.
                EditEnvironment.copysrc = new ushort[EditEnvironment.srcrect.Width, EditEnvironment.srcrect.Height];
                for (int y = 0; y < EditEnvironment.srcrect.Height; y++)
                    for (int x = 0; x < EditEnvironment.srcrect.Width; x++)
                        EditEnvironment.copysrc[x, y] = (ushort)((y + EditEnvironment.srcrect.Y) * EditEnvironment.GetCurrentLayer().Chip.ChipCounts.Width + (x + EditEnvironment.srcrect.X));

                // Clearing before marks the drag as committed, so a later MouseLeave will not roll
                // it back.
                before = new Rectangle();
                this.chipPicker.Refresh();
                dragging = false;
                // These tools need a chip selection, so finishing a pick switches them back to the
                // pen.
                if (EditEnvironment.current_tool == ToolType.ChipPick || 
                    EditEnvironment.current_tool == ToolType.PastePen ||
                    EditEnvironment.current_tool == ToolType.TreeMap)
                    EditEnvironment.current_tool = ToolType.Pen;
            }
		}

		/// <summary>
		/// Recomputes the selection as the box spanning pbase and the cell under the cursor,
		/// whichever direction the drag goes.
		/// </summary>
		private void chipPicker_MouseMove(object sender, MouseEventArgs e) {
			if (e.Button == MouseButtons.Left) {    //ドラッグ部分の表示
                if (!dragging) return;    //チップのクリック選択時以外は不実行
                Point pt = new Point((int)(e.Location.X / pickerscale), (int)(e.Location.Y / pickerscale));
                MapChip CurChip = EditEnvironment.GetCurrentLayer().Chip;
                Point pixelpt = CurChip.PixelToChipCoords(pt);

                // 座標補正
                if(pixelpt.X < 0) pixelpt.X = 0;
                if(pixelpt.Y < 0) pixelpt.Y = 0;
                if(pixelpt.X >= CurChip.ChipCounts.Width) pixelpt.X = CurChip.ChipCounts.Width - 1;
                if(pixelpt.Y >= CurChip.ChipCounts.Height) pixelpt.Y = CurChip.ChipCounts.Height - 1;

                // 座標移動差分
                Point ptoffset = pixelpt;
                // The size becomes pixelpt-pbase+1 on each axis. With pbase (2,3) and the cursor
                // at (4,3), the size is (3,1).
                ptoffset.Offset(1 - pbase.X, 1 - pbase.Y);
                // 矩形範囲を起点から移動差分に更新
                Rectangle tmprect = new Rectangle(pbase, Size.Empty);
                tmprect.Size = (Size)ptoffset;

                // 原点位置を補正して矩形範囲の再設定
                if (pixelpt.X < pbase.X) {
                    tmprect.X = pixelpt.X;
                    tmprect.Width = pbase.X - pixelpt.X + 1;
                }
                if (pixelpt.Y < pbase.Y) {
                    tmprect.Y = pixelpt.Y;
                    tmprect.Height = pbase.Y - pixelpt.Y + 1;
                }

                // 選択範囲の変更
                EditEnvironment.srcrect = tmprect;

                this.chipPicker.Refresh();
			}
		}

        /// <summary>
        /// Refills the existing table instead of replacing it, so the view bound in Load sees the
        /// new rows. It then reselects current_layer.
        /// </summary>
        public void UpdateLayerList() {
            this.layersListData.Rows.Clear();

            for (int i = 0; i < EditEnvironment.map.Items.Count; i++) {
                DataRow r = layersListData.NewRow();
                r["Index"] = i;
                layersListData.Rows.Add(r);
            }

            layersList.SelectedIndex = EditEnvironment.current_layer;
        }

        /// <summary>
        /// A negative index means nothing is selected, and it is ignored so that current_layer
        /// never becomes -1.
        /// </summary>
        private void layersList_SelectedIndexChanged(object sender, EventArgs e) {
            if (layersList.SelectedIndex < 0) return;
            EditEnvironment.current_layer = layersList.SelectedIndex;
            this.layersList.Refresh();
            this.layerbuttons_update();
            this.UpdatePickerSize();
        }

        /// <summary>
        /// Delete is allowed only when more than one layer exists, so the map always keeps at least
        /// one. Up is disabled on the first row and Down on the last.
        /// </summary>
        private void layerbuttons_update() {
            bool b = this.layersList.SelectedIndices.Count > 0;
            this.tsbLayerDelete.Enabled = b && (EditEnvironment.map.LayerCount > 1);
            this.tsbLayerRename.Enabled = b;

            this.tsbLayerDown.Enabled = this.layersList.SelectedIndex < this.layersList.Items.Count - 1;
            this.tsbLayerUp.Enabled = this.layersList.SelectedIndex > 0;
		}

        private void odPictureImport_FileOk(object sender, System.ComponentModel.CancelEventArgs e) {
            // Remembers the chosen folder so that the next image dialog opens there.
            this.odPictureImport.InitialDirectory = Path.GetDirectoryName(this.odPictureImport.FileName);
        }

		private void tsbPictureImport_Click(object sender, EventArgs e) {
            if (this.odPictureImport.ShowDialog() == DialogResult.OK) {
                // Replaces the layer's whole chip with a new one built from the image, using the
                // map's chip size. Any settings on the old chip are not carried over.
                EditEnvironment.GetCurrentLayer().Chip = new MapChip(this.odPictureImport.FileName, EditEnvironment.map.ChipSize.Width, EditEnvironment.map.ChipSize.Height);
                this.UpdatePickerSize();
            }
		}

        private void tsbLayerAdd_Click(object sender, EventArgs e) {
            // The new layer copies the current layer's size, a copy of its chip and its
            // transparent chip, and it is inserted at index 0.
            FormRenameLayer rf = new FormRenameLayer();
            rf.SetToNewLayerDialog();
            rf.SetDefaultValues("レイヤー " + (EditEnvironment.map.LayerCount + 1));
            if (rf.ShowDialog() == DialogResult.OK) {
                // Holds the shared Sync lock while the layer list, the undo stack and
                // current_layer change together.
                Monitor.Enter(EditEnvironment.Sync);
                MapLayer l = new MapLayer(
                    rf.NewLayerName,
                    EditEnvironment.GetCurrentLayer().Size,
                    new MapChip(EditEnvironment.GetCurrentLayer().Chip),
                    EditEnvironment.GetCurrentLayer().NullChip
                );
                EditEnvironment.map.Items.Insert(0, l);
                EditEnvironment.map.UndoPush( new UndoLayerAdding(EditEnvironment.map, l));
                // The new layer sits at index 0, so the selection moves to it.
                EditEnvironment.current_layer = 0;
                EditEnvironment.map.SetModifiedFlag();

                layersList.SelectedIndex = 0;
                layersList.Refresh();

                this.layerbuttons_update();

                this.UpdateLayerList();
                Monitor.Exit(EditEnvironment.Sync);
            }
        }

        private void tsbLayerDelete_Click(object sender, EventArgs e) {
            if (MessageBox.Show("レイヤー \"" + EditEnvironment.GetCurrentLayer().Name + "\" を削除します。\nこの操作は取り消しできません。", 
                "レイヤーの削除", 
                MessageBoxButtons.YesNo, 
                MessageBoxIcon.Warning) == DialogResult.Yes) 
            {
                // The undo entry is pushed before removal, while GetCurrentLayer still returns the
                // layer being deleted.
                Monitor.Enter(EditEnvironment.Sync);
                EditEnvironment.map.UndoPush(new UndoLayerDeleting(EditEnvironment.map, EditEnvironment.GetCurrentLayer()));

                EditEnvironment.map.RemoveAt(EditEnvironment.current_layer);
                // When the last layer was removed, the selection moves to the new last layer: with
                // 3 layers, deleting index 2 leaves current_layer at 1.
                if (EditEnvironment.current_layer >= EditEnvironment.map.LayerCount) EditEnvironment.current_layer = EditEnvironment.map.LayerCount - 1;
                EditEnvironment.map.SetModifiedFlag();

                this.UpdateLayerList();
                layersList.SelectedIndex = EditEnvironment.current_layer;
                layersList.Refresh();

                this.layerbuttons_update();
                Monitor.Exit(EditEnvironment.Sync);
            }
        }

        private void tsbLayerVisiblityChange_Click(object sender, EventArgs e) {
            // Records the layer's state before the flip so that undo can restore its visibility.
            EditEnvironment.map.UndoPush(new UndoLayerModifying(EditEnvironment.map, EditEnvironment.GetCurrentLayer()));

            EditEnvironment.GetCurrentLayer().Visible = !EditEnvironment.GetCurrentLayer().Visible;
            EditEnvironment.map.SetModifiedFlag();

            layersList.Refresh();
        }

        private void tsbLayerRename_Click(object sender, EventArgs e) {
            FormRenameLayer rf = new FormRenameLayer();
            rf.SetDefaultValues(EditEnvironment.GetCurrentLayer().Name);
            if (rf.ShowDialog() == DialogResult.OK) {
                Monitor.Enter(EditEnvironment.Sync);
                EditEnvironment.map.UndoPush(new UndoLayerModifying(EditEnvironment.map, EditEnvironment.GetCurrentLayer()));

                EditEnvironment.GetCurrentLayer().Name = rf.NewLayerName;
                EditEnvironment.map.SetModifiedFlag();
                this.UpdateLayerList();
                Monitor.Exit(EditEnvironment.Sync);
            }
        }

        /// <summary>
        /// Removes the layer and reinserts it one slot earlier: [A,B,C] at index 2 becomes [A,C,B],
        /// and the selection follows the layer to index 1.
        /// </summary>
        private void tsbLayerUp_Click(object sender, EventArgs e) {
            Monitor.Enter(EditEnvironment.Sync);
            // The undo entry records the layer and its index before the move.
            EditEnvironment.map.UndoPush(new UndoLayerOrdering(EditEnvironment.map, EditEnvironment.GetCurrentLayer(), EditEnvironment.current_layer));

            MapLayer tmp = EditEnvironment.map[layersList.SelectedIndex];
            EditEnvironment.map.Items.RemoveAt(layersList.SelectedIndex);
            EditEnvironment.map.Items.Insert(layersList.SelectedIndex - 1, tmp);
            layersList.SelectedIndex--;
            EditEnvironment.current_layer = layersList.SelectedIndex;
            EditEnvironment.map.SetModifiedFlag();

            this.UpdateLayerList();
            Monitor.Exit(EditEnvironment.Sync);
        }

        private void tsbLayerDown_Click(object sender, EventArgs e) {
            Monitor.Enter(EditEnvironment.Sync);
            EditEnvironment.map.UndoPush(new UndoLayerOrdering(EditEnvironment.map, EditEnvironment.GetCurrentLayer(), EditEnvironment.current_layer));

            MapLayer tmp = EditEnvironment.map[layersList.SelectedIndex];
            // Inserts a second reference two slots later and then removes the original. [A,B,C] at
            // index 1 first becomes [A,B,C,B] and then [A,C,B].
            EditEnvironment.map.Items.Insert(layersList.SelectedIndex + 2, tmp);
            EditEnvironment.map.Items.RemoveAt(layersList.SelectedIndex);
            EditEnvironment.map.SetModifiedFlag();

            // The selection follows the moved layer to its new index.
            layersList.SelectedIndex++;
            EditEnvironment.current_layer = layersList.SelectedIndex;

            this.UpdateLayerList();
            Monitor.Exit(EditEnvironment.Sync);
        }

        /// <summary>
        /// Saves the same settings as FormClosed, at closing time.
        /// </summary>
        private void FormChipManager_FormClosing(object sender, FormClosingEventArgs e) {
            Properties.Settings.Default.LastChipWinSize = this.Size;
            Properties.Settings.Default.ChipManSplitDistance = splitContainer1.SplitterDistance;
        }

        /// <summary>
        /// Resets the window for a newly loaded map: layer 0, a one-chip selection at the top-left
        /// cell, a resized picker and a rebuilt list.
        /// </summary>
        public void Reload() {
            EditEnvironment.current_layer = 0;
            EditEnvironment.srcrect = new Rectangle(0,0,1,1);
            chipPicker.Refresh();
            UpdatePickerSize();
            UpdateLayerList();
            layersList.SelectedIndex = 0;
        }

        /// <summary>
        /// Maps a check box change directly onto the layer's Visible flag, using the row index as
        /// the layer index.
        /// </summary>
        private void layersList_ItemCheck(object sender, ItemCheckEventArgs e) {
            EditEnvironment.map[e.Index].Visible = (e.NewValue == CheckState.Checked);
        }

        /// <summary>
        /// Toggles the transparent chip: choosing the chip that is already transparent clears it to
        /// -1, and any other chip replaces it.
        /// </summary>
        private void SetTransToolStripMenuItem_Click(object sender, EventArgs e) {
            EditEnvironment.map.UndoPush(new UndoLayerChipEdit(EditEnvironment.map, EditEnvironment.GetCurrentLayer()));

            if (context_chipindex == EditEnvironment.GetCurrentLayer().NullChip) EditEnvironment.GetCurrentLayer().NullChip = -1;
            else EditEnvironment.GetCurrentLayer().NullChip = context_chipindex;
            this.chipPicker.Refresh();
        }

        /// <summary>
        /// Adds an automap whose base is the right-clicked chip and marks the chip data as
        /// modified.
        /// </summary>
        private void Automap16ToolStripMenuItem_Click(object sender, EventArgs e) {
            EditEnvironment.GetCurrentLayer().Chip.AutoMap.Add(new Automap(context_chipindex, context_position, AutomapType.Chip16));
            EditEnvironment.GetCurrentLayer().Chip.Modified = true;
        }

        private void Automap47ToolStripMenuItem_Click(object sender, EventArgs e) {
            EditEnvironment.GetCurrentLayer().Chip.AutoMap.Add(new Automap(context_chipindex, context_position, AutomapType.Chip47));
            EditEnvironment.GetCurrentLayer().Chip.Modified = true;
        }

        private void tsbOpenChip_Click(object sender, EventArgs e) {
            OpenChip();
        }

        /// <summary>
        /// Shows the open dialog and loads a chip file into the current layer. It returns true only
        /// when loading succeeds, and false for both cancel and failure.
        /// </summary>
        public bool OpenChip() { 
            if (this.ofdChipLoad.ShowDialog() == DialogResult.OK) {
                // The undo entry captures the current chip before it is replaced.
                EditEnvironment.map.UndoPush(new UndoLayerChipEdit(EditEnvironment.map, EditEnvironment.GetCurrentLayer()));

                try {
                    EditEnvironment.GetCurrentLayer().Chip = LoadFromBinaryFile(this.ofdChipLoad.FileName);
                } catch (Exception ex) {
                    MessageBox.Show("チップ設定ファイルを開けませんでした。\n" + ex.Message, "チップ設定を開く", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                // Records the path on the chip and makes it the default for the next save.
                EditEnvironment.GetCurrentLayer().Chip.Filename = this.sfdChipSave.FileName = this.ofdChipLoad.FileName;
                this.UpdatePickerSize();
                return true;
            }
            return false;
        }

        private void ofdChipLoad_FileOk(object sender, CancelEventArgs e) {
            // Both chip dialogs and the saved setting share one last-used folder, whichever dialog
            // chose it.
            Properties.Settings.Default.lastChipDirectory = 
                this.ofdChipLoad.InitialDirectory = 
                this.sfdChipSave.InitialDirectory = 
                Path.GetDirectoryName(this.ofdChipLoad.FileName);
        }

        /// <summary>
        /// Writes the chip as a binary-serialized graph, replacing any existing file at the path.
        /// </summary>
        protected static void SaveToBinaryFile(MapChip obj, string path) {
            using (FileStream fs = new FileStream(path, FileMode.Create, FileAccess.Write)) {
                BinaryFormatter bf = new BinaryFormatter();
                bf.Serialize(fs, obj);
            }
        }

        protected static MapChip LoadFromBinaryFile(string path) {
            using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read)) {
                BinaryFormatter bf = new BinaryFormatter();
                // チップファイルに保存される型だけを復元する。チップ以外ならInvalidCastException
                bf.Binder = new MapFileBinder();
                return (MapChip)bf.Deserialize(fs);
            }
        }

        private void tsbSaveChip_Click(object sender, EventArgs e) {
            SaveChip();
        }

        /// <summary>
        /// Saves the current layer's chip to a path chosen in the dialog. It returns false if the
        /// dialog is cancelled.
        /// </summary>
        private bool SaveChip() {
            if (this.sfdChipSave.ShowDialog() == DialogResult.OK) {
                SaveToBinaryFile(EditEnvironment.GetCurrentLayer().Chip, this.sfdChipSave.FileName);
                EditEnvironment.GetCurrentLayer().Chip.Filename = this.sfdChipSave.FileName;
                return true;
            }
            return false;
        }

        private void sfdChipSave_FileOk(object sender, CancelEventArgs e) {
            Properties.Settings.Default.lastChipDirectory =
                this.ofdChipLoad.InitialDirectory =
                this.sfdChipSave.InitialDirectory =
                Path.GetDirectoryName(this.sfdChipSave.FileName);
        }

        /// <summary>
        /// The dialog edits a chip passed by reference and may give back a different instance, so
        /// the result is stored on the layer before ReloadTexture runs.
        /// </summary>
        private void tsbChipProperty_Click(object sender, EventArgs e) {
            FormChipEdit ce = new FormChipEdit();
            ce.SetValues(EditEnvironment.GetCurrentLayer().Chip);

            if (ce.ShowDialog() == DialogResult.OK) {
                EditEnvironment.map.UndoPush(new UndoLayerChipEdit(EditEnvironment.map, EditEnvironment.GetCurrentLayer()));

                MapChip chip = EditEnvironment.GetCurrentLayer().Chip;
                ce.ApplyValues(ref chip);
                EditEnvironment.GetCurrentLayer().Chip = chip;
                EditEnvironment.GetCurrentLayer().Chip.ReloadTexture();
            }
        }

        /// <summary>
        /// Turns on the colour key, using the colour from the last right click, and rebuilds the
        /// texture so the key takes effect.
        /// </summary>
        private void SetColorkeyToolStripMenuItem_Click(object sender, EventArgs e) {
            EditEnvironment.GetCurrentLayer().Chip.UseColorKey = true;
            EditEnvironment.GetCurrentLayer().Chip.ColorKey = context_color;
            EditEnvironment.GetCurrentLayer().Chip.ReloadTexture();
            this.chipPicker.Refresh();
        }

        private void tsbPictureReplace_Click(object sender, EventArgs e) {
            if( this.odPictureImport.ShowDialog() == DialogResult.OK ){
                // Only the picture path changes; the chip's other settings stay. The picker is
                // resized because the new image may have different dimensions.
                EditEnvironment.GetCurrentLayer().Chip.PictureFilename = this.odPictureImport.FileName;
                this.UpdatePickerSize();
            }
        }

        private void tsmCZoom_Click(object sender, EventArgs e) {
            // Each zoom item's Tag holds a percentage: "50" gives a scale of 0.5 and "200" gives
            // 2.
            this.pickerscale = float.Parse((sender as ToolStripMenuItem).Tag.ToString()) / 100;
            this.UpdatePickerSize();
            this.chipPicker.Refresh();
        }

        public void layersList_reset() {
            layersList.SelectedIndex = 0;
        }

        public void RefreshChipPicker() {
            chipPicker.Refresh();
        }

        /// <summary>
        /// Repaints immediately so the new background shows.
        /// </summary>
        private void tsmBGColorPicker_SelectedColorChanged(object sender, EventArgs e) {
            BGColor = tsmBGColorPicker.Color;
            chipPicker.Refresh();
        }

        /// <summary>
        /// Resizes the current layer under the Sync lock and then updates the main window's scroll
        /// range to the new size.
        /// </summary>
        private void tsbLayerResize_Click(object sender, EventArgs e) {
            FormLayerResize lrf = new FormLayerResize(EditEnvironment.GetCurrentLayer().Name, EditEnvironment.GetCurrentLayer().Size);
            if (lrf.ShowDialog() == DialogResult.OK) {
                Monitor.Enter(EditEnvironment.Sync);
                EditEnvironment.map.UndoPush(new UndoLayerResize(EditEnvironment.map, EditEnvironment.GetCurrentLayer()));
                EditEnvironment.GetCurrentLayer().Resize(lrf.MapSize);
                EditEnvironment.formMainInstance.UpdateScrollBarRange();
                Monitor.Exit(EditEnvironment.Sync);
            }
        }

        #region WindowsDesigner

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.PictureBox chipPicker;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tsbLayerDelete;
        private System.Windows.Forms.ToolStripButton tsbLayerUp;
        private System.Windows.Forms.ToolStripButton tsbLayerDown;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStrip toolStrip2;
        private System.Windows.Forms.ToolStripButton tsbPictureImport;
        private System.Windows.Forms.ToolStripButton tsbOpenChip;
        private System.Windows.Forms.ToolStripButton tsbSaveChip;
        private System.Windows.Forms.ToolStripButton tsbLayerRename;
        private System.Windows.Forms.OpenFileDialog odPictureImport;
        private System.Windows.Forms.ToolStripButton tsbChipProperty;
        private System.Windows.Forms.ContextMenuStrip ctxmenuChipManipulate;
        private System.Windows.Forms.ToolStripMenuItem tsmContextHead;
        private System.Windows.Forms.ToolStripMenuItem SetTransToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem AddAutomapToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem Automap16ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem Automap47ToolStripMenuItem;
        private System.Windows.Forms.OpenFileDialog ofdChipLoad;
        private System.Windows.Forms.SaveFileDialog sfdChipSave;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem tsmColorHead;
        private System.Windows.Forms.ToolStripMenuItem SetColorkeyToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton tsbLayerAdd;
        /// <summary>
        /// Owner-drawn list of layers; it is bound in Load to the view over layersListData.
        /// </summary>
        private WindowsControlLibrary7.TemplateListBox layersList;
        private ToolStripButton tsbPictureReplace;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripDropDownButton tsmZoomSelect;
        private ToolStripMenuItem tsmCZoom100;
        private ToolStripMenuItem tsmCZoom50;
        private ToolStripMenuItem tsmCZoom25;
        private ToolStripMenuItem tsmCZoom200;
        /// <summary>
        /// Its colour is set again in the constructor, which replaces the designer's grey.
        /// </summary>
        private OfficePickers.ColorPicker.ToolStripColorPicker tsmBGColorPicker;
        private ToolStripButton tsbLayerResize;

        /// <summary>
        /// Disposes the designer components, which include the context menu.
        /// </summary>
        protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the controls and their event wiring. The split distance and the dialog folders
		/// start from the saved settings.
		/// </summary>
		private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormChipManager));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsbLayerAdd = new System.Windows.Forms.ToolStripButton();
            this.tsbLayerDelete = new System.Windows.Forms.ToolStripButton();
            this.tsbLayerRename = new System.Windows.Forms.ToolStripButton();
            this.tsbLayerResize = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbLayerUp = new System.Windows.Forms.ToolStripButton();
            this.tsbLayerDown = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.tsbPictureImport = new System.Windows.Forms.ToolStripButton();
            this.tsbPictureReplace = new System.Windows.Forms.ToolStripButton();
            this.tsbOpenChip = new System.Windows.Forms.ToolStripButton();
            this.tsbSaveChip = new System.Windows.Forms.ToolStripButton();
            this.tsbChipProperty = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmZoomSelect = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsmCZoom100 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmCZoom50 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmCZoom25 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmCZoom200 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmBGColorPicker = new OfficePickers.ColorPicker.ToolStripColorPicker();
            this.ctxmenuChipManipulate = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmContextHead = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.SetTransToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AddAutomapToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Automap16ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Automap47ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmColorHead = new System.Windows.Forms.ToolStripMenuItem();
            this.SetColorkeyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sfdChipSave = new System.Windows.Forms.SaveFileDialog();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.chipPicker = new System.Windows.Forms.PictureBox();
            this.layersList = new WindowsControlLibrary7.TemplateListBox();
            this.odPictureImport = new System.Windows.Forms.OpenFileDialog();
            this.ofdChipLoad = new System.Windows.Forms.OpenFileDialog();
            this.toolStrip1.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            this.ctxmenuChipManipulate.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chipPicker)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.AutoSize = false;
            this.toolStrip1.CanOverflow = false;
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbLayerAdd,
            this.tsbLayerDelete,
            this.tsbLayerRename,
            this.tsbLayerResize,
            this.toolStripSeparator1,
            this.tsbLayerUp,
            this.tsbLayerDown,
            this.toolStripSeparator2});
            this.toolStrip1.Location = new System.Drawing.Point(0, 284);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(211, 25);
            this.toolStrip1.Stretch = true;
            this.toolStrip1.TabIndex = 2;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tsbLayerAdd
            // 
            this.tsbLayerAdd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbLayerAdd.Image = global::MapEditor.Properties.Resources.layer_new_16_;
            this.tsbLayerAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbLayerAdd.Name = "tsbLayerAdd";
            this.tsbLayerAdd.Size = new System.Drawing.Size(23, 22);
            this.tsbLayerAdd.Text = "レイヤーの追加";
            this.tsbLayerAdd.Click += new System.EventHandler(this.tsbLayerAdd_Click);
            // 
            // tsbLayerDelete
            // 
            this.tsbLayerDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbLayerDelete.Image = global::MapEditor.Properties.Resources.layer_delete_16;
            this.tsbLayerDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbLayerDelete.Name = "tsbLayerDelete";
            this.tsbLayerDelete.Size = new System.Drawing.Size(23, 22);
            this.tsbLayerDelete.Text = "レイヤー削除";
            this.tsbLayerDelete.Click += new System.EventHandler(this.tsbLayerDelete_Click);
            // 
            // tsbLayerRename
            // 
            this.tsbLayerRename.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbLayerRename.Image = global::MapEditor.Properties.Resources.rename_16;
            this.tsbLayerRename.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbLayerRename.Name = "tsbLayerRename";
            this.tsbLayerRename.Size = new System.Drawing.Size(23, 22);
            this.tsbLayerRename.Text = "レイヤーの名前変更";
            this.tsbLayerRename.Click += new System.EventHandler(this.tsbLayerRename_Click);
            // 
            // tsbLayerResize
            // 
            this.tsbLayerResize.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbLayerResize.Image = global::MapEditor.Properties.Resources.scale_16;
            this.tsbLayerResize.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbLayerResize.Name = "tsbLayerResize";
            this.tsbLayerResize.Size = new System.Drawing.Size(23, 22);
            this.tsbLayerResize.Text = "レイヤーのサイズ変更";
            this.tsbLayerResize.Click += new System.EventHandler(this.tsbLayerResize_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbLayerUp
            // 
            this.tsbLayerUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbLayerUp.Image = global::MapEditor.Properties.Resources.arrow_up;
            this.tsbLayerUp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbLayerUp.Name = "tsbLayerUp";
            this.tsbLayerUp.Size = new System.Drawing.Size(23, 22);
            this.tsbLayerUp.Text = "レイヤーを下に移動";
            this.tsbLayerUp.Click += new System.EventHandler(this.tsbLayerUp_Click);
            // 
            // tsbLayerDown
            // 
            this.tsbLayerDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbLayerDown.Image = global::MapEditor.Properties.Resources.arrow_down;
            this.tsbLayerDown.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbLayerDown.Name = "tsbLayerDown";
            this.tsbLayerDown.Size = new System.Drawing.Size(23, 22);
            this.tsbLayerDown.Text = "レイヤーを上に移動";
            this.tsbLayerDown.Click += new System.EventHandler(this.tsbLayerDown_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStrip2
            // 
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbPictureImport,
            this.tsbPictureReplace,
            this.tsbOpenChip,
            this.tsbSaveChip,
            this.tsbChipProperty,
            this.toolStripSeparator5,
            this.tsmZoomSelect,
            this.tsmBGColorPicker});
            this.toolStrip2.Location = new System.Drawing.Point(0, 0);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Size = new System.Drawing.Size(211, 26);
            this.toolStrip2.TabIndex = 1;
            this.toolStrip2.Text = "toolStrip2";
            // 
            // tsbPictureImport
            // 
            this.tsbPictureImport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbPictureImport.Image = global::MapEditor.Properties.Resources.insert_graphic_16;
            this.tsbPictureImport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbPictureImport.Name = "tsbPictureImport";
            this.tsbPictureImport.Size = new System.Drawing.Size(23, 23);
            this.tsbPictureImport.Text = "画像ファイル読み込み";
            this.tsbPictureImport.Click += new System.EventHandler(this.tsbPictureImport_Click);
            // 
            // tsbPictureReplace
            // 
            this.tsbPictureReplace.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbPictureReplace.Image = global::MapEditor.Properties.Resources.import_16;
            this.tsbPictureReplace.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbPictureReplace.Name = "tsbPictureReplace";
            this.tsbPictureReplace.Size = new System.Drawing.Size(23, 23);
            this.tsbPictureReplace.Text = "画像の置き換え";
            this.tsbPictureReplace.Click += new System.EventHandler(this.tsbPictureReplace_Click);
            // 
            // tsbOpenChip
            // 
            this.tsbOpenChip.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbOpenChip.Image = global::MapEditor.Properties.Resources.open_document_16;
            this.tsbOpenChip.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbOpenChip.Name = "tsbOpenChip";
            this.tsbOpenChip.Size = new System.Drawing.Size(23, 23);
            this.tsbOpenChip.Text = "チップ設定を開く";
            this.tsbOpenChip.Click += new System.EventHandler(this.tsbOpenChip_Click);
            // 
            // tsbSaveChip
            // 
            this.tsbSaveChip.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbSaveChip.Image = global::MapEditor.Properties.Resources.save_16;
            this.tsbSaveChip.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSaveChip.Name = "tsbSaveChip";
            this.tsbSaveChip.Size = new System.Drawing.Size(23, 23);
            this.tsbSaveChip.Text = "チップ設定を保存";
            this.tsbSaveChip.Click += new System.EventHandler(this.tsbSaveChip_Click);
            // 
            // tsbChipProperty
            // 
            this.tsbChipProperty.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbChipProperty.Image = global::MapEditor.Properties.Resources.properties_16;
            this.tsbChipProperty.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbChipProperty.Name = "tsbChipProperty";
            this.tsbChipProperty.Size = new System.Drawing.Size(23, 23);
            this.tsbChipProperty.Text = "チップのプロパティ";
            this.tsbChipProperty.Click += new System.EventHandler(this.tsbChipProperty_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 26);
            // 
            // tsmZoomSelect
            // 
            this.tsmZoomSelect.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsmZoomSelect.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmCZoom100,
            this.tsmCZoom50,
            this.tsmCZoom25,
            this.tsmCZoom200});
            this.tsmZoomSelect.Image = global::MapEditor.Properties.Resources.zoom_16;
            this.tsmZoomSelect.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsmZoomSelect.Name = "tsmZoomSelect";
            this.tsmZoomSelect.Size = new System.Drawing.Size(29, 23);
            this.tsmZoomSelect.Text = "チップピッカーの拡大";
            // 
            // tsmCZoom100
            // 
            this.tsmCZoom100.Name = "tsmCZoom100";
            this.tsmCZoom100.Size = new System.Drawing.Size(114, 22);
            this.tsmCZoom100.Tag = "100";
            this.tsmCZoom100.Text = "100%(&0)";
            this.tsmCZoom100.Click += new System.EventHandler(this.tsmCZoom_Click);
            // 
            // tsmCZoom50
            // 
            this.tsmCZoom50.Name = "tsmCZoom50";
            this.tsmCZoom50.Size = new System.Drawing.Size(114, 22);
            this.tsmCZoom50.Tag = "50";
            this.tsmCZoom50.Text = "50%(&5)";
            this.tsmCZoom50.Click += new System.EventHandler(this.tsmCZoom_Click);
            // 
            // tsmCZoom25
            // 
            this.tsmCZoom25.Name = "tsmCZoom25";
            this.tsmCZoom25.Size = new System.Drawing.Size(114, 22);
            this.tsmCZoom25.Tag = "25";
            this.tsmCZoom25.Text = "25%(&6)";
            this.tsmCZoom25.Click += new System.EventHandler(this.tsmCZoom_Click);
            // 
            // tsmCZoom200
            // 
            this.tsmCZoom200.Name = "tsmCZoom200";
            this.tsmCZoom200.Size = new System.Drawing.Size(114, 22);
            this.tsmCZoom200.Tag = "200";
            this.tsmCZoom200.Text = "200%(&2)";
            this.tsmCZoom200.Click += new System.EventHandler(this.tsmCZoom_Click);
            // 
            // tsmBGColorPicker
            // 
            this.tsmBGColorPicker.AutoSize = false;
            this.tsmBGColorPicker.ButtonDisplayStyle = OfficePickers.ColorPicker.ToolStripColorPickerDisplayType.DropDownButton;
            this.tsmBGColorPicker.Color = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.tsmBGColorPicker.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsmBGColorPicker.Image = global::MapEditor.Properties.Resources.layer_blend_16;
            this.tsmBGColorPicker.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsmBGColorPicker.Name = "tsmBGColorPicker";
            this.tsmBGColorPicker.Size = new System.Drawing.Size(30, 23);
            this.tsmBGColorPicker.Text = "セレクタ背景色";
            this.tsmBGColorPicker.ToolTipText = "チップビュー背景色";
            this.tsmBGColorPicker.SelectedColorChanged += new System.EventHandler(this.tsmBGColorPicker_SelectedColorChanged);
            // 
            // ctxmenuChipManipulate
            // 
            this.ctxmenuChipManipulate.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmContextHead,
            this.toolStripSeparator3,
            this.SetTransToolStripMenuItem,
            this.AddAutomapToolStripMenuItem,
            this.toolStripSeparator4,
            this.tsmColorHead,
            this.SetColorkeyToolStripMenuItem});
            this.ctxmenuChipManipulate.Name = "ctxmenuChipManipulate";
            this.ctxmenuChipManipulate.Size = new System.Drawing.Size(263, 126);
            // 
            // tsmContextHead
            // 
            this.tsmContextHead.Enabled = false;
            this.tsmContextHead.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tsmContextHead.Name = "tsmContextHead";
            this.tsmContextHead.Size = new System.Drawing.Size(262, 22);
            this.tsmContextHead.Text = "チップ #0 (0,0)";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(259, 6);
            // 
            // SetTransToolStripMenuItem
            // 
            this.SetTransToolStripMenuItem.Name = "SetTransToolStripMenuItem";
            this.SetTransToolStripMenuItem.Size = new System.Drawing.Size(262, 22);
            this.SetTransToolStripMenuItem.Text = "このチップを透過指定/解除(&T)";
            this.SetTransToolStripMenuItem.Click += new System.EventHandler(this.SetTransToolStripMenuItem_Click);
            // 
            // AddAutomapToolStripMenuItem
            // 
            this.AddAutomapToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Automap16ToolStripMenuItem,
            this.Automap47ToolStripMenuItem});
            this.AddAutomapToolStripMenuItem.Name = "AddAutomapToolStripMenuItem";
            this.AddAutomapToolStripMenuItem.Size = new System.Drawing.Size(262, 22);
            this.AddAutomapToolStripMenuItem.Text = "このチップを基準にオートマップを定義(&A)...";
            // 
            // Automap16ToolStripMenuItem
            // 
            this.Automap16ToolStripMenuItem.Name = "Automap16ToolStripMenuItem";
            this.Automap16ToolStripMenuItem.Size = new System.Drawing.Size(191, 22);
            this.Automap16ToolStripMenuItem.Text = "4×4(4方向、16チップ)(&1)";
            this.Automap16ToolStripMenuItem.Click += new System.EventHandler(this.Automap16ToolStripMenuItem_Click);
            // 
            // Automap47ToolStripMenuItem
            // 
            this.Automap47ToolStripMenuItem.Name = "Automap47ToolStripMenuItem";
            this.Automap47ToolStripMenuItem.Size = new System.Drawing.Size(191, 22);
            this.Automap47ToolStripMenuItem.Text = "7×7(8方向、47チップ)(&2)";
            this.Automap47ToolStripMenuItem.Click += new System.EventHandler(this.Automap47ToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(259, 6);
            // 
            // tsmColorHead
            // 
            this.tsmColorHead.Enabled = false;
            this.tsmColorHead.Name = "tsmColorHead";
            this.tsmColorHead.Size = new System.Drawing.Size(262, 22);
            this.tsmColorHead.Text = "座標(0,0) 色 #000000";
            // 
            // SetColorkeyToolStripMenuItem
            // 
            this.SetColorkeyToolStripMenuItem.Name = "SetColorkeyToolStripMenuItem";
            this.SetColorkeyToolStripMenuItem.Size = new System.Drawing.Size(262, 22);
            this.SetColorkeyToolStripMenuItem.Text = "この座標の色を透明色にする(&P)";
            this.SetColorkeyToolStripMenuItem.Click += new System.EventHandler(this.SetColorkeyToolStripMenuItem_Click);
            // 
            // sfdChipSave
            // 
            this.sfdChipSave.DefaultExt = "achip";
            this.sfdChipSave.FileName = global::MapEditor.Properties.Settings.Default.lastChipDirectory;
            this.sfdChipSave.Filter = "マップチップ(*.achip)|*.achip|すべてのファイル|*.*";
            this.sfdChipSave.Title = "チップファイルの保存";
            this.sfdChipSave.FileOk += new System.ComponentModel.CancelEventHandler(this.sfdChipSave_FileOk);
            // 
            // splitContainer1
            // 
            this.splitContainer1.DataBindings.Add(new System.Windows.Forms.Binding("SplitterDistance", global::MapEditor.Properties.Settings.Default, "ChipManSplitDistance", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.Location = new System.Drawing.Point(0, 26);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.AutoScroll = true;
            this.splitContainer1.Panel1.Controls.Add(this.chipPicker);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.layersList);
            this.splitContainer1.Size = new System.Drawing.Size(211, 258);
            this.splitContainer1.SplitterDistance = global::MapEditor.Properties.Settings.Default.ChipManSplitDistance;
            this.splitContainer1.TabIndex = 0;
            // 
            // chipPicker
            // 
            this.chipPicker.Location = new System.Drawing.Point(0, 0);
            this.chipPicker.Name = "chipPicker";
            this.chipPicker.Size = new System.Drawing.Size(107, 104);
            this.chipPicker.TabIndex = 0;
            this.chipPicker.TabStop = false;
            this.chipPicker.Paint += new System.Windows.Forms.PaintEventHandler(this.chipPicker_Paint);
            this.chipPicker.MouseDown += new System.Windows.Forms.MouseEventHandler(this.chipPicker_MouseDown);
            this.chipPicker.MouseLeave += new System.EventHandler(this.chipPicker_MouseLeave);
            this.chipPicker.MouseMove += new System.Windows.Forms.MouseEventHandler(this.chipPicker_MouseMove);
            this.chipPicker.MouseUp += new System.Windows.Forms.MouseEventHandler(this.chipPicker_MouseUp);
            // 
            // layersList
            // 
            this.layersList.BindingMode = WindowsControlLibrary7.TemplateListBox.BindingModeType.SelectedIndexChanged;
            this.layersList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.layersList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layersList.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.layersList.FormattingEnabled = true;
            this.layersList.ItemExpandable = false;
            this.layersList.ItemExpanded = false;
            this.layersList.Location = new System.Drawing.Point(0, 0);
            this.layersList.Name = "layersList";
            this.layersList.ScrollAlwaysVisible = true;
            this.layersList.Size = new System.Drawing.Size(211, 69);
            this.layersList.TabIndex = 0;
            this.layersList.TemplateItemName = "LayerViewTemplate";
            this.layersList.TooltipCtrl = null;
            this.layersList.SelectedIndexChanged += new System.EventHandler(this.layersList_SelectedIndexChanged);
            // 
            // odPictureImport
            // 
            this.odPictureImport.Filter = "画像ファイル|*.bmp;*.gif;*.jpg;*.tga;;*.png|すべてのファイル|*.*";
            this.odPictureImport.InitialDirectory = global::MapEditor.Properties.Settings.Default.lastImageDirectory;
            this.odPictureImport.RestoreDirectory = true;
            this.odPictureImport.Title = "画像ファイルの読み込み";
            this.odPictureImport.FileOk += new System.ComponentModel.CancelEventHandler(this.odPictureImport_FileOk);
            // 
            // ofdChipLoad
            // 
            this.ofdChipLoad.Filter = "マップチップ(*.achip)|*.achip|すべてのファイル|*.*";
            this.ofdChipLoad.InitialDirectory = global::MapEditor.Properties.Settings.Default.lastChipDirectory;
            this.ofdChipLoad.Title = "チップファイルの読み込み";
            this.ofdChipLoad.FileOk += new System.ComponentModel.CancelEventHandler(this.ofdChipLoad_FileOk);
            // 
            // FormChipManager
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(211, 309);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.toolStrip2);
            this.Controls.Add(this.toolStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(173, 241);
            this.Name = "FormChipManager";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "チップ・レイヤー";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormChipManager_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormChipManager_FormClosed);
            this.Load += new System.EventHandler(this.FormChipManager_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.ctxmenuChipManipulate.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chipPicker)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
        #endregion

    }
}
