/*
 * Sets up the main editor window and keeps its Direct3D view redrawn. The constructor creates the
 * shared lock object, an empty map and the MapDrawer, then starts a thread-pool timer that calls
 * viewThread every UPDATE_INTERVAL milliseconds. viewThread, and the UI-thread handlers that
 * resize the device buffer or swap the map, all take EditEnvironment.Sync, so those handlers never
 * run in the middle of a frame. The scroll bars feed the drawer's offset, and UpdateScrollBarRange
 * has to be rerun whenever the map size, the zoom or the window size changes. On load, settings
 * and command-line boot options are applied and the chip palette window is opened.
 */
using System;
using System.IO; // for path

using System.Windows.Forms;
using System.Threading;
using Microsoft.DirectX.Direct3D;
using Microsoft.DirectX;
using MapEditor.Properties;
using System.Drawing;

namespace MapEditor
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// Redraw period in milliseconds, used when the timer is first started and again each time
        /// it is restarted after a pause.
        /// </summary>
        private const int UPDATE_INTERVAL = 30;
        /// <summary>
        /// Draws the map layers into the Direct3D buffer and holds the scroll offset in map cells;
        /// the scroll bars, the grid drawing and the mouse-to-cell conversion all read
        /// drawer.Offset.
        /// </summary>
        MapDrawer drawer;
        /// <summary>
        /// A System.Threading timer, so viewThread runs on a thread-pool thread rather than the UI
        /// thread; it is paused with Change(Timeout.Infinite, 0) while the buffer is resized or the
        /// map is replaced.
        /// </summary>
        System.Threading.Timer UpdateTimer;
        /// <summary>
        /// Ordered so that each button's index equals its Tag and the ToolType value it selects;
        /// timerWDT_Tick indexes this array directly by the current tool.
        /// </summary>
        ToolStripButton[] tsbToolBoxes;
        /// <summary>
        /// Palette window; closing it disposes it, so tsbShowPalette_Click creates a fresh instance
        /// each time it is reopened.
        /// </summary>
        FormChipManager frmChipMan;
        /// <summary>
        /// Set on any mouse-down over the edit screen and cleared on mouse-up; mouse-move edits
        /// happen only while it is set.
        /// </summary>
        bool dragging;

        /// <summary>
        /// Selection rectangle saved when a new selection drag starts; reset to empty on mouse-up.
        /// </summary>
        Rectangle _before=new Rectangle();
        /// <summary>
        /// Anchor cell of a selection drag; the opposite corner follows the cursor in
        /// editSelect_MouseMove.
        /// </summary>
        Point _pbase = new Point();

        public FormMain()
        {
            InitializeComponent();
            // The device is created on editScreen before anything can draw; viewThread and
            // FormMain_SizeChanged both use it.
            D3D.Initialize(editScreen);

            // Created before the timer starts, because viewThread locks on it from its very first
            // tick.
            EditEnvironment.Sync = new object();

            toolStripContainer1.TopToolStripPanel.Name = "mainTPanel";
            toolStripContainer1.BottomToolStripPanel.Name = "mainBPanel";
            toolStripContainer1.LeftToolStripPanel.Name = "mainLPanel";
            toolStripContainer1.RightToolStripPanel.Name = "mainRPanel";
            toolStripContainer1.TopToolStripPanel.MinimumSize = new Size(0, menuStrip1.Height + toolStrip1.Height); // Mono sizes the panel to one row when both strips would fit in its width

            EditEnvironment.map = new Map();
            EditEnvironment.current_layer = 0;
            EditEnvironment.formMainInstance = this;
            // The drawer keeps its own reference to the map, so every place that replaces
            // EditEnvironment.map must also set drawer.Map.
            drawer = new MapDrawer(EditEnvironment.map);

            // Needs both the drawer and the map, so it has to come after both are created.
            UpdateScrollBarRange();

            // A due time of 0 draws the first frame at once; the same object is passed as state
            // and cast back inside viewThread.
            UpdateTimer = new System.Threading.Timer(viewThread, this, 0, UPDATE_INTERVAL);

            tsbToolBoxes = new ToolStripButton[]
            {
                this.tsbToolSelect,
                this.tsbToolChipPicker,
                this.tsbToolPen,
                this.tsbToolBucket,
				this.tsbToolPastePen,
            };

            // Only the button's check mark is set here; timerWDT_Tick re-syncs the check marks
            // with EditEnvironment.current_tool whenever they differ.
            this.tsbToolPen.Checked = true;

            // Restoring the saved size raises SizeChanged, which now finds the timer running and
            // resizes the D3D buffer to match.
            this.Size = Properties.Settings.Default.LastSize;
        }


        // ******************************
        // Map Utility Methods
        // ******************************

        internal void UpdateScrollBarRange()
        {
            // Number of whole cells that fit in the edit screen at the current zoom.
            Size visibleSize = drawer.GetVisibleSize(editScreen, EditEnvironment.scale);
            Size maxMapSize = EditEnvironment.map.MaxMapSize;
            // Example: a map 100 cells wide with 40 visible gives sx 61, Maximum 99 and
            // LargeChange 40; a WinForms scroll bar reaches at most Maximum - LargeChange + 1 =
            // 60, so the last column ends at the right edge. sx only goes negative when the view
            // is more than one cell wider than the map.
            int sx = maxMapSize.Width - visibleSize.Width + 1;
            int sy = maxMapSize.Height - visibleSize.Height + 1;

            if (sx < 0)
            {
                // A disabled bar keeps its old Value; the zoom and resize handlers reset the
                // offset to zero on an axis whose bar is disabled.
                ViewScrollX.Enabled = false;
            }
            else
            {
                ViewScrollX.Enabled = true;
                ViewScrollX.Maximum = maxMapSize.Width - 1;
                ViewScrollX.LargeChange = visibleSize.Width;
            }

            if (sy < 0)
            {
                ViewScrollY.Enabled = false;
            }
            else
            {
                ViewScrollY.Enabled = true;
                ViewScrollY.Maximum = maxMapSize.Height - 1;
                ViewScrollY.LargeChange = visibleSize.Height;
            }
        }

        // ******************************
        // Screen update
        // ******************************

        private void FormMain_SizeChanged(object sender, EventArgs e)
        {
            if (UpdateTimer == null)    // InitializeComponent's auto-scaling resizes the form before the timer exists
                return;
            // Pauses redraws while the buffer changes size; when minimized the timer stays paused
            // until the next size change, such as the restore, runs this handler again.
            UpdateTimer.Change(Timeout.Infinite, 0);

            if (this.WindowState == FormWindowState.Minimized)
                return;

            if (this.WindowState == FormWindowState.Normal)
            {
                // Only the normal-state size is stored, so a maximized size is never restored as
                // the normal window size.
                Properties.Settings.Default.LastSize = this.Size;
            }

            // 描画領域のサイズが変わっている可能性がある
            UpdateScrollBarRange();

            // Taken so the buffer is never resized while viewThread is part-way through a frame.
            lock (EditEnvironment.Sync)
            {
                D3D.ResizeBuffer(editScreen);
            }

            // Restarts redrawing immediately now that the buffer matches the window.
            UpdateTimer.Change(0, UPDATE_INTERVAL);

        }

        /// <summary>
        /// Timer callback on a thread-pool thread that draws one frame: clear, map layers through
        /// drawer.UpdateBuffer, grid, secondary grid, map end lines and the selection box, then
        /// Present. It returns without drawing while the form is hidden, minimized or disposing,
        /// and any exception is swallowed so the next tick simply tries again.
        /// </summary>
        void viewThread(object o)
        {
            FormMain form1 = (FormMain)o;
            if (form1.Visible == false || form1.WindowState == FormWindowState.Minimized || form1.Disposing == true)
                return;

            lock (EditEnvironment.Sync)
            {
                try
                {
                    // After FormMain_FormClosing releases the device under this same lock, any
                    // tick that was already queued stops here.
                    if (D3D.Device.Disposed)
                        return;
                    D3D.Device.Clear(ClearFlags.Target, Settings.Default.BackColor, 1.0f, 0);
                    D3D.Device.BeginScene();

                    // When UpdateBuffer reports false the scene is closed without Present, so the
                    // previous frame stays on screen.
                    if (drawer.UpdateBuffer(EditEnvironment.scale, Settings.Default.DarkenInactiveLayer, Settings.Default.InactiveLayerAlpha, EditEnvironment.current_layer) == false)
                    {
                        D3D.Device.EndScene();
                        return;
                    }

                    // ドロー!
                    Size visibleSize = drawer.GetVisibleSize(EditEnvironment.scale);

                    D3DLine.Begin();

                    // Grid
                    if (tsbShowGrid.Checked)
                    {
                        // The inclusive bound draws one line past the last visible cell. Lines are
                        // ChipSize.Width * scale pixels apart, e.g. 32-pixel chips at 200% give 64
                        // pixels.
                        for (int x = 0; x <= visibleSize.Width; x++)
                        {
                            D3DLine.DrawLine(
                                new Vector2(EditEnvironment.map.ChipSize.Width * x * EditEnvironment.scale, 0),
                                new Vector2(EditEnvironment.map.ChipSize.Width * x * EditEnvironment.scale, D3D.PrimarySurfaceSize.Height),
                                Settings.Default.GridColor);
                        }
                        for (int y = 0; y <= visibleSize.Height; y++)
                        {
                            D3DLine.DrawLine(
                                new Vector2(0, EditEnvironment.map.ChipSize.Height * y * EditEnvironment.scale),
                                new Vector2(D3D.PrimarySurfaceSize.Width, EditEnvironment.map.ChipSize.Height * y * EditEnvironment.scale),
                                Settings.Default.GridColor);
                        }
                    }

                    // Secondary Grid
                    if (tsbShowSecondaryGrid.Checked)
                    {
                        for (int x = 0; x <= visibleSize.Width; x++)
                        {
                            // Adding the offset anchors secondary lines to map columns rather than
                            // screen columns: with offset 3 and size 4, lines fall at screen
                            // columns 1, 5 and 9, which are map columns 4, 8 and 12.
                            if ((x + drawer.Offset.X) % Settings.Default.SecondaryGridSize.Width == 0)
                                D3DLine.DrawLine(
                                    new Vector2(EditEnvironment.map.ChipSize.Width * x * EditEnvironment.scale, 0),
                                    new Vector2(EditEnvironment.map.ChipSize.Width * x * EditEnvironment.scale, D3D.PrimarySurfaceSize.Height),
                                    Settings.Default.SecondaryGridColor);
                        }
                        for (int y = 0; y <= visibleSize.Height; y++)
                        {
                            if ((y + drawer.Offset.Y) % Settings.Default.SecondaryGridSize.Height == 0)
                                D3DLine.DrawLine(
                                    new Vector2(0, EditEnvironment.map.ChipSize.Height * y * EditEnvironment.scale),
                                    new Vector2(D3D.PrimarySurfaceSize.Width, EditEnvironment.map.ChipSize.Height * y * EditEnvironment.scale),
                                    Settings.Default.SecondaryGridColor);
                        }
                    }

                    // *******************************************
                    // Map end line
                    // *******************************************
                    D3DLine.DrawLine(
                        new Vector2(EditEnvironment.map.ChipSize.Width * (EditEnvironment.GetCurrentLayer().Size.Width - drawer.Offset.X) * EditEnvironment.scale, 0),
                        new Vector2(EditEnvironment.map.ChipSize.Width * (EditEnvironment.GetCurrentLayer().Size.Width - drawer.Offset.X) * EditEnvironment.scale, D3D.PrimarySurfaceSize.Height),
                        Settings.Default.EndLineColor);

                    // The two end lines mark the current layer's right and bottom edges at (layer
                    // size - offset) cells from the view origin, so a layer smaller than the
                    // largest one shows its own limit.
                    D3DLine.DrawLine(
                        new Vector2(0, EditEnvironment.map.ChipSize.Height * (EditEnvironment.GetCurrentLayer().Size.Height - drawer.Offset.Y) * EditEnvironment.scale),
                        new Vector2(D3D.PrimarySurfaceSize.Width, EditEnvironment.map.ChipSize.Height * (EditEnvironment.GetCurrentLayer().Size.Height - drawer.Offset.Y) * EditEnvironment.scale),
                        Settings.Default.EndLineColor);

                    // *******************************************
                    // SelectRect
                    // *******************************************
                    if (!EditEnvironment.viewrect.IsEmpty)
                        D3DLine.DrawBox(
                            new Vector2((EditEnvironment.viewrect.Left - drawer.Offset.X) * EditEnvironment.map.ChipSize.Width * EditEnvironment.scale,
                            (EditEnvironment.viewrect.Top - drawer.Offset.Y) * EditEnvironment.map.ChipSize.Height * EditEnvironment.scale),
                            new Vector2((EditEnvironment.viewrect.Right - drawer.Offset.X) * EditEnvironment.map.ChipSize.Width * EditEnvironment.scale,
                            (EditEnvironment.viewrect.Bottom - drawer.Offset.Y) * EditEnvironment.map.ChipSize.Height * EditEnvironment.scale),
                            Color.Red
                        );

                    // The red box above converts viewrect from map cells to pixels with the same
                    // (cell - offset) * chip size * scale formula used by the grid.
                    D3DLine.End();
                    D3D.Device.EndScene();
                    D3D.Device.Present();
                }
                catch (System.Exception)
                {
                }
            }
        }

        private void ViewScrollX_Scroll(object sender, ScrollEventArgs e)
        {
            // Scroll bar values are map cells and go straight into the offset; the next tick draws
            // from the new position.
            drawer.SetOffset(e.NewValue, drawer.Offset.Y);
        }

        private void ViewScrollY_Scroll(object sender, ScrollEventArgs e)
        {
            drawer.SetOffset(drawer.Offset.X, e.NewValue);
        }

        /// <summary>
        /// Pushes the drawer's offset back onto the bars after code changes it, such as the reset
        /// to 0 after loading a map.
        /// </summary>
        private void SyncScrollBarsWithDrawer()
        {
            ViewScrollX.Value = drawer.Offset.X;
            ViewScrollY.Value = drawer.Offset.Y;
        }

        private void FormMain_Load(object sender, EventArgs e)
        {
            lock (EditEnvironment.Sync) // viewThread reads the settings while Upgrade reloads them
            if (!Properties.Settings.Default.updated)
            {
                // Upgrade copies values from an earlier version's user settings; the updated flag
                // makes this happen only once.
                Properties.Settings.Default.Upgrade();
                Properties.Settings.Default.updated = true;
            }

            tsbShowSecondaryGrid.Checked = Properties.Settings.Default.ShowSecondaryGrid;
            tsbShowGrid.Checked = Properties.Settings.Default.ShowGrid;
            tsbUseAutoMap.Checked = Properties.Settings.Default.UseAutoMap;

            // Restores the strip layout written by the SaveSettings call in FormMain_FormClosing.
            Dobon.ToolStripManager2.LoadSettings(this);
            refreshStrip();

            // A boot file is opened only when exactly one was given.
            if (EditEnvironment.bootOptions.FirstLoadFile != null && EditEnvironment.bootOptions.FirstLoadFile.Count == 1)
            {
                OpenMap(EditEnvironment.bootOptions.FirstLoadFile[0]);

                // Resize map if needed
                if (EditEnvironment.bootOptions.ResizeHeight != -1 || EditEnvironment.bootOptions.ResizeWidth != -1)
                {
                    // -1 keeps that dimension: ResizeWidth 80 with ResizeHeight -1 on a 64x48 map
                    // gives 80x48.
                    Size newsize = new Size(
                        EditEnvironment.bootOptions.ResizeWidth == -1 ? EditEnvironment.map.MapSize.Width : EditEnvironment.bootOptions.ResizeWidth,
                        EditEnvironment.bootOptions.ResizeHeight == -1 ? EditEnvironment.map.MapSize.Height : EditEnvironment.bootOptions.ResizeHeight);
                    EditEnvironment.map.Resize(newsize);
                    UpdateScrollBarRange();
                }

                // Change file name and export name if needed
                if (EditEnvironment.bootOptions.ChangeFileName.Length > 0)
                {
                    EditEnvironment.map.FileName = EditEnvironment.bootOptions.ChangeFileName;
                }

                if (EditEnvironment.bootOptions.ChangeExportName.Length > 0)
                {
                    EditEnvironment.map.Exportpath = EditEnvironment.bootOptions.ChangeExportName;
                }
            }

            // Batch mode: export and quit without showing the editor.
            if (EditEnvironment.bootOptions.ActionString.ToLower() == "exportnow")
            {
                // immediate true skips the save dialog and writes to map.Exportpath, which may
                // have just been set from ChangeExportName.
                ExportMap(ExportType.VMF, true);
                // Clearing the flag lets FormMain_FormClosing pass ConfirmDiscardChanges without
                // asking to save the resize or rename made above.
                EditEnvironment.map.ClearModifiedFlag();
                Application.Exit();
                return;
            }


            UpdateTitleBar();
            frmChipMan = new FormChipManager();
            // Places the palette just beyond the main window's right edge.
            frmChipMan.positionRequest = new Point(this.Location.X + this.Size.Width, this.Location.Y);
            frmChipMan.Show(this);
        }

        /// <summary>
        /// Repaints both top strips after LoadSettings may have moved them.
        /// </summary>
        private void refreshStrip()
        {
            this.toolStrip1.Refresh();
            this.menuStrip1.Refresh();
        }
        
    }
}
