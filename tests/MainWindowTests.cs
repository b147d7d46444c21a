/*
 * UI tests of the main window. xUnit builds a new instance for each test, so each starts with a
 * fresh FormMain from UI.NewMain and ends in Dispose, which closes it. Mouse helpers turn chip
 * cells into pixels on the edit view, dialogs are answered with UI.Answer before the handler that
 * opens them, and results are read from EditEnvironment's map and current layer or from the
 * device's back buffer after a frame is drawn.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using MapEditor.Properties;
using Xunit;

namespace MapEditor.Tests
{
    /// <summary>
    /// What the main window does: start, the File, Edit, View, Map and Help menus, the tools on
    /// the map view and the settings kept between runs.
    /// </summary>
    public class MainWindowTests : IDisposable
    {
        FormMain f;

        public MainWindowTests()
        {
            f = UI.NewMain();
        }

        public void Dispose()
        {
            UI.CloseMain(f);
            // Drops Settings changes a test did not save, so the next test sees only stored
            // values.
            Settings.Default.Reload();
        }

        /// <summary>
        /// Read again on each use, so it follows the map after New, Open or Import replace it.
        /// </summary>
        MapLayer Layer
        {
            get { return EditEnvironment.GetCurrentLayer(); }
        }

        /// <summary>
        /// Cell to pixel assumes 16-pixel chips at scale 1 with no scrolling, as after NewMain; the
        /// +1 keeps the point inside the chip, e.g. cell (2, 3) is pixel (33, 49).
        /// </summary>
        void Down(MouseButtons b, int cx, int cy)
        {
            UI.Mouse(f, "editScreen_MouseDown", b, cx * 16 + 1, cy * 16 + 1);
        }

        void Move(MouseButtons b, int cx, int cy)
        {
            UI.Mouse(f, "editScreen_MouseMove", b, cx * 16 + 1, cy * 16 + 1);
        }

        void Up(MouseButtons b, int cx, int cy)
        {
            UI.Mouse(f, "editScreen_MouseUp", b, cx * 16 + 1, cy * 16 + 1);
        }

        void Tool(string button)
        {
            // The handler is given the toolbar button itself as sender.
            UI.Call(f, "toolboxitems_Click", UI.Get<ToolStripButton>(f, button), EventArgs.Empty);
        }

        Color Pixel(int x, int y)
        {
            // Draws one frame on the test's thread by calling the view's render method, then reads
            // the pixel while holding EditEnvironment.Sync, as a Bitmap can't be read while
            // another thread draws on it.
            UI.Call(f, "viewThread", f);
            lock (EditEnvironment.Sync)
            {
                return D3D.Device.BackBuffer.GetPixel(x, y);
            }
        }

        [Fact]
        public void StartShowsBlankMapAndPalette()
        {
            Assert.Equal(new Size(50, 50), EditEnvironment.map.MapSize);
            Assert.Equal(new Size(16, 16), EditEnvironment.map.ChipSize);
            Assert.Equal(1, EditEnvironment.map.LayerCount);
            Assert.True(UI.Palette(f).Visible);
            Assert.True(EditEnvironment.paletteVisible);
            Assert.True(UI.Get<ToolStripButton>(f, "tsbToolPen").Checked);
            Assert.Equal("(名称未設定) - AIMS MapEditor", f.Text);
        }

        [Fact]
        public void NewMapTakesTheDialogSizes()
        {
            UI.Answer(UI.Fill("nudMapWidth", 30, "nudMapHeight", 20, "nudChipWidth", 32, "nudChipHeight", 32));
            UI.Click(f, "tsbNew_Click");
            UI.AllAnswered();
            Assert.Equal(new Size(30, 20), EditEnvironment.map.MapSize);
            Assert.Equal(new Size(32, 32), EditEnvironment.map.ChipSize);
            Assert.Equal(new Size(30, 20), EditEnvironment.GetCurrentLayer().Size);
        }

        [Fact]
        public void NewMapCancelledOnModifiedMapKeepsIt()
        {
            Map before = EditEnvironment.map;
            // A pen click marks the map modified, so New asks first; Cancel at that question must
            // keep the same map object.
            Down(MouseButtons.Left, 1, 1);
            UI.Answer(UI.Press("Cancel"));
            UI.Click(f, "tsbNew_Click");
            UI.AllAnswered();
            Assert.Same(before, EditEnvironment.map);
            Assert.True(EditEnvironment.map.Modified);
        }

        [Fact]
        public void SaveThenOpenRestoresTheMapAndTitle()
        {
            string path = UI.Temp("saved.amap");
            Down(MouseButtons.Left, 2, 3);
            // The "*" marks unsaved changes until Save As writes the file.
            UI.Call(f, "UpdateTitleBar");
            Assert.EndsWith("* - AIMS MapEditor", f.Text);

            UI.Answer(UI.File(path));
            UI.Click(f, "SaveAsToolStripMenuItem_Click");
            UI.AllAnswered();
            Assert.True(File.Exists(path));
            Assert.Equal("saved - AIMS MapEditor", f.Text);

            Layer[2, 3] = 9;
            // With a file name already set, Save asks nothing: no answer is queued for it.
            UI.Click(f, "tsbSave_Click");
            // Changing the cell back and clearing the flag means Open asks nothing and only the
            // file can bring 9 back.
            Layer[2, 3] = 255;
            EditEnvironment.map.ClearModifiedFlag();

            UI.Answer(UI.File(path));
            UI.Click(f, "tsbOpen_Click");
            UI.AllAnswered();
            Assert.Equal(9, Layer[2, 3]);
            Assert.Equal(path, EditEnvironment.map.FileName);
            Assert.Equal("saved - AIMS MapEditor", f.Text);

            // a chip file is not a map: an error, and the open map stays
            string achip = UI.Temp("notmap.amap");
            // A chip file written under a map's extension.
            UI.Call(typeof(FormChipManager), "SaveToBinaryFile", Layer.Chip, achip);
            Map before = EditEnvironment.map;
            string error = null;
            // Answers the file dialog, then records the caption of the error box that follows.
            UI.Answer(UI.File(achip), d => { error = d.Text; UI.Press("OK")(d); });
            UI.Click(f, "tsbOpen_Click");
            UI.AllAnswered();
            Assert.Equal("マップを開く", error);
            Assert.Same(before, EditEnvironment.map);
            Assert.Equal(path, EditEnvironment.map.FileName);
        }

        [Fact]
        public void ExportWritesVmfFromToolbarAndFmfFromMenu()
        {
            string vmf = UI.Temp("tool.fmf");
            string fmf = UI.Temp("menu.fmf");
            UI.Answer(UI.File(vmf));
            UI.Click(f, "tsbExport_Click");
            UI.Answer(UI.File(fmf));
            UI.Click(f, "tsmExportFMF_Click");
            UI.AllAnswered();
            // The first four characters of each file name its format.
            Assert.Equal("VMF1", new string(new BinaryReader(new MemoryStream(File.ReadAllBytes(vmf))).ReadChars(4)));
            Assert.Equal("FMF_", new string(new BinaryReader(new MemoryStream(File.ReadAllBytes(fmf))).ReadChars(4)));
            Assert.Equal(fmf, EditEnvironment.map.Exportpath);
        }

        /// <summary>
        /// Writes a test file: the four header characters, the chip data's byte count (w * h cells
        /// of two bytes), width, height, four fixed bytes, then chip, chip + 1, and so on row by
        /// row. For w = 3, h = 2 and chip 10 the cells are 10 to 15, so (2, 0) holds 12 and (0, 1)
        /// holds 13.
        /// </summary>
        static string WriteFmf(string name, string head, int w, int h, ushort chip)
        {
            string path = UI.Temp(name);
            using (BinaryWriter bw = new BinaryWriter(File.Create(path)))
            {
                bw.Write(head.ToCharArray());
                bw.Write((uint)(w * h * 2));
                bw.Write((uint)w);
                bw.Write((uint)h);
                bw.Write((byte)16);
                bw.Write((byte)16);
                bw.Write((byte)1);
                bw.Write((byte)16);
                for (int i = 0; i < w * h; i++)
                    bw.Write((ushort)(chip + i));
            }
            return path;
        }

        [Fact]
        public void ImportFmfFillsTheLayersAndRefusesAWrongHeader()
        {
            Down(MouseButtons.Left, 1, 1);
            // The first dialog to open is answered with OK, the second is the file dialog.
            UI.Answer(UI.Press("OK"), UI.File(WriteFmf("in.fmf", "FMF_", 3, 2, 10)));
            UI.Click(f, "ImportToolStripMenuItem_Click");
            UI.AllAnswered();
            // After an import undo is not available, and the scroll bar is off for the 3 by 2 map.
            Assert.False(EditEnvironment.map.UndoOK);
            Assert.False(UI.Get<HScrollBar>(f, "ViewScrollX").Enabled);
            Assert.Equal(new Size(3, 2), Layer.Size);
            Assert.Equal(10, Layer[0, 0]);
            Assert.Equal(12, Layer[2, 0]);
            Assert.Equal(13, Layer[0, 1]);

            string error = null;
            // A wrong header brings a third dialog, an error, and leaves the imported 3 by 2 layer
            // as it was.
            UI.Answer(UI.Press("OK"), UI.File(WriteFmf("bad.fmf", "XMF_", 5, 5, 40)), d => { error = d.Text; UI.Press("OK")(d); });
            UI.Click(f, "ImportToolStripMenuItem_Click");
            UI.AllAnswered();
            Assert.Equal("FMFファイルのインポート", error);
            Assert.Equal(new Size(3, 2), Layer.Size);
            Assert.Equal(10, Layer[0, 0]);
        }

        [Fact]
        public void ExitClosesTheWindow()
        {
            UI.Click(f, "ExitToolStripMenuItem_Click");
            Application.DoEvents();
            Assert.True(f.IsDisposed || !f.Visible);
            // Closing also marks the palette as not shown.
            Assert.False(EditEnvironment.paletteVisible);
        }

        [Fact]
        public void UndoRestoresDrawingAndNamesTheNextUndo()
        {
            // Creates a second layer named through the dialog, makes it current and draws chip 4
            // over cells (1, 1) and (2, 1) in one drag. One undo takes back both cells and
            // restores srcrect, and the undo waiting after it is the layer's creation.
            UI.Answer(UI.Fill("txtName", "上"));
            UI.Click(UI.Palette(f), "tsbLayerAdd_Click");
            UI.Get<WindowsControlLibrary7.TemplateListBox>(UI.Palette(f), "layersList").SelectedIndex = 1;
            EditEnvironment.srcrect = new Rectangle(3, 2, 1, 1);
            EditEnvironment.copysrc[0, 0] = 4;
            Down(MouseButtons.Left, 1, 1);
            Move(MouseButtons.Left, 2, 1);
            Assert.Equal(4, Layer[2, 1]);
            UI.Click(f, "EditToolStripMenuItem_DropDownOpening");
            Assert.Equal("元に戻す(&U) レイヤーの編集", UI.Get<ToolStripMenuItem>(f, "UndoToolStripMenuItem").Text);
            UI.Click(f, "UndoToolStripMenuItem_Click");
            Assert.Equal(255, Layer[1, 1]);
            Assert.Equal(255, Layer[2, 1]);
            Assert.Equal("レイヤー 1", Layer.Name);
            Assert.Equal(new Rectangle(3, 2, 1, 1), EditEnvironment.srcrect);
            Assert.Equal("レイヤーの作成", EditEnvironment.map.UndoNextItem.ToString());
        }

        [Fact]
        public void SelectCopyPasteCutSelectAllAndFill()
        {
            Layer[1, 1] = 1; Layer[2, 1] = 2; Layer[1, 2] = 3; Layer[2, 2] = 4;
            Tool("tsbToolSelect");
            Assert.Equal(ToolType.Select, EditEnvironment.current_tool);
            // Dragged from (2, 2) back to (1, 1): the selection still comes out as the 2 by 2
            // rectangle at (1, 1).
            Down(MouseButtons.Left, 2, 2);
            Move(MouseButtons.Left, 1, 1);
            Up(MouseButtons.Left, 1, 1);
            Assert.Equal(new Rectangle(1, 1, 2, 2), EditEnvironment.viewrect);
            Assert.True(UI.Get<ToolStripButton>(f, "tsbCopy").Enabled);

            UI.Click(f, "CopyToolStripMenuItem_Click");
            // The buffer is indexed [x, y]: [0, 1] is 3 from cell (1, 2) and [1, 0] is 2 from (2,
            // 1). Copying also clears the selection.
            Assert.Equal(new ushort[,] { { 1, 3 }, { 2, 4 } }, EditEnvironment.clipbuffer);
            Assert.True(EditEnvironment.viewrect.IsEmpty);

            Down(MouseButtons.Left, 5, 5);
            Move(MouseButtons.Left, 5, 5);
            Up(MouseButtons.Left, 5, 5);
            // A one-cell selection at (5, 5) places the buffer's top-left there, so [1, 1] = 4
            // lands on (6, 6).
            UI.Click(f, "PasteToolStripMenuItem_Click");
            Assert.Equal(4, Layer[6, 6]);
            UI.Click(f, "UndoToolStripMenuItem_Click");
            Assert.Equal(255, Layer[6, 6]);

            Down(MouseButtons.Left, 1, 1);
            Move(MouseButtons.Left, 1, 1);
            Up(MouseButtons.Left, 1, 1);
            // Cut takes the one selected cell into the buffer and leaves 255 behind.
            UI.Click(f, "tsbCut_Click");
            Assert.Equal(new ushort[,] { { 1 } }, EditEnvironment.clipbuffer);
            Assert.Equal(255, Layer[1, 1]);
            UI.Click(f, "UndoToolStripMenuItem_Click");
            Assert.Equal(1, Layer[1, 1]);

            UI.Click(f, "SelectAllToolStripMenuItem_Click");
            Assert.Equal(new Rectangle(0, 0, 50, 50), EditEnvironment.viewrect);
            EditEnvironment.copysrc = new ushort[,] { { 7 } };
            // Fill spreads copysrc's chip 7 over the whole selection, from (0, 0) to (49, 49).
            UI.Click(f, "FillToolStripMenuItem_Click");
            Assert.Equal(7, Layer[49, 49]);
            Assert.Equal(7, Layer[6, 6]);

            // a drag started past the map's edge starts at the edge
            EditEnvironment.map.Resize(new Size(10, 10));
            Down(MouseButtons.Left, 20, 20);
            Move(MouseButtons.Left, 5, 5);
            // On the 10 by 10 map the start is clamped to 10, so the drag back to (5, 5) gives
            // width and height 10 - 5 = 5.
            Assert.Equal(new Rectangle(5, 5, 5, 5), EditEnvironment.viewrect);
        }

        [Fact]
        public void PenPutsThePatternAndRightClickPicks()
        {
            EditEnvironment.copysrc = new ushort[,] { { 1, 2 }, { 3, 4 } };
            // copysrc is laid out [x, y] from the pointer's cell: [1, 0] = 3 lands on (4, 4) and
            // [0, 1] = 2 on (3, 5).
            Down(MouseButtons.Left, 3, 4);
            Assert.Equal(1, Layer[3, 4]);
            Assert.Equal(3, Layer[4, 4]);
            Assert.Equal(2, Layer[3, 5]);
            Assert.Equal(4, Layer[4, 5]);
            Assert.Contains("*", f.Text);

            Down(MouseButtons.Right, 4, 5);
            Assert.Equal(4, EditEnvironment.copysrc[0, 0]);
            Assert.Equal(new Rectangle(4, 0, 1, 1), EditEnvironment.srcrect);
        }

        [Fact]
        public void BucketFloodsTheRegion()
        {
            // A wall of chip 1 down column 10 bounds the fill: cells left of it turn 3, while the
            // wall and the cells right of it keep their values.
            for (int y = 0; y < 50; y++)
                Layer[10, y] = 1;
            EditEnvironment.copysrc[0, 0] = 3;
            Tool("tsbToolBucket");
            Down(MouseButtons.Left, 2, 2);
            Assert.Equal(3, Layer[0, 49]);
            Assert.Equal(3, Layer[9, 0]);
            Assert.Equal(1, Layer[10, 5]);
            Assert.Equal(255, Layer[11, 5]);
        }

        [Fact]
        public void PickerToolTakesTheChipUnderThePointer()
        {
            Layer[2, 0] = 23;
            Tool("tsbToolChipPicker");
            Down(MouseButtons.Left, 2, 0);
            Assert.Equal(23, EditEnvironment.copysrc[0, 0]);
            // Chip 23 gives (7, 1) as chip 4 gave (4, 0), which fits 16 chips per palette row: 23
            // = 1 × 16 + 7.
            Assert.Equal(new Point(7, 1), EditEnvironment.srcrect.Location);
        }

        [Fact]
        public void PastePenStampsTheClipboard()
        {
            // A one-wide, two-tall buffer, [0, 0] = 5 above [0, 1] = 6; moving stamps it again
            // where the pointer goes, as at (20, 8).
            EditEnvironment.clipbuffer = new ushort[,] { { 5, 6 } };
            Tool("tsbToolPastePen");
            Down(MouseButtons.Left, 8, 8);
            Move(MouseButtons.Left, 20, 8);
            Assert.Equal(5, Layer[8, 8]);
            Assert.Equal(6, Layer[8, 9]);
            Assert.Equal(5, Layer[20, 8]);
        }

        [Fact]
        public void AutomapPenShapesTheGroup()
        {
            Layer.Chip.AutoMap.Add(new Automap(0, Point.Empty, AutomapType.Chip16));
            // With automap on, the chip put depends on its neighbours in the group: a lone cell
            // gets 51, and once (6, 5) is drawn beside it the two become 48 and 50.
            UI.Get<ToolStripButton>(f, "tsbUseAutoMap").Checked = true;
            Down(MouseButtons.Left, 5, 5);
            Assert.Equal(51, Layer[5, 5]);
            Move(MouseButtons.Left, 6, 5);
            Assert.Equal(48, Layer[5, 5]);
            Assert.Equal(50, Layer[6, 5]);
        }

        [Fact]
        public void ViewZoomScrollGridAndStatusBar()
        {
            Layer[6, 3] = 77;
            UI.Call(f, "tsmZoomMenus_Click", UI.Get<ToolStripMenuItem>(f, "tsmZoom200"), EventArgs.Empty);
            Assert.Equal(2f, EditEnvironment.scale);
            // At 200% a 16-pixel chip spans 32 pixels; with the view scrolled 5 columns, pixel
            // (40, 100) is column 5 + 40 / 32 = 6 and row 100 / 32 = 3.
            UI.Call(f, "ViewScrollX_Scroll", f, new ScrollEventArgs(ScrollEventType.ThumbPosition, 5));
            UI.Mouse(f, "editScreen_MouseMove", MouseButtons.None, 40, 100);
            Assert.Equal("(6,3)", UI.Get<ToolStripStatusLabel>(f, "tssPosition").Text);
            Assert.Equal("チップ : #77", UI.Get<ToolStripStatusLabel>(f, "tssChip").Text);

            // x = 32 is the left edge of column 6 and x = 20 lies inside column 5; column 6 is a
            // multiple of 3, so the 3 by 3 secondary grid draws there once the main grid is off.
            Assert.Equal(Settings.Default.GridColor.ToArgb(), Pixel(32, 10).ToArgb());
            Assert.Equal(Settings.Default.BackColor.ToArgb(), Pixel(20, 10).ToArgb());
            UI.Get<ToolStripButton>(f, "tsbShowGrid").Checked = false;
            Assert.Equal(Settings.Default.BackColor.ToArgb(), Pixel(32, 10).ToArgb());
            UI.Get<ToolStripButton>(f, "tsbShowSecondaryGrid").Checked = true;
            Settings.Default.SecondaryGridSize = new Size(3, 3);
            Assert.Equal(Settings.Default.SecondaryGridColor.ToArgb(), Pixel(32, 10).ToArgb());
        }

        [Fact]
        public void DarkenInactiveLayersFadesTheOtherLayers()
        {
            // A second layer with a sheet picture, whose chip 5 at (0, 0) shows its own colour at
            // pixel (8, 8) while the grid is off.
            MapLayer under = new MapLayer("下", new Size(50, 50), new MapChip(UI.SheetPicture("dark.png"), 16, 16));
            EditEnvironment.map.Add(under);
            under[0, 0] = 5;
            UI.Get<ToolStripButton>(f, "tsbShowGrid").Checked = false;
            Assert.Equal(UI.ChipColor(5).ToArgb(), Pixel(8, 8).ToArgb());
            UI.Get<ToolStripButton>(f, "tsbDarkenInactiveLayer").Checked = true;
            UI.Click(f, "tsbDarkenInactiveLayer_Click");
            // Set after the click, it still counts, since Pixel draws a new frame; at alpha 0 the
            // faded layer leaves only the background colour.
            Settings.Default.InactiveLayerAlpha = 0;
            Assert.Equal(Settings.Default.BackColor.ToArgb(), Pixel(8, 8).ToArgb());
        }

        [Fact]
        public void PreferencesChangeTheViewColours()
        {
            UI.Answer(UI.Fill("btnGridColor", Color.Red, "nudInactiveAlpha", 90, "nudSecondaryGridWidth", 4));
            UI.Click(f, "PrefsToolStripMenuItem_Click");
            UI.AllAnswered();
            Assert.Equal(Color.Red.ToArgb(), Settings.Default.GridColor.ToArgb());
            Assert.Equal(90, Settings.Default.InactiveLayerAlpha);
            Assert.Equal(4, Settings.Default.SecondaryGridSize.Width);
            // At scale 1 x = 16 is a chip edge, so the grid line there is red now.
            Assert.Equal(Color.Red.ToArgb(), Pixel(16, 10).ToArgb());

            // Cancel after changing the colour must leave the saved red.
            UI.Answer(d => { ((Button)UI.Find(d, "btnGridColor")).BackColor = Color.Blue; UI.Press("キャンセル")(d); });
            UI.Click(f, "PrefsToolStripMenuItem_Click");
            UI.AllAnswered();
            Assert.Equal(Color.Red.ToArgb(), Settings.Default.GridColor.ToArgb());
        }

        [Fact]
        public void AboutBoxShowsTheProduct()
        {
            string shown = null;
            UI.Answer(d => { shown = UI.Find(d, "lblProductName").Text + " " + UI.Find(d, "lblVersion").Text; UI.Press("OK")(d); });
            UI.Click(f, "AboutToolStripMenuItem_Click");
            UI.AllAnswered();
            Assert.Equal("MapEditor バージョン 1.0.0.0", shown);
        }

        [Fact]
        public void MapPropertiesSetExportPathAndComments()
        {
            UI.Answer(UI.Fill("txtExportPath", "/tmp/out.fmf", "txtComments", "メモ"));
            UI.Click(f, "PropertyToolStripMenuItem_Click");
            UI.AllAnswered();
            Assert.Equal("/tmp/out.fmf", EditEnvironment.map.Exportpath);
            Assert.Equal("メモ", EditEnvironment.map.Comments);
            Assert.Equal(new Size(50, 50), EditEnvironment.map.MapSize);
        }

        [Fact]
        public void MapResizeResizesAllLayersAfterTheWarning()
        {
            EditEnvironment.map.Add(new MapLayer("2", new Size(10, 10)));
            // The first pair of answers: the new size, then No at the warning, which keeps the 50
            // by 50 map.
            UI.Answer(UI.Fill("nudWidth", 30, "nudHeight", 20), UI.Press("No"));
            UI.Click(f, "tsmMapResize_Click");
            Assert.Equal(new Size(50, 50), EditEnvironment.map.MapSize);

            UI.Answer(UI.Fill("nudWidth", 30, "nudHeight", 20), UI.Press("Yes"));
            UI.Click(f, "tsmMapResize_Click");
            UI.AllAnswered();
            Assert.Equal(new Size(30, 20), EditEnvironment.map.MapSize);
            Assert.Equal(new Size(30, 20), EditEnvironment.map[1].Size);
            // The 10 by 10 layer grows too, with 255 in its new cells.
            Assert.Equal(255, EditEnvironment.map[1][29, 19]);
        }

        [Fact]
        public void SettingsAreSavedOnExitAndRestored()
        {
            // as a new user: no saved settings
            string local = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            // User-scoped settings are kept in folders under LocalApplicationData named after the
            // company and the executable, so deleting the MapEditor.Tests_* ones starts as a first
            // run.
            foreach (string company in Directory.Exists(local) ? Directory.GetDirectories(local) : new string[0])
                foreach (string dir in Directory.GetDirectories(company, "MapEditor.Tests_*"))
                    Directory.Delete(dir, true);
            Settings.Default.Reload();
            f.Size = new Size(700, 500);
            UI.Get<ToolStripButton>(f, "tsbShowGrid").Checked = false;
            UI.Get<ToolStripButton>(f, "tsbUseAutoMap").Checked = true;
            UI.CloseMain(f);
            // Closing stores the window's state in Settings; Save writes it out and Reload drops
            // the in-memory values, so the new form reads only what was written.
            Settings.Default.Save();
            Settings.Default.Reload();
            try
            {
                f = UI.NewMain();
                Assert.Equal(new Size(700, 500), f.Size);
                Assert.False(UI.Get<ToolStripButton>(f, "tsbShowGrid").Checked);
                Assert.True(UI.Get<ToolStripButton>(f, "tsbUseAutoMap").Checked);
                // A setting left alone comes back as its default.
                Assert.Equal(Color.Silver.ToArgb(), Settings.Default.GridColor.ToArgb());
            }
            finally
            {
                // Reset puts the defaults back in the stored settings too, so later tests and runs
                // don't see this one's values.
                Settings.Default.Reset();
            }
        }
    }
}
