using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace MapEditor.Tests
{
    /// <summary>
    /// What the palette window does: showing it, the chip view, the layer list and its buttons,
    /// and the chip sheet.
    /// </summary>
    public class PaletteTests : IDisposable
    {
        FormMain f;
        FormChipManager p;

        public PaletteTests()
        {
            f = UI.NewMain();
            p = UI.Palette(f);
        }

        public void Dispose()
        {
            UI.CloseMain(f);
        }

        WindowsControlLibrary7.TemplateListBox List
        {
            get { return UI.Get<WindowsControlLibrary7.TemplateListBox>(p, "layersList"); }
        }

        void AddLayer(string name)
        {
            UI.Answer(UI.Fill("txtName", name));
            UI.Click(p, "tsbLayerAdd_Click");
            UI.AllAnswered();
        }

        string Names()
        {
            return string.Join(",", EditEnvironment.map.Items.Select(l => l.Name).ToArray());
        }

        [Fact]
        public void PaletteButtonHidesAndShowsThePalette()
        {
            UI.Click(f, "tsbShowPalette_Click");
            Assert.False(EditEnvironment.paletteVisible);
            Assert.True(p.IsDisposed);
            UI.Click(f, "tsbShowPalette_Click");
            Assert.True(EditEnvironment.paletteVisible);
            Assert.True(UI.Palette(f).Visible);
            Assert.True(UI.Get<ToolStripButton>(f, "tsbShowPalette").Checked);
        }

        [Fact]
        public void ChipViewDragChoosesThePatternZoomAndBackground()
        {
            EditEnvironment.current_tool = ToolType.ChipPick;
            UI.Mouse(p, "chipPicker_MouseDown", MouseButtons.Left, 17, 1);
            UI.Mouse(p, "chipPicker_MouseMove", MouseButtons.Left, 40, 20);
            UI.Mouse(p, "chipPicker_MouseUp", MouseButtons.Left, 40, 20);
            Assert.Equal(new Rectangle(1, 0, 2, 2), EditEnvironment.srcrect);
            Assert.Equal(new ushort[,] { { 1, 17 }, { 2, 18 } }, EditEnvironment.copysrc);
            Assert.Equal(ToolType.Pen, EditEnvironment.current_tool);

            UI.Mouse(p, "chipPicker_MouseDown", MouseButtons.Left, 7 * 16 + 1, 4 * 16 + 1);
            UI.Mouse(p, "chipPicker_MouseMove", MouseButtons.Left, 5 * 16 + 1, 3 * 16 + 1);
            UI.Mouse(p, "chipPicker_MouseUp", MouseButtons.Left, 5 * 16 + 1, 3 * 16 + 1);
            Assert.Equal(new Rectangle(5, 3, 3, 2), EditEnvironment.srcrect);
            Assert.Equal(new ushort[,] { { 53, 69 }, { 54, 70 }, { 55, 71 } }, EditEnvironment.copysrc);
            UI.Mouse(p, "chipPicker_MouseDown", MouseButtons.Left, 7 * 16 + 1, 4 * 16 + 1);
            UI.Mouse(p, "chipPicker_MouseMove", MouseButtons.Left, 5 * 16 + 1, 4 * 16 + 1);
            UI.Mouse(p, "chipPicker_MouseMove", MouseButtons.Left, 9 * 16 + 1, 4 * 16 + 1);
            Assert.Equal(new Rectangle(7, 4, 3, 1), EditEnvironment.srcrect);
            UI.Mouse(p, "chipPicker_MouseUp", MouseButtons.Left, 9 * 16 + 1, 4 * 16 + 1);

            UI.Call(p, "tsmCZoom_Click", UI.Get<ToolStripMenuItem>(p, "tsmCZoom200"), EventArgs.Empty);
            Assert.Equal(new Size(512, 512), UI.Get<PictureBox>(p, "chipPicker").Size);
            UI.Mouse(p, "chipPicker_MouseDown", MouseButtons.Left, 40, 40);
            UI.Mouse(p, "chipPicker_MouseUp", MouseButtons.Left, 40, 40);
            Assert.Equal(17, EditEnvironment.copysrc[0, 0]);

            UI.Get<OfficePickers.ColorPicker.ToolStripColorPicker>(p, "tsmBGColorPicker").Color = Color.Navy;
            UI.Click(p, "tsmBGColorPicker_SelectedColorChanged");
            Assert.Equal(Color.Navy, p.BGColor);
        }

        [Fact]
        public void LayerRowsSelectTheLayerAndTheBulbTogglesIt()
        {
            AddLayer("背景");
            Assert.Equal(2, List.Controls.OfType<LayerViewTemplate>().Count());
            List.SelectedIndex = 1;
            Assert.Equal(1, EditEnvironment.current_layer);
            Assert.Equal("レイヤー 1", EditEnvironment.GetCurrentLayer().Name);

            Button bulb = (Button)UI.Find(List.Controls.OfType<LayerViewTemplate>().ElementAt(0), "btVisible");
            bulb.PerformClick();
            Assert.False(EditEnvironment.map[0].Visible);
            bulb.PerformClick();
            Assert.True(EditEnvironment.map[0].Visible);
        }

        [Fact]
        public void LayerAddRenameDeleteResizeAndMoveAreUndone()
        {
            AddLayer("上");
            Assert.Equal("上,レイヤー 1", Names());
            UI.Click(f, "UndoToolStripMenuItem_Click");
            Assert.Equal("レイヤー 1", Names());
            Assert.Equal(0, List.SelectedIndex);

            AddLayer("上");
            UI.Answer(UI.Fill("txtName", "雲"));
            UI.Click(p, "tsbLayerRename_Click");
            Assert.Equal("雲,レイヤー 1", Names());
            UI.Click(f, "UndoToolStripMenuItem_Click");
            Assert.Equal("上,レイヤー 1", Names());

            UI.Answer(UI.Fill("nudWidth", 8, "nudHeight", 6));
            UI.Click(p, "tsbLayerResize_Click");
            Assert.Equal(new Size(8, 6), EditEnvironment.map[0].Size);
            UI.Click(f, "UndoToolStripMenuItem_Click");
            Assert.Equal(new Size(50, 50), EditEnvironment.map[0].Size);

            UI.Click(p, "tsbLayerDown_Click");
            Assert.Equal("レイヤー 1,上", Names());
            Assert.Equal(1, EditEnvironment.current_layer);
            UI.Click(p, "tsbLayerUp_Click");
            Assert.Equal("上,レイヤー 1", Names());
            UI.Click(f, "UndoToolStripMenuItem_Click");
            Assert.Equal("レイヤー 1,上", Names());
            Assert.Equal("上", EditEnvironment.GetCurrentLayer().Name);
            Assert.Equal(1, List.SelectedIndex);

            UI.Answer(UI.Press("Yes"));
            UI.Click(p, "tsbLayerDelete_Click");
            UI.AllAnswered();
            Assert.Equal(1, EditEnvironment.map.LayerCount);
            UI.Click(f, "UndoToolStripMenuItem_Click");
            Assert.Equal("レイヤー 1,上", Names());
            Assert.Equal(2, List.Controls.OfType<LayerViewTemplate>().Count());
            Assert.Equal(EditEnvironment.current_layer, List.SelectedIndex);
        }

        [Fact]
        public void ChipSheetPictureAchipAndProperties()
        {
            UI.Answer(UI.File(UI.SheetPicture("sheet.png")));
            UI.Click(p, "tsbPictureImport_Click");
            MapLayer l = EditEnvironment.GetCurrentLayer();
            Assert.Equal(new Size(4, 4), l.Chip.ChipCounts);

            string small = UI.Temp("small.png");
            new Bitmap(32, 16).Save(small, System.Drawing.Imaging.ImageFormat.Png);
            UI.Answer(UI.File(small));
            UI.Click(p, "tsbPictureReplace_Click");
            Assert.Equal(new Size(2, 1), l.Chip.ChipCounts);

            string achip = UI.Temp("sheet.achip");
            UI.Answer(UI.File(achip));
            UI.Click(p, "tsbSaveChip_Click");
            Assert.True(File.Exists(achip));
            l.Chip = new MapChip();
            UI.Answer(UI.File(achip));
            UI.Click(p, "tsbOpenChip_Click");
            UI.AllAnswered();
            Assert.Equal(new Size(2, 1), l.Chip.ChipCounts);
            Assert.Equal(achip, l.Chip.Filename);

            // a map file is not a chip sheet: an error, and the sheet stays
            string amap = UI.Temp("notchip.achip");
            FormMain.SaveToBinaryFile(EditEnvironment.map, amap);
            MapChip before = l.Chip;
            string error = null;
            UI.Answer(UI.File(amap), d => { error = d.Text; UI.Press("OK")(d); });
            UI.Click(p, "tsbOpenChip_Click");
            UI.AllAnswered();
            Assert.Equal("チップ設定を開く", error);
            Assert.Same(before, l.Chip);

            UI.Answer(UI.Fill("nudChipWidth", 8, "nudChipHeight", 8, "chkUseColorKey", true, "lblColorKey", Color.Lime));
            UI.Click(p, "tsbChipProperty_Click");
            UI.AllAnswered();
            Assert.Equal(new Size(4, 2), l.Chip.ChipCounts);
            Assert.True(l.Chip.UseColorKey);
            Assert.Equal(Color.Lime.ToArgb(), l.Chip.ColorKey.ToArgb());
        }

        [Fact]
        public void ChipContextMenuSetsEraseChipAutomapAndColourKey()
        {
            MapLayer l = EditEnvironment.GetCurrentLayer();
            l.Chip = new MapChip(UI.SheetPicture("ctx.png"), 16, 16);
            p.context_chipindex = 5;
            p.context_position = new Point(1, 1);
            UI.Click(p, "SetTransToolStripMenuItem_Click");
            Assert.Equal(5, l.NullChip);
            UI.Click(p, "SetTransToolStripMenuItem_Click");
            Assert.Equal(-1, l.NullChip);

            UI.Click(p, "Automap16ToolStripMenuItem_Click");
            UI.Click(p, "Automap47ToolStripMenuItem_Click");
            Assert.Equal(new Rectangle(1, 1, 4, 4), l.Chip.AutoMap[0].ToRectangle());
            Assert.Equal(new Rectangle(1, 1, 7, 7), l.Chip.AutoMap[1].ToRectangle());

            p.context_color = UI.ChipColor(3);
            UI.Click(p, "SetColorkeyToolStripMenuItem_Click");
            Assert.True(l.Chip.UseColorKey);
            Assert.Equal(0, l.Chip.Texture.Bitmap.GetPixel(50, 5).A);
            Assert.Equal(255, l.Chip.Texture.Bitmap.GetPixel(40, 5).A);

            // the undo copy of the sheet keeps the key and the groups
            UI.Answer(UI.Press("OK"));
            UI.Click(p, "tsbChipProperty_Click");
            UI.AllAnswered();
            UI.Click(f, "UndoToolStripMenuItem_Click");
            Assert.Equal(2, l.Chip.AutoMap.Count);
            Assert.Equal(0, l.Chip.Texture.Bitmap.GetPixel(50, 5).A);
        }
    }
}
