/*
 * Turns mouse input on the edit screen into map edits according to the current tool, and keeps the
 * edit buttons enabled only when their data exists. Pixel positions become cells through
 * GetLocationFromEditPosition; each mouse-down that changes the map pushes one undo record, while
 * the mouse-moves of the same drag draw without pushing, so a whole stroke undoes in one step. The
 * pen draws EditEnvironment.copysrc, the paste pen draws clipbuffer, picking rewrites copysrc and
 * srcrect, and selecting builds EditEnvironment.viewrect, which viewThread draws as a red box.
 */
using System;
using System.IO; // for path

using System.Linq;
using System.Windows.Forms;
using Microsoft.DirectX.Direct3D;
using Microsoft.DirectX;
using MapEditor.Properties;
using System.Drawing;

namespace MapEditor
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// Shared by every tool button: checks only the clicked one and sets current_tool from its
        /// Tag, so the bucket's Tag "3" selects ToolType value 3.
        /// </summary>
        private void toolboxitems_Click(object sender, EventArgs e)
        {
            ToolStripButton tb = (ToolStripButton)sender;
            foreach (ToolStripButton b in tsbToolBoxes)
            {
                if (tb.Equals(b))
                {
                    b.Checked = true;
                    EditEnvironment.current_tool = (ToolType)int.Parse((string)b.Tag);
                }
                else
                {
                    b.Checked = false;
                }
            }
            frmChipMan.Refresh();
        }

        // ******************************
        // エディタマウス処理
        // ******************************

        Point GetLocationFromEditPosition(Point location)
        {
            // Integer division by the on-screen cell size: 16-pixel chips at 50% give 8-pixel
            // cells, so pixel (20, 9) becomes cell (2, 1) plus the scroll offset. The cell size is
            // truncated to an int, and division truncates toward zero, so pixels a few units left
            // of or above the view still give the first visible cell.
            Point drawOffPos = drawer.Offset;
            return new Point(
                drawOffPos.X + location.X / (int)(EditEnvironment.map.ChipSize.Width * EditEnvironment.scale),
                drawOffPos.Y + location.Y / (int)(EditEnvironment.map.ChipSize.Height * EditEnvironment.scale));
        }

        private void editScreen_MouseDown(object sender, MouseEventArgs e)
        {
            // Set for every button and tool, including combinations that have no action.
            dragging = true;
            switch (EditEnvironment.current_tool)
            {
                // With the pen and the bucket, the right button picks the chip under the cursor,
                // so sampling needs no tool switch.
                case ToolType.Pen:
                    if (e.Button == MouseButtons.Left)
                    {
                        editPen_MouseDown(sender, e);
                        // Refreshes the title so the unsaved marker appears right after the first
                        // edit.
                        UpdateTitleBar();
                    }
                    else if (e.Button == MouseButtons.Right)
                    {
                        editPick_MouseDown(sender, e);
                    }
                    break;

                // MouseMove has no Paint case, so a bucket fill happens once per press.
                case ToolType.Paint:
                    if (e.Button == MouseButtons.Left)
                    {
                        editPaint_MouseDown(sender, e);
                        UpdateTitleBar();
                    }
                    else if (e.Button == MouseButtons.Right)
                    {
                        editPick_MouseDown(sender, e);
                    }
                    break;

                case ToolType.ChipPick:
                    if (e.Button == MouseButtons.Left)
                    {
                        editPick_MouseDown(sender, e);
                    }
                    break;

                case ToolType.Select:
                    if (e.Button == MouseButtons.Left)
                    {
                        editSelect_MouseDown(sender, e);
                    }
                    break;

                case ToolType.PastePen:
                    if (e.Button == MouseButtons.Left)
                    {
                        editPastePen_MouseDown(sender, e);
                        UpdateTitleBar();
                    }
                    break;
            }
        }
        private void editPastePen_MouseDown(object sender, MouseEventArgs e)
        {
            Point tmp = GetLocationFromEditPosition(e.Location);

            // One snapshot before the first placement; editPastePen_MouseMove keeps placing
            // without new snapshots, so the drag undoes as one step.
            EditEnvironment.map.UndoPush(new UndoLayerDrawing(EditEnvironment.map, EditEnvironment.GetCurrentLayer()));

            // The auto-map button is read on every placement, so toggling it mid-drag takes effect
            // at once.
            if (tsbUseAutoMap.Checked)
            {
                EditEnvironment.GetCurrentLayer().PutAutomap(EditEnvironment.clipbuffer, tmp);

            }
            else
            {
                EditEnvironment.GetCurrentLayer().Put(EditEnvironment.clipbuffer, tmp);
            }
        }

        private void editPaint_MouseDown(object sender, MouseEventArgs e)
        {
            Point tmp = GetLocationFromEditPosition(e.Location);

            EditEnvironment.map.UndoPush(new UndoLayerDrawing(EditEnvironment.map, EditEnvironment.GetCurrentLayer()));

            // Fills from the clicked cell with the current copysrc pattern.
            EditEnvironment.GetCurrentLayer().Paint(EditEnvironment.copysrc, tmp);

        }

        private void editSelect_MouseDown(object sender, MouseEventArgs e)
        {
            // 選択範囲初期化
            _before = EditEnvironment.viewrect;
            // Anchor is clamped to the layer's last column and row, and the zero-size rectangle
            // stays empty until the first move, with cut and copy disabled until mouse-up
            // re-evaluates them.
            _pbase = GetLocationFromEditPosition(e.Location);
            // はみ出させない
            _pbase.X = Math.Min(_pbase.X, EditEnvironment.GetCurrentLayer().Size.Width - 1);
            _pbase.Y = Math.Min(_pbase.Y, EditEnvironment.GetCurrentLayer().Size.Height - 1);
            EditEnvironment.viewrect.Location = _pbase;
            EditEnvironment.viewrect.Size = new Size(0, 0);

            // Cut/Copyを使用不能にする
            tsbCut.Enabled = tsbCopy.Enabled = CutToolStripMenuItem.Enabled = CopyToolStripMenuItem.Enabled = false;
        }

        /// <summary>
        /// Loads the chip under the cursor into a fresh 1x1 copysrc and points srcrect at that chip
        /// on the chip sheet; cells outside the layer are ignored.
        /// </summary>
        private void editPick_MouseDown(object sender, MouseEventArgs e)
        {
            Point tmp = GetLocationFromEditPosition(e.Location);
            if (!EditEnvironment.GetCurrentLayer().InBound(tmp.X, tmp.Y))
                return;

            ushort chipnum = EditEnvironment.GetCurrentLayer()[tmp.X, tmp.Y];


            EditEnvironment.copysrc = new ushort[1, 1];
            EditEnvironment.copysrc[0, 0] = chipnum;

            // The sheet is ChipCounts.Width chips wide: with 8 columns, chip 19 sits at column 3,
            // row 2.
            EditEnvironment.srcrect.X = chipnum % EditEnvironment.GetCurrentLayer().Chip.ChipCounts.Width;
            EditEnvironment.srcrect.Y = chipnum / EditEnvironment.GetCurrentLayer().Chip.ChipCounts.Width;
            EditEnvironment.srcrect.Size = new Size(1, 1);
        }

        private void editPen_MouseDown(object sender, MouseEventArgs e)
        {

            Point tmp = GetLocationFromEditPosition(e.Location);

            EditEnvironment.map.UndoPush(new UndoLayerDrawing(EditEnvironment.map, EditEnvironment.GetCurrentLayer()));

            if (tsbUseAutoMap.Checked)
            {
                EditEnvironment.GetCurrentLayer().PutAutomap(EditEnvironment.copysrc, tmp);

            }
            else
            {
                EditEnvironment.GetCurrentLayer().Put(EditEnvironment.copysrc, tmp);
            }
        }

        /// <summary>
        /// The status bar is updated on every move, with or without a drag.
        /// </summary>
        private void editScreen_MouseMove(object sender, MouseEventArgs e)
        {
            Point tmp = GetLocationFromEditPosition(e.Location);
            tssPosition.Text = string.Format("({0},{1})", tmp.X, tmp.Y);

            if (EditEnvironment.GetCurrentLayer().InBound(tmp.X, tmp.Y))
            {
                tssChip.Text = "チップ : #" + EditEnvironment.GetCurrentLayer()[tmp.X, tmp.Y];
            }
            else
            {
                tssChip.Text = "マップ範囲外";
            }

            // Past the status update, edits run only while a press that began on the edit screen
            // is held.
            if (dragging == false)
                return;
            switch (EditEnvironment.current_tool)
            {
                case ToolType.Pen:
                    if (e.Button == MouseButtons.Left)
                    {
                        editPen_MouseMove(sender, e);
                    }
                    else if (e.Button == MouseButtons.Right)
                    {
                        editPick_MouseMove(sender, e);
                    }
                    break;

                case ToolType.ChipPick:
                    if (e.Button == MouseButtons.Left)
                    {
                        editPick_MouseMove(sender, e);
                    }
                    break;

                case ToolType.Select:
                    if (e.Button == MouseButtons.Left)
                    {
                        editSelect_MouseMove(sender, e);
                    }
                    break;

                case ToolType.PastePen:
                    if (e.Button == MouseButtons.Left)
                    {
                        editPastePen_MouseMove(sender, e);
                    }
                    break;
            }
        }

        /// <summary>
        /// Same placement as the paste-pen mouse-down but without an undo push.
        /// </summary>
        private void editPastePen_MouseMove(object sender, MouseEventArgs e)
        {
            Point tmp = GetLocationFromEditPosition(e.Location);

            if (tsbUseAutoMap.Checked)
            {
                EditEnvironment.GetCurrentLayer().PutAutomap(EditEnvironment.clipbuffer, tmp);
            }
            else
            {
                EditEnvironment.GetCurrentLayer().Put(EditEnvironment.clipbuffer, tmp);
            }
        }

        private void editSelect_MouseMove(object sender, MouseEventArgs e)
        {
            Point tmp = GetLocationFromEditPosition(e.Location);

            // はみ出させない
            if (tmp.X < 0)
                tmp.X = 0;
            if (tmp.Y < 0)
                tmp.Y = 0;
            if (tmp.X >= EditEnvironment.GetCurrentLayer().Size.Width)
                tmp.X = EditEnvironment.GetCurrentLayer().Size.Width - 1;
            if (tmp.Y >= EditEnvironment.GetCurrentLayer().Size.Height)
                tmp.Y = EditEnvironment.GetCurrentLayer().Size.Height - 1;

            // The clamped cursor and the anchor give a rectangle covering both inclusively: anchor
            // (5,2) and cursor (3,6) give X 3, Y 2, width 3, height 5.
            System.Drawing.Rectangle bindrect = new System.Drawing.Rectangle(
                Math.Min(_pbase.X, tmp.X),
                Math.Min(_pbase.Y, tmp.Y),
                Math.Abs(_pbase.X - tmp.X) + 1,
                Math.Abs(_pbase.Y - tmp.Y) + 1);


            if (bindrect.Width == 0) bindrect.Width = 1;
            if (bindrect.Height == 0) bindrect.Height = 1;

            // Assigned directly; the next viewThread tick draws the new box.
            EditEnvironment.viewrect = bindrect;
        }

        /// <summary>
        /// Dragging a pick overwrites copysrc[0,0] in place instead of allocating and leaves
        /// srcrect's size as it was; the bounds test here uses the map size rather than the
        /// layer's.
        /// </summary>
        private void editPick_MouseMove(object sender, MouseEventArgs e)
        {
            Point tmp = GetLocationFromEditPosition(e.Location);

            if (tmp.X < 0 || tmp.Y < 0 || tmp.X >= EditEnvironment.map.MapSize.Width || tmp.Y >= EditEnvironment.map.MapSize.Height)
                return;

            ushort chipnum = EditEnvironment.GetCurrentLayer()[tmp.X, tmp.Y];


            EditEnvironment.copysrc[0, 0] = chipnum;

            EditEnvironment.srcrect.X = chipnum % EditEnvironment.GetCurrentLayer().Chip.ChipCounts.Width;
            EditEnvironment.srcrect.Y = chipnum / EditEnvironment.GetCurrentLayer().Chip.ChipCounts.Width;
            // Keeps the palette's highlight on the picked chip while the drag continues.
            frmChipMan.RefreshChipPicker();
        }

        private void editPen_MouseMove(object sender, MouseEventArgs e)
        {
            Point tmp = GetLocationFromEditPosition(e.Location);


            if (tsbUseAutoMap.Checked)
            {
                EditEnvironment.GetCurrentLayer().PutAutomap(EditEnvironment.copysrc, tmp);

            }
            else
            {
                EditEnvironment.GetCurrentLayer().Put(EditEnvironment.copysrc, tmp);
            }
        }

        /// <summary>
        /// Releasing ends any drag; only the selection tool has a release action.
        /// </summary>
        private void editScreen_MouseUp(object sender, MouseEventArgs e)
        {
            if (dragging == false)
                return;
            dragging = false;
            switch (EditEnvironment.current_tool)
            {
                case ToolType.Select:
                    if (e.Button == MouseButtons.Left)
                    {
                        editSelect_MouseUp(sender, e);
                    }
                    break;
            }
        }

        private void editSelect_MouseUp(object sender, MouseEventArgs e)
        {
            _before = new Rectangle(0, 0, 0, 0);
            // Button states are decided from the final rectangle, once per drag rather than on
            // every move.
            UpdateEditButtonsEnabled();
        }

        /// <summary>
        /// Fill, cut and copy need a non-empty selection; the paste pen needs a clipbuffer; paste
        /// needs both, because edit_paste anchors the buffer at the selection's top-left.
        /// </summary>
        private void UpdateEditButtonsEnabled()
        {
            this.FillToolStripMenuItem.Enabled = this.tsbCut.Enabled = this.tsbCopy.Enabled = this.CutToolStripMenuItem.Enabled = this.CopyToolStripMenuItem.Enabled = !(EditEnvironment.viewrect.Size.IsEmpty);
            this.tsbToolPastePen.Enabled = !(EditEnvironment.clipbuffer == null);
            this.tsbPaste.Enabled = this.PasteToolStripMenuItem.Enabled = (!EditEnvironment.viewrect.Size.IsEmpty) && (EditEnvironment.clipbuffer != null);
        }

        /// <summary>
        /// Closing disposes the palette, so showing it again builds a new FormChipManager beside
        /// the main window; paletteVisible is the shared flag other code checks before calling
        /// frmChipMan.
        /// </summary>
        private void tsbShowPalette_Click(object sender, EventArgs e)
        {
            if (EditEnvironment.paletteVisible == true)
            {
                frmChipMan.Close();
                EditEnvironment.paletteVisible = false;
                frmChipMan.Dispose();
            }
            else
            {
                frmChipMan = new FormChipManager();
                frmChipMan.positionRequest = new Point(this.Location.X + this.Size.Width, this.Location.Y);
                frmChipMan.Show();
                EditEnvironment.paletteVisible = true;
            }
            tsbShowPalette.Checked = EditEnvironment.paletteVisible;
        }

    }
}
