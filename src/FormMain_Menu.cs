/*
 * Handles the menu and toolbar commands: zoom, map properties and resize, undo, cut, copy, paste
 * and fill on the selection, preferences, and import and export of the map as binary FMF files.
 * Cut, copy and paste work through EditEnvironment.viewrect and clipbuffer and then call
 * UpdateEditButtonsEnabled so the buttons match the new state. The commands that change the map's
 * size clear the undo history, recompute the scroll ranges and then reset the offset, in that
 * order, because the offset reset depends on whether each scroll bar is still enabled. ExportMap
 * writes VMF1 or FMF with a BinaryWriter, and ImportMap reads the FMF layout back in the same
 * layer order.
 */
using System;
using System.IO; // for path

using System.Text;
using System.Windows.Forms;
using Microsoft.DirectX.Direct3D;
using Microsoft.DirectX;
using MapEditor.Properties;
using System.Drawing;

namespace MapEditor
{
    public partial class FormMain : Form
    {
        private void AboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AboutBox about = new AboutBox();
            about.ShowDialog();
        }

        /// <summary>
        /// Tag is a percentage, so "50" gives a scale of 0.5; every zoom item is unchecked first so
        /// only the chosen one stays checked.
        /// </summary>
        private void tsmZoomMenus_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem ts = (ToolStripMenuItem)sender;

            foreach (ToolStripMenuItem tss in tsbZoomChange.DropDownItems)
            {
                tss.Checked = false;
            }
            ts.Checked = true;
            EditEnvironment.scale = (float.Parse(ts.Tag.ToString())) / 100;
            UpdateScrollBarRange();
            // 左上にとどまることを保障するためスクロールバーの最大値にかかわらずオフセットをゼロに。

            Point newOffset = drawer.Offset;
            if (!ViewScrollX.Enabled)
                newOffset.X = 0;
            if (!ViewScrollY.Enabled)
                newOffset.Y = 0;

            drawer.SetOffset(newOffset.X, newOffset.Y);

        }

        private void tsbNew_Click(object sender, EventArgs e)
        {
            NewMap();
        }

        /// <summary>
        /// The dialog opens in edit mode with the current map's values; nothing is applied unless
        /// it returns OK.
        /// </summary>
        private void PropertyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormNewMap frm = new FormNewMap();
            frm.SetValues(EditEnvironment.map, true);

            if (frm.ShowDialog() == DialogResult.OK)
            {
                frm.GetNewMapSize();
                frm.ApplyValues(ref EditEnvironment.map);
            }
        }

        private void SaveAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveMapAs();
        }

        private void UndoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MapLayer current = EditEnvironment.GetCurrentLayer();
            EditEnvironment.map.UndoPop();
            // 元のレイヤーが残っていればそのまま、消えていれば最も近いレイヤーを選ぶ
            int index = EditEnvironment.map.Items.IndexOf(current);
            // Example: with layer 3 selected and undo leaving three layers without that layer
            // object, IndexOf returns -1 and Math.Min(3, 2) selects layer 2.
            EditEnvironment.current_layer = (index >= 0) ? index : Math.Min(EditEnvironment.current_layer, EditEnvironment.map.LayerCount - 1);
            // The palette is only touched while open, because a closed one has been disposed.
            if (EditEnvironment.paletteVisible == true)
            {
                frmChipMan.UpdateLayerList();
                frmChipMan.UpdatePickerSize();
            }
        }

        private void EditToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            // Text is rebuilt each time the menu opens so it names the step the next undo will
            // reverse.
            if (EditEnvironment.map.UndoOK)
            {
                UndoToolStripMenuItem.Text = "元に戻す(&U) " + EditEnvironment.map.UndoNextItem.ToString();
            }
            else
            {
                UndoToolStripMenuItem.Text = "元に戻す(&U)";
            }

            // Re-evaluated on opening since the selection or clipboard may have changed since the
            // last update.
            UpdateEditButtonsEnabled();
        }

        private void FillToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // One undo snapshot covers the whole fill of viewrect with the copysrc pattern.
            EditEnvironment.map.UndoPush(new UndoLayerDrawing(EditEnvironment.map, EditEnvironment.GetCurrentLayer()));
            EditEnvironment.GetCurrentLayer().BoxFill(EditEnvironment.copysrc, EditEnvironment.viewrect);

        }

        // export map to file
        private bool ExportMap(ExportType filetype, bool immediate)
        {
            // Returns false only when the user cancels the dialog; with immediate true the dialog
            // is skipped and map.Exportpath is used as it stands. The chosen path is stored before
            // writing so the next export starts from it.
            if (immediate == false)
            {
                // Pre-fills the dialog with the previous export location when there is one.
                if (EditEnvironment.map.Exportpath != "")
                {
                    sfdExport.FileName = EditEnvironment.map.Exportpath;
                    sfdExport.InitialDirectory = Path.GetDirectoryName(EditEnvironment.map.Exportpath);
                }

                switch (filetype)
                {
                    case ExportType.FMF:
                        sfdExport.Filter = "FMFファイル(FMF形式) (*.fmf)|*.fmf|すべてのファイル|*.*";
                        break;
                    case ExportType.VMF:
                        sfdExport.Filter = "FMFファイル(VMF1形式) (*.fmf)|*.fmf|すべてのファイル|*.*";
                        break;
                }

                if (sfdExport.ShowDialog() == DialogResult.OK)
                {
                    EditEnvironment.map.Exportpath = sfdExport.FileName;
                }
                else
                {
                    return false;
                }
            }

            // output file
            System.Text.Encoding sjisEnc = System.Text.Encoding.GetEncoding(932);

            // The ASCII encoding only affects the four-character signatures; numbers are written
            // little-endian, and Ident and Tag are written as bytes already encoded in Shift_JIS
            // (code page 932). FileMode.Create overwrites an existing file.
            BinaryWriter writer = new BinaryWriter(
                new FileStream(EditEnvironment.map.Exportpath, FileMode.Create, FileAccess.Write),
                System.Text.Encoding.ASCII);
            Map map = EditEnvironment.map;

            try
            {
                switch (filetype)
                {
                    case ExportType.VMF:
                        // Header
                        writer.Write("VMF1".ToCharArray(), 0, "VMF1".Length);

                        // VMF1 layout: signature, layer count as one byte, then for each layer
                        // from last to first a uint data size in bytes, uint width, uint height,
                        // Ident and Tag each as a uint byte count followed by that many bytes
                        // (count 0 when null or empty), then the cells row by row as ushorts.
                        writer.Write((byte)map.LayerCount);
                        for (int layer = map.LayerCount - 1; layer >= 0; layer--)
                        {
                            // Sizes are per layer, so layers of different sizes keep their own
                            // dimensions; a 20x15 layer gives 600 bytes.
                            writer.Write((uint)(map[layer].Size.Width * map[layer].Size.Height * sizeof(ushort)));
                            writer.Write((uint)(map[layer].Size.Width));
                            writer.Write((uint)(map[layer].Size.Height));
                            if (string.IsNullOrEmpty(map[layer].Ident))
                            {
                                writer.Write((uint)0);
                            }
                            else
                            {
                                writer.Write((uint)sjisEnc.GetByteCount(map[layer].Ident));
                                writer.Write(sjisEnc.GetBytes(map[layer].Ident));
                            }
                            if (string.IsNullOrEmpty(map[layer].Tag))
                            {
                                writer.Write((uint)0);
                            }
                            else
                            {
                                writer.Write((uint)sjisEnc.GetByteCount(map[layer].Tag));
                                writer.Write(sjisEnc.GetBytes(map[layer].Tag));
                            }
                            for (int y = 0; y < map[layer].Size.Height; y++)
                            {
                                for (int x = 0; x < map[layer].Size.Width; x++)
                                {
                                    writer.Write(map[layer][x, y]);
                                }
                            }
                        }
                        break;

                    case ExportType.FMF:
                        // Header
                        writer.Write("FMF_".ToCharArray(), 0, "FMF_".Length);

                        // FMF uses one size for every layer: 64x48 with 3 layers gives 18432
                        // bytes. After width and height come chip width, chip height and layer
                        // count as single bytes and a fixed byte 16, then every layer from last to
                        // first, row by row.
                        uint dataSize = (uint)(map.MapSize.Width * map.MapSize.Height * map.LayerCount * sizeof(ushort));
                        writer.Write(dataSize);
                        writer.Write((uint)(map.MapSize.Width));
                        writer.Write((uint)(map.MapSize.Height));
                        writer.Write((byte)(map.ChipSize.Width));
                        writer.Write((byte)(map.ChipSize.Height));
                        writer.Write((byte)(map.LayerCount));
                        writer.Write((byte)(16));

                        for (int layer = map.LayerCount - 1; layer >= 0; layer--)
                        {
                            for (int y = 0; y < map.MapSize.Height; y++)
                            {
                                for (int x = 0; x < map.MapSize.Width; x++)
                                {
                                    writer.Write(map[layer][x, y]);
                                }
                            }
                        }
                        break;
                }
            }
            finally
            {
                // The file is closed even when a write throws; the exception still reaches the
                // caller.
                writer.Close();
            }
            return true;
        }
        /// <summary>
        /// Overload used by the menu and toolbar, always showing the save dialog.
        /// </summary>
        private bool ExportMap(ExportType filetype)
        {
            return ExportMap(filetype, false);
        }

        private void PrefsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MapEditor.FormPrefs frm = new MapEditor.FormPrefs();
            frm.ShowDialog();
        }

        private void tsbDarkenInactiveLayer_Click(object sender, EventArgs e)
        {
            // viewThread reads this setting on every frame, so the change shows on the next tick.
            Properties.Settings.Default.DarkenInactiveLayer = tsbDarkenInactiveLayer.Checked;
        }

        private void ExitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // this.Close raises FormClosing, which runs its own ConfirmDiscardChanges check.
            if (ConfirmDiscardChanges() == false)
            {
                return;
            }
            this.Close();
        }

        private void FormMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Only the normal-state position is stored, so a minimized or maximized position is
            // never restored.
            if (WindowState == FormWindowState.Normal)
            {
                Properties.Settings.Default.LastPos = Location;
            }
            Properties.Settings.Default.ShowGrid = tsbShowGrid.Checked;
            Properties.Settings.Default.ShowSecondaryGrid = tsbShowSecondaryGrid.Checked;
            Properties.Settings.Default.UseAutoMap = tsbUseAutoMap.Checked;

            if (EditEnvironment.paletteVisible == true)
            {
                frmChipMan.Close();
            }
        }

        private void CutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            edit_cut();
        }

        /// <summary>
        /// Takes one undo snapshot, copies the selection into clipbuffer indexed [x, y], and blanks
        /// each source cell with the layer's NullChip, or with Chip.LastChip when NullChip is
        /// negative. The selection is cleared afterwards, so a paste needs a new selection.
        /// </summary>
        private void edit_cut()
        {
            if (EditEnvironment.viewrect.Size.IsEmpty)
                return;

            EditEnvironment.map.UndoPush(new UndoLayerDrawing(EditEnvironment.map, EditEnvironment.GetCurrentLayer()));
            EditEnvironment.clipbuffer = new ushort[EditEnvironment.viewrect.Width, EditEnvironment.viewrect.Height];
            for (int cy = 0; cy < EditEnvironment.viewrect.Height; cy++)
            {
                for (int cx = 0; cx < EditEnvironment.viewrect.Width; cx++)
                {
                    EditEnvironment.clipbuffer[cx, cy] = EditEnvironment.GetCurrentLayer()[cx + EditEnvironment.viewrect.X, cy + EditEnvironment.viewrect.Y];
                    if (EditEnvironment.GetCurrentLayer().NullChip >= 0)
                    {
                        EditEnvironment.GetCurrentLayer()[cx + EditEnvironment.viewrect.X, cy + EditEnvironment.viewrect.Y] = (ushort)EditEnvironment.GetCurrentLayer().NullChip;
                    }
                    else
                    {
                        EditEnvironment.GetCurrentLayer()[cx + EditEnvironment.viewrect.X, cy + EditEnvironment.viewrect.Y] = EditEnvironment.GetCurrentLayer().Chip.LastChip;
                    }
                }
            }
            // Marked by hand so that UpdateTitleBar shows the unsaved marker straight away.
            EditEnvironment.GetCurrentLayer().Modified = true;
            UpdateTitleBar();
            EditEnvironment.viewrect = new Rectangle();

            UpdateEditButtonsEnabled();
        }

        private void CopyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            edit_copy();
        }

        /// <summary>
        /// Same copy as edit_cut but leaves the layer untouched and pushes no undo; it also clears
        /// the selection.
        /// </summary>
        private void edit_copy()
        {
            if (EditEnvironment.viewrect.Size.IsEmpty)
                return;

            EditEnvironment.clipbuffer = new ushort[EditEnvironment.viewrect.Width, EditEnvironment.viewrect.Height];
            for (int cy = 0; cy < EditEnvironment.viewrect.Height; cy++)
            {
                for (int cx = 0; cx < EditEnvironment.viewrect.Width; cx++)
                {
                    EditEnvironment.clipbuffer[cx, cy] = EditEnvironment.GetCurrentLayer()[cx + EditEnvironment.viewrect.X, cy + EditEnvironment.viewrect.Y];
                }
            }

            EditEnvironment.viewrect = new Rectangle();

            UpdateEditButtonsEnabled();
        }

        private void PasteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            edit_paste();
        }

        /// <summary>
        /// Needs both a clipbuffer and a selection; the buffer's top-left goes at the selection's
        /// top-left, as one undo step.
        /// </summary>
        private void edit_paste()
        {
            if (EditEnvironment.clipbuffer == null)
                return;
            if (EditEnvironment.viewrect.Size.IsEmpty)
                return;
            EditEnvironment.map.UndoPush(new UndoLayerDrawing(EditEnvironment.map, EditEnvironment.GetCurrentLayer()));
            EditEnvironment.GetCurrentLayer().Put(EditEnvironment.clipbuffer, EditEnvironment.viewrect.X, EditEnvironment.viewrect.Y);
        }


        private void tsbCut_Click(object sender, EventArgs e)
        {
            edit_cut();
        }

        private void tsbCopy_Click(object sender, EventArgs e)
        {
            edit_copy();
        }

        private void tsbPaste_Click(object sender, EventArgs e)
        {
            edit_paste();
        }

        private void SelectAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Covers the full map size, which may be larger than the current layer.
            EditEnvironment.viewrect = new Rectangle(Point.Empty, EditEnvironment.map.MapSize);            
            UpdateEditButtonsEnabled();
        }

        private void tsbExport_Click(object sender, EventArgs e)
        {
            ExportMap(ExportType.VMF);
        }

        /// <summary>
        /// Chooses both the save-dialog filter and the file layout in ExportMap.
        /// </summary>
        internal enum ExportType
        {
            FMF, VMF
        }

        private void ImportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ImportMap();
        }

        /// <summary>
        /// Warns first that the import writes into the map's existing layers; returns false on
        /// either cancel and on any read error.
        /// </summary>
        private bool ImportMap()
        {
            DialogResult ret = MessageBox.Show(
                "FMFファイルのインポート時には現在のマップのレイヤー設定を使います。\nFMFファイルにあるレイヤー数と同数のレイヤーを作成しておいてください。",
                "FMFファイルのインポート",
                MessageBoxButtons.OKCancel,
                MessageBoxIcon.Asterisk);

            if(ret != DialogResult.OK)
            {
                return false;
            }

            ret = ofdImport.ShowDialog();

            if (ret != DialogResult.OK)
            {
                return false;
            }

            BinaryReader reader = new BinaryReader(new FileStream(ofdImport.FileName, FileMode.Open, FileAccess.Read), System.Text.Encoding.ASCII);
            Map map = EditEnvironment.map;

            string head = "FMF_";
            try
            {
                char[] hd = new char[head.Length];
                reader.Read(hd, 0, head.Length);
                // Compared character by character; a mismatch throws into the catch below, which
                // shows the message.
                if (hd[0] != head[0] || hd[1] != head[1] || hd[2] != head[2] || hd[3] != head[3])
                {
                    throw new Exception("ファイルが壊れているようです。インポートは中止されました。");
                }

                // Header read in export order: data size skipped, width, height, the two chip-size
                // bytes skipped as one UInt16, layer count, then the fixed trailing byte skipped.
                reader.ReadUInt32();
                int width = (int)reader.ReadUInt32();
                int height = (int)reader.ReadUInt32();
                reader.ReadUInt16();
                byte layercount = reader.ReadByte();
                reader.ReadByte();

                // サイズの違う取り消し情報は戻せないので消す
                map.UndoClear();
                // Resized before reading so every cell index in the file exists in the layers.
                map.Resize(new Size(width, height));
                UpdateScrollBarRange();
                drawer.SetOffset(0, 0);
                SyncScrollBarsWithDrawer();
                UpdateTitleBar();
                // Reverse order matches ExportMap, so the file's first layer block lands in the
                // highest layer index.
                for (int layer = layercount - 1; layer >= 0; layer--)
                {
                    for (int h = 0; h < height; h++)
                    {
                        for (int w = 0; w < width; w++)
                        {
                            map[layer][w, h] = reader.ReadUInt16();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Reached on a bad signature or a file that ends early, since the readers throw
                // past the end of the stream.
                MessageBox.Show(ex.Message, "FMFファイルのインポート", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            finally
            {
                reader.Close();
            }

            return true;
        }

        /// <summary>
        /// File name without folder or extension, plus "*" when modified: a modified "stage1.amap"
        /// gives "stage1* - AIMS MapEditor". timerWDT_Tick looks for that "*".
        /// </summary>
        private void UpdateTitleBar()
        {
            this.Text = string.Format("{0}{1} - AIMS MapEditor",
                EditEnvironment.map.FileName == "" ? "(名称未設定)" : Path.GetFileNameWithoutExtension(EditEnvironment.map.FileName),
                EditEnvironment.map.Modified ? "*" : "");
        }

        private void tsmMapResize_Click(object sender, EventArgs e)
        {
            // The dialog starts from the largest layer size.
            MapEditor.FormLayerResize frm = new FormLayerResize("", EditEnvironment.map.MaxMapSize);
            frm.SetMapResize();

            if (frm.ShowDialog() == DialogResult.OK)
            {
                Size newsize = frm.MapSize;
                DialogResult ret = MessageBox.Show(
                    "マップサイズを変更しようとしています。\nレイヤーのサイズはすべてこの設定に統一されます。\nこの操作は取り消しできません。\n本当にマップサイズを変更してよろしいですか。",
                    "マップサイズ変更の警告",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Warning,
                    MessageBoxDefaultButton.Button2);
                if (ret != DialogResult.Yes)
                {
                    return;
                }
                // Undo is cleared only after the user confirms, matching the dialog's warning that
                // the resize cannot be undone.
                EditEnvironment.map.UndoClear();
                EditEnvironment.map.Resize(newsize);
                // Cleared because the old selection may lie outside the new size.
                EditEnvironment.viewrect.Size = Size.Empty;

                UpdateScrollBarRange();
                UpdateEditButtonsEnabled();

                // Same reset as zooming: an axis with a disabled scroll bar goes back to offset 0.
                Point newOffset = drawer.Offset;
                if (!ViewScrollX.Enabled)
                    newOffset.X = 0;
                if (!ViewScrollY.Enabled)
                    newOffset.Y = 0;

                drawer.SetOffset(newOffset.X, newOffset.Y);

                // Rebuilds the buffer at once instead of waiting for the next tick.
                drawer.UpdateBuffer();
            }
        }

        private void tsmExportVMF_Click(object sender, EventArgs e)
        {
            ExportMap(ExportType.VMF);
        }

        private void tsmExportFMF_Click(object sender, EventArgs e)
        {
            ExportMap(ExportType.FMF);
        }

    }
}
