namespace MapEditor
{
    partial class FormMain
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.ViewScrollX = new System.Windows.Forms.HScrollBar();
            this.editScreen = new System.Windows.Forms.PictureBox();
            this.ViewScrollY = new System.Windows.Forms.VScrollBar();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.tsbToolSelect = new System.Windows.Forms.ToolStripButton();
            this.tsbToolChipPicker = new System.Windows.Forms.ToolStripButton();
            this.tsbToolPen = new System.Windows.Forms.ToolStripButton();
            this.tsbToolPastePen = new System.Windows.Forms.ToolStripButton();
            this.tsbToolBucket = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbUseAutoMap = new System.Windows.Forms.ToolStripButton();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.FileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.NewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.OpenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SaveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SaveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.ImportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmExport = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.ExitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.EditToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.UndoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.CutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.CopyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SelectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.FillToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.PrefsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MapToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PropertyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmMapResize = new System.Windows.Forms.ToolStripMenuItem();
            this.HelpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsbNew = new System.Windows.Forms.ToolStripButton();
            this.tsbOpen = new System.Windows.Forms.ToolStripButton();
            this.tsbSave = new System.Windows.Forms.ToolStripButton();
            this.tsbExport = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbUndo = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbCut = new System.Windows.Forms.ToolStripButton();
            this.tsbCopy = new System.Windows.Forms.ToolStripButton();
            this.tsbPaste = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbZoomChange = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsmZoom400 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmZoom200 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmZoom100 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmZoom50 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmZoom25 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbShowPalette = new System.Windows.Forms.ToolStripButton();
            this.tsbShowGrid = new System.Windows.Forms.ToolStripButton();
            this.tsbShowSecondaryGrid = new System.Windows.Forms.ToolStripButton();
            this.tsbDarkenInactiveLayer = new System.Windows.Forms.ToolStripButton();
            this.timerWDT = new System.Windows.Forms.Timer(this.components);
            this.statusBar = new System.Windows.Forms.StatusStrip();
            this.tssPosition = new System.Windows.Forms.ToolStripStatusLabel();
            this.tssChip = new System.Windows.Forms.ToolStripStatusLabel();
            this.sfdExport = new System.Windows.Forms.SaveFileDialog();
            this.sfdMapSave = new System.Windows.Forms.SaveFileDialog();
            this.ofdMapLoad = new System.Windows.Forms.OpenFileDialog();
            this.ofdImport = new System.Windows.Forms.OpenFileDialog();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.tsmExportVMF = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmExportFMF = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.LeftToolStripPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.editScreen)).BeginInit();
            this.toolStrip2.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.statusBar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStripContainer1
            // 
            this.toolStripContainer1.BottomToolStripPanel.BackColor = System.Drawing.SystemColors.Control;
            // 
            // toolStripContainer1.ContentPanel
            // 
            this.toolStripContainer1.ContentPanel.Controls.Add(this.tableLayoutPanel1);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(619, 381);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // toolStripContainer1.LeftToolStripPanel
            // 
            this.toolStripContainer1.LeftToolStripPanel.BackColor = System.Drawing.SystemColors.Control;
            this.toolStripContainer1.LeftToolStripPanel.Controls.Add(this.toolStrip2);
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer1.Name = "toolStripContainer1";
            // 
            // toolStripContainer1.RightToolStripPanel
            // 
            this.toolStripContainer1.RightToolStripPanel.BackColor = System.Drawing.SystemColors.Control;
            this.toolStripContainer1.Size = new System.Drawing.Size(643, 430);
            this.toolStripContainer1.TabIndex = 1;
            this.toolStripContainer1.Text = "toolStripContainer1";
            // 
            // toolStripContainer1.TopToolStripPanel
            // 
            this.toolStripContainer1.TopToolStripPanel.BackColor = System.Drawing.SystemColors.Control;
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.menuStrip1);
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStrip1);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 16F));
            this.tableLayoutPanel1.Controls.Add(this.ViewScrollX, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.editScreen, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.ViewScrollY, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 16F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(619, 381);
            this.tableLayoutPanel1.TabIndex = 4;
            // 
            // ViewScrollX
            // 
            this.ViewScrollX.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ViewScrollX.Location = new System.Drawing.Point(0, 365);
            this.ViewScrollX.Name = "ViewScrollX";
            this.ViewScrollX.Size = new System.Drawing.Size(603, 16);
            this.ViewScrollX.TabIndex = 3;
            this.ViewScrollX.Scroll += new System.Windows.Forms.ScrollEventHandler(this.ViewScrollX_Scroll);
            // 
            // editScreen
            // 
            this.editScreen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.editScreen.Location = new System.Drawing.Point(0, 0);
            this.editScreen.Margin = new System.Windows.Forms.Padding(0);
            this.editScreen.Name = "editScreen";
            this.editScreen.Size = new System.Drawing.Size(603, 365);
            this.editScreen.TabIndex = 1;
            this.editScreen.TabStop = false;
            this.editScreen.MouseDown += new System.Windows.Forms.MouseEventHandler(this.editScreen_MouseDown);
            this.editScreen.MouseMove += new System.Windows.Forms.MouseEventHandler(this.editScreen_MouseMove);
            this.editScreen.MouseUp += new System.Windows.Forms.MouseEventHandler(this.editScreen_MouseUp);
            // 
            // ViewScrollY
            // 
            this.ViewScrollY.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ViewScrollY.Location = new System.Drawing.Point(603, 0);
            this.ViewScrollY.Name = "ViewScrollY";
            this.ViewScrollY.Size = new System.Drawing.Size(16, 365);
            this.ViewScrollY.TabIndex = 4;
            this.ViewScrollY.Scroll += new System.Windows.Forms.ScrollEventHandler(this.ViewScrollY_Scroll);
            // 
            // toolStrip2
            // 
            this.toolStrip2.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip2.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.VerticalStackWithOverflow;
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbToolSelect,
            this.tsbToolChipPicker,
            this.tsbToolPen,
            this.tsbToolPastePen,
            this.tsbToolBucket,
            this.toolStripSeparator3,
            this.tsbUseAutoMap});
            this.toolStrip2.Location = new System.Drawing.Point(0, 3);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Size = new System.Drawing.Size(24, 155);
            this.toolStrip2.TabIndex = 0;
            // 
            // tsbToolSelect
            // 
            this.tsbToolSelect.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbToolSelect.Image = global::MapEditor.Properties.Resources.mask_square_16;
            this.tsbToolSelect.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbToolSelect.Name = "tsbToolSelect";
            this.tsbToolSelect.Size = new System.Drawing.Size(22, 20);
            this.tsbToolSelect.Tag = "0";
            this.tsbToolSelect.Text = "範囲選択";
            this.tsbToolSelect.Click += new System.EventHandler(this.toolboxitems_Click);
            // 
            // tsbToolChipPicker
            // 
            this.tsbToolChipPicker.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbToolChipPicker.Image = global::MapEditor.Properties.Resources.eye_dropper_16;
            this.tsbToolChipPicker.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbToolChipPicker.Name = "tsbToolChipPicker";
            this.tsbToolChipPicker.Size = new System.Drawing.Size(22, 20);
            this.tsbToolChipPicker.Tag = "1";
            this.tsbToolChipPicker.Text = "チップ選択";
            this.tsbToolChipPicker.Click += new System.EventHandler(this.toolboxitems_Click);
            // 
            // tsbToolPen
            // 
            this.tsbToolPen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbToolPen.Image = global::MapEditor.Properties.Resources.pen_16;
            this.tsbToolPen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbToolPen.Name = "tsbToolPen";
            this.tsbToolPen.Size = new System.Drawing.Size(22, 20);
            this.tsbToolPen.Tag = "2";
            this.tsbToolPen.Text = "ペン";
            this.tsbToolPen.Click += new System.EventHandler(this.toolboxitems_Click);
            // 
            // tsbToolPastePen
            // 
            this.tsbToolPastePen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbToolPastePen.Enabled = false;
            this.tsbToolPastePen.Image = global::MapEditor.Properties.Resources.paint_brush_big_16;
            this.tsbToolPastePen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbToolPastePen.Name = "tsbToolPastePen";
            this.tsbToolPastePen.Size = new System.Drawing.Size(22, 20);
            this.tsbToolPastePen.Tag = "4";
            this.tsbToolPastePen.Text = "ペーストペン";
            this.tsbToolPastePen.ToolTipText = "ペーストペン(コピーバッファのパターンを置きます)";
            this.tsbToolPastePen.Click += new System.EventHandler(this.toolboxitems_Click);
            // 
            // tsbToolBucket
            // 
            this.tsbToolBucket.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbToolBucket.Image = global::MapEditor.Properties.Resources.paint_bucket_16;
            this.tsbToolBucket.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbToolBucket.Name = "tsbToolBucket";
            this.tsbToolBucket.Size = new System.Drawing.Size(22, 20);
            this.tsbToolBucket.Tag = "3";
            this.tsbToolBucket.Text = "塗りつぶし";
            this.tsbToolBucket.Click += new System.EventHandler(this.toolboxitems_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(22, 6);
            // 
            // tsbUseAutoMap
            // 
            this.tsbUseAutoMap.CheckOnClick = true;
            this.tsbUseAutoMap.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbUseAutoMap.Image = global::MapEditor.Properties.Resources.fill_pattern_16;
            this.tsbUseAutoMap.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbUseAutoMap.Name = "tsbUseAutoMap";
            this.tsbUseAutoMap.Size = new System.Drawing.Size(22, 20);
            this.tsbUseAutoMap.Text = "オートマップの使用・非使用切り替え";
            this.tsbUseAutoMap.ToolTipText = "オートマップのON/OFF切り替え";
            // 
            // menuStrip1
            // 
            this.menuStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FileToolStripMenuItem,
            this.EditToolStripMenuItem,
            this.MapToolStripMenuItem,
            this.HelpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(643, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // FileToolStripMenuItem
            // 
            this.FileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.NewToolStripMenuItem,
            this.OpenToolStripMenuItem,
            this.SaveToolStripMenuItem,
            this.SaveAsToolStripMenuItem,
            this.toolStripSeparator4,
            this.ImportToolStripMenuItem,
            this.tsmExport,
            this.toolStripSeparator5,
            this.ExitToolStripMenuItem});
            this.FileToolStripMenuItem.Name = "FileToolStripMenuItem";
            this.FileToolStripMenuItem.Size = new System.Drawing.Size(66, 20);
            this.FileToolStripMenuItem.Text = "ファイル(&F)";
            // 
            // NewToolStripMenuItem
            // 
            this.NewToolStripMenuItem.Image = global::MapEditor.Properties.Resources.new_document_16;
            this.NewToolStripMenuItem.Name = "NewToolStripMenuItem";
            this.NewToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
            this.NewToolStripMenuItem.Size = new System.Drawing.Size(247, 22);
            this.NewToolStripMenuItem.Text = "新規作成(&N)...";
            this.NewToolStripMenuItem.Click += new System.EventHandler(this.tsbNew_Click);
            // 
            // OpenToolStripMenuItem
            // 
            this.OpenToolStripMenuItem.Image = global::MapEditor.Properties.Resources.open_document_16;
            this.OpenToolStripMenuItem.Name = "OpenToolStripMenuItem";
            this.OpenToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.OpenToolStripMenuItem.Size = new System.Drawing.Size(247, 22);
            this.OpenToolStripMenuItem.Text = "開く(&O)...";
            this.OpenToolStripMenuItem.Click += new System.EventHandler(this.tsbOpen_Click);
            // 
            // SaveToolStripMenuItem
            // 
            this.SaveToolStripMenuItem.Image = global::MapEditor.Properties.Resources.save_16;
            this.SaveToolStripMenuItem.Name = "SaveToolStripMenuItem";
            this.SaveToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.SaveToolStripMenuItem.Size = new System.Drawing.Size(247, 22);
            this.SaveToolStripMenuItem.Text = "保存(&S)";
            this.SaveToolStripMenuItem.Click += new System.EventHandler(this.tsbSave_Click);
            // 
            // SaveAsToolStripMenuItem
            // 
            this.SaveAsToolStripMenuItem.Name = "SaveAsToolStripMenuItem";
            this.SaveAsToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.S)));
            this.SaveAsToolStripMenuItem.Size = new System.Drawing.Size(247, 22);
            this.SaveAsToolStripMenuItem.Text = "名前を付けて保存(&A)...";
            this.SaveAsToolStripMenuItem.Click += new System.EventHandler(this.SaveAsToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(244, 6);
            // 
            // ImportToolStripMenuItem
            // 
            this.ImportToolStripMenuItem.Image = global::MapEditor.Properties.Resources.file_import_16;
            this.ImportToolStripMenuItem.Name = "ImportToolStripMenuItem";
            this.ImportToolStripMenuItem.Size = new System.Drawing.Size(247, 22);
            this.ImportToolStripMenuItem.Text = "インポート(&I)...";
            this.ImportToolStripMenuItem.Click += new System.EventHandler(this.ImportToolStripMenuItem_Click);
            // 
            // tsmExport
            // 
            this.tsmExport.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmExportVMF,
            this.tsmExportFMF});
            this.tsmExport.Name = "tsmExport";
            this.tsmExport.Size = new System.Drawing.Size(247, 22);
            this.tsmExport.Text = "エクスポート(&E)...";
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(244, 6);
            // 
            // ExitToolStripMenuItem
            // 
            this.ExitToolStripMenuItem.Name = "ExitToolStripMenuItem";
            this.ExitToolStripMenuItem.Size = new System.Drawing.Size(247, 22);
            this.ExitToolStripMenuItem.Text = "MapEditor の終了(&X)";
            this.ExitToolStripMenuItem.Click += new System.EventHandler(this.ExitToolStripMenuItem_Click);
            // 
            // EditToolStripMenuItem
            // 
            this.EditToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.UndoToolStripMenuItem,
            this.toolStripSeparator6,
            this.CutToolStripMenuItem,
            this.CopyToolStripMenuItem,
            this.PasteToolStripMenuItem,
            this.SelectAllToolStripMenuItem,
            this.toolStripSeparator7,
            this.FillToolStripMenuItem,
            this.toolStripSeparator8,
            this.PrefsToolStripMenuItem});
            this.EditToolStripMenuItem.Name = "EditToolStripMenuItem";
            this.EditToolStripMenuItem.Size = new System.Drawing.Size(56, 20);
            this.EditToolStripMenuItem.Text = "編集(&E)";
            this.EditToolStripMenuItem.DropDownOpening += new System.EventHandler(this.EditToolStripMenuItem_DropDownOpening);
            // 
            // UndoToolStripMenuItem
            // 
            this.UndoToolStripMenuItem.Image = global::MapEditor.Properties.Resources.undo_16;
            this.UndoToolStripMenuItem.Name = "UndoToolStripMenuItem";
            this.UndoToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z)));
            this.UndoToolStripMenuItem.Size = new System.Drawing.Size(227, 22);
            this.UndoToolStripMenuItem.Text = "元に戻す(U)";
            this.UndoToolStripMenuItem.Click += new System.EventHandler(this.UndoToolStripMenuItem_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(224, 6);
            // 
            // CutToolStripMenuItem
            // 
            this.CutToolStripMenuItem.Enabled = false;
            this.CutToolStripMenuItem.Image = global::MapEditor.Properties.Resources.cut_clipboard_16;
            this.CutToolStripMenuItem.Name = "CutToolStripMenuItem";
            this.CutToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
            this.CutToolStripMenuItem.Size = new System.Drawing.Size(227, 22);
            this.CutToolStripMenuItem.Text = "切り取り(&T)";
            this.CutToolStripMenuItem.Click += new System.EventHandler(this.CutToolStripMenuItem_Click);
            // 
            // CopyToolStripMenuItem
            // 
            this.CopyToolStripMenuItem.Enabled = false;
            this.CopyToolStripMenuItem.Image = global::MapEditor.Properties.Resources.copy_clipboard_16;
            this.CopyToolStripMenuItem.Name = "CopyToolStripMenuItem";
            this.CopyToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.CopyToolStripMenuItem.Size = new System.Drawing.Size(227, 22);
            this.CopyToolStripMenuItem.Text = "コピー(&C)";
            this.CopyToolStripMenuItem.Click += new System.EventHandler(this.CopyToolStripMenuItem_Click);
            // 
            // PasteToolStripMenuItem
            // 
            this.PasteToolStripMenuItem.Enabled = false;
            this.PasteToolStripMenuItem.Image = global::MapEditor.Properties.Resources.paste_clipboard_16;
            this.PasteToolStripMenuItem.Name = "PasteToolStripMenuItem";
            this.PasteToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
            this.PasteToolStripMenuItem.Size = new System.Drawing.Size(227, 22);
            this.PasteToolStripMenuItem.Text = "貼り付け(&P)";
            this.PasteToolStripMenuItem.Click += new System.EventHandler(this.PasteToolStripMenuItem_Click);
            // 
            // SelectAllToolStripMenuItem
            // 
            this.SelectAllToolStripMenuItem.Name = "SelectAllToolStripMenuItem";
            this.SelectAllToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
            this.SelectAllToolStripMenuItem.Size = new System.Drawing.Size(227, 22);
            this.SelectAllToolStripMenuItem.Text = "すべて選択(&A)";
            this.SelectAllToolStripMenuItem.Click += new System.EventHandler(this.SelectAllToolStripMenuItem_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(224, 6);
            // 
            // FillToolStripMenuItem
            // 
            this.FillToolStripMenuItem.Enabled = false;
            this.FillToolStripMenuItem.Name = "FillToolStripMenuItem";
            this.FillToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F)));
            this.FillToolStripMenuItem.Size = new System.Drawing.Size(227, 22);
            this.FillToolStripMenuItem.Text = "指定範囲を塗りつぶし(&F)";
            this.FillToolStripMenuItem.Click += new System.EventHandler(this.FillToolStripMenuItem_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(224, 6);
            // 
            // PrefsToolStripMenuItem
            // 
            this.PrefsToolStripMenuItem.Name = "PrefsToolStripMenuItem";
            this.PrefsToolStripMenuItem.Size = new System.Drawing.Size(227, 22);
            this.PrefsToolStripMenuItem.Text = "環境設定(&R)...";
            this.PrefsToolStripMenuItem.Click += new System.EventHandler(this.PrefsToolStripMenuItem_Click);
            // 
            // MapToolStripMenuItem
            // 
            this.MapToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.PropertyToolStripMenuItem,
            this.tsmMapResize});
            this.MapToolStripMenuItem.Name = "MapToolStripMenuItem";
            this.MapToolStripMenuItem.Size = new System.Drawing.Size(59, 20);
            this.MapToolStripMenuItem.Text = "マップ(&M)";
            // 
            // PropertyToolStripMenuItem
            // 
            this.PropertyToolStripMenuItem.Name = "PropertyToolStripMenuItem";
            this.PropertyToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.PropertyToolStripMenuItem.Text = "マップのプロパティ(&P)...";
            this.PropertyToolStripMenuItem.Click += new System.EventHandler(this.PropertyToolStripMenuItem_Click);
            // 
            // tsmMapResize
            // 
            this.tsmMapResize.Name = "tsmMapResize";
            this.tsmMapResize.Size = new System.Drawing.Size(170, 22);
            this.tsmMapResize.Text = "リサイズ(&R)...";
            this.tsmMapResize.Click += new System.EventHandler(this.tsmMapResize_Click);
            // 
            // HelpToolStripMenuItem
            // 
            this.HelpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.AboutToolStripMenuItem});
            this.HelpToolStripMenuItem.Name = "HelpToolStripMenuItem";
            this.HelpToolStripMenuItem.Size = new System.Drawing.Size(62, 20);
            this.HelpToolStripMenuItem.Text = "ヘルプ(&H)";
            // 
            // AboutToolStripMenuItem
            // 
            this.AboutToolStripMenuItem.Name = "AboutToolStripMenuItem";
            this.AboutToolStripMenuItem.Size = new System.Drawing.Size(161, 22);
            this.AboutToolStripMenuItem.Text = "バージョン情報(&A)...";
            this.AboutToolStripMenuItem.Click += new System.EventHandler(this.AboutToolStripMenuItem_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbNew,
            this.tsbOpen,
            this.tsbSave,
            this.tsbExport,
            this.toolStripSeparator10,
            this.tsbUndo,
            this.toolStripSeparator1,
            this.tsbCut,
            this.tsbCopy,
            this.tsbPaste,
            this.toolStripSeparator9,
            this.tsbZoomChange,
            this.toolStripSeparator2,
            this.tsbShowPalette,
            this.tsbShowGrid,
            this.tsbShowSecondaryGrid,
            this.tsbDarkenInactiveLayer});
            this.toolStrip1.Location = new System.Drawing.Point(3, 24);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(360, 25);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tsbNew
            // 
            this.tsbNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbNew.Image = global::MapEditor.Properties.Resources.new_document_16;
            this.tsbNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbNew.Name = "tsbNew";
            this.tsbNew.Size = new System.Drawing.Size(23, 22);
            this.tsbNew.Text = "新規作成";
            this.tsbNew.Click += new System.EventHandler(this.tsbNew_Click);
            // 
            // tsbOpen
            // 
            this.tsbOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbOpen.Image = global::MapEditor.Properties.Resources.open_document_16;
            this.tsbOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbOpen.Name = "tsbOpen";
            this.tsbOpen.Size = new System.Drawing.Size(23, 22);
            this.tsbOpen.Text = "開く";
            this.tsbOpen.Click += new System.EventHandler(this.tsbOpen_Click);
            // 
            // tsbSave
            // 
            this.tsbSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbSave.Image = global::MapEditor.Properties.Resources.save_16;
            this.tsbSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSave.Name = "tsbSave";
            this.tsbSave.Size = new System.Drawing.Size(23, 22);
            this.tsbSave.Text = "保存";
            this.tsbSave.Click += new System.EventHandler(this.tsbSave_Click);
            // 
            // tsbExport
            // 
            this.tsbExport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbExport.Image = global::MapEditor.Properties.Resources.export_16;
            this.tsbExport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbExport.Name = "tsbExport";
            this.tsbExport.Size = new System.Drawing.Size(23, 22);
            this.tsbExport.Text = "VMF形式でエクスポート";
            this.tsbExport.Click += new System.EventHandler(this.tsbExport_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbUndo
            // 
            this.tsbUndo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbUndo.Image = global::MapEditor.Properties.Resources.undo_16;
            this.tsbUndo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbUndo.Name = "tsbUndo";
            this.tsbUndo.Size = new System.Drawing.Size(23, 22);
            this.tsbUndo.ToolTipText = "元に戻す";
            this.tsbUndo.Click += new System.EventHandler(this.UndoToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbCut
            // 
            this.tsbCut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbCut.Enabled = false;
            this.tsbCut.Image = global::MapEditor.Properties.Resources.cut_clipboard_16;
            this.tsbCut.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbCut.Name = "tsbCut";
            this.tsbCut.Size = new System.Drawing.Size(23, 22);
            this.tsbCut.Text = "切り取り";
            this.tsbCut.Click += new System.EventHandler(this.tsbCut_Click);
            // 
            // tsbCopy
            // 
            this.tsbCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbCopy.Enabled = false;
            this.tsbCopy.Image = global::MapEditor.Properties.Resources.copy_clipboard_16;
            this.tsbCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbCopy.Name = "tsbCopy";
            this.tsbCopy.Size = new System.Drawing.Size(23, 22);
            this.tsbCopy.Text = "コピー";
            this.tsbCopy.Click += new System.EventHandler(this.tsbCopy_Click);
            // 
            // tsbPaste
            // 
            this.tsbPaste.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbPaste.Enabled = false;
            this.tsbPaste.Image = global::MapEditor.Properties.Resources.paste_clipboard_16;
            this.tsbPaste.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbPaste.Name = "tsbPaste";
            this.tsbPaste.Size = new System.Drawing.Size(23, 22);
            this.tsbPaste.Text = "貼り付け";
            this.tsbPaste.Click += new System.EventHandler(this.tsbPaste_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbZoomChange
            // 
            this.tsbZoomChange.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbZoomChange.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmZoom400,
            this.tsmZoom200,
            this.tsmZoom100,
            this.tsmZoom50,
            this.tsmZoom25});
            this.tsbZoomChange.Image = global::MapEditor.Properties.Resources.zoom_16;
            this.tsbZoomChange.Name = "tsbZoomChange";
            this.tsbZoomChange.Size = new System.Drawing.Size(29, 22);
            this.tsbZoomChange.ToolTipText = "拡大率";
            // 
            // tsmZoom400
            // 
            this.tsmZoom400.Name = "tsmZoom400";
            this.tsmZoom400.Size = new System.Drawing.Size(94, 22);
            this.tsmZoom400.Tag = "400";
            this.tsmZoom400.Text = "400%";
            this.tsmZoom400.Click += new System.EventHandler(this.tsmZoomMenus_Click);
            // 
            // tsmZoom200
            // 
            this.tsmZoom200.Name = "tsmZoom200";
            this.tsmZoom200.Size = new System.Drawing.Size(94, 22);
            this.tsmZoom200.Tag = "200";
            this.tsmZoom200.Text = "200%";
            this.tsmZoom200.Click += new System.EventHandler(this.tsmZoomMenus_Click);
            // 
            // tsmZoom100
            // 
            this.tsmZoom100.Checked = true;
            this.tsmZoom100.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmZoom100.Name = "tsmZoom100";
            this.tsmZoom100.Size = new System.Drawing.Size(94, 22);
            this.tsmZoom100.Tag = "100";
            this.tsmZoom100.Text = "100%";
            this.tsmZoom100.Click += new System.EventHandler(this.tsmZoomMenus_Click);
            // 
            // tsmZoom50
            // 
            this.tsmZoom50.Name = "tsmZoom50";
            this.tsmZoom50.Size = new System.Drawing.Size(94, 22);
            this.tsmZoom50.Tag = "50";
            this.tsmZoom50.Text = "50%";
            this.tsmZoom50.Click += new System.EventHandler(this.tsmZoomMenus_Click);
            // 
            // tsmZoom25
            // 
            this.tsmZoom25.Name = "tsmZoom25";
            this.tsmZoom25.Size = new System.Drawing.Size(94, 22);
            this.tsmZoom25.Tag = "25";
            this.tsmZoom25.Text = "25%";
            this.tsmZoom25.Click += new System.EventHandler(this.tsmZoomMenus_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbShowPalette
            // 
            this.tsbShowPalette.Checked = true;
            this.tsbShowPalette.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsbShowPalette.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbShowPalette.Image = global::MapEditor.Properties.Resources.colour_palette_16;
            this.tsbShowPalette.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbShowPalette.Name = "tsbShowPalette";
            this.tsbShowPalette.Size = new System.Drawing.Size(23, 22);
            this.tsbShowPalette.Text = "パレット・レイヤーリストの表示/非表示";
            this.tsbShowPalette.Click += new System.EventHandler(this.tsbShowPalette_Click);
            // 
            // tsbShowGrid
            // 
            this.tsbShowGrid.Checked = true;
            this.tsbShowGrid.CheckOnClick = true;
            this.tsbShowGrid.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsbShowGrid.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbShowGrid.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.tsbShowGrid.Image = global::MapEditor.Properties.Resources.grid_16;
            this.tsbShowGrid.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbShowGrid.Name = "tsbShowGrid";
            this.tsbShowGrid.Size = new System.Drawing.Size(23, 22);
            this.tsbShowGrid.Text = "グリッド";
            this.tsbShowGrid.ToolTipText = "グリッドの表示/非表示";
            // 
            // tsbShowSecondaryGrid
            // 
            this.tsbShowSecondaryGrid.CheckOnClick = true;
            this.tsbShowSecondaryGrid.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbShowSecondaryGrid.Image = global::MapEditor.Properties.Resources.grid2_16;
            this.tsbShowSecondaryGrid.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbShowSecondaryGrid.Name = "tsbShowSecondaryGrid";
            this.tsbShowSecondaryGrid.Size = new System.Drawing.Size(23, 22);
            this.tsbShowSecondaryGrid.Text = "セカンダリ グリッド";
            this.tsbShowSecondaryGrid.ToolTipText = "セカンダリ グリッドの表示/非表示";
            // 
            // tsbDarkenInactiveLayer
            // 
            this.tsbDarkenInactiveLayer.CheckOnClick = true;
            this.tsbDarkenInactiveLayer.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbDarkenInactiveLayer.Image = global::MapEditor.Properties.Resources.layer_blend_16;
            this.tsbDarkenInactiveLayer.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbDarkenInactiveLayer.Name = "tsbDarkenInactiveLayer";
            this.tsbDarkenInactiveLayer.Size = new System.Drawing.Size(23, 22);
            this.tsbDarkenInactiveLayer.ToolTipText = "アクティブでないレイヤーを半透明表示";
            this.tsbDarkenInactiveLayer.Click += new System.EventHandler(this.tsbDarkenInactiveLayer_Click);
            // 
            // timerWDT
            // 
            this.timerWDT.Enabled = true;
            this.timerWDT.Tick += new System.EventHandler(this.timerWDT_Tick);
            // 
            // statusBar
            // 
            this.statusBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tssPosition,
            this.tssChip});
            this.statusBar.Location = new System.Drawing.Point(0, 430);
            this.statusBar.Name = "statusBar";
            this.statusBar.Size = new System.Drawing.Size(643, 23);
            this.statusBar.TabIndex = 2;
            // 
            // tssPosition
            // 
            this.tssPosition.AutoSize = false;
            this.tssPosition.Name = "tssPosition";
            this.tssPosition.Size = new System.Drawing.Size(72, 18);
            this.tssPosition.Text = "(0,0)";
            this.tssPosition.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tssPosition.ToolTipText = "マウスポインタの座標";
            // 
            // tssChip
            // 
            this.tssChip.AutoSize = false;
            this.tssChip.Name = "tssChip";
            this.tssChip.Size = new System.Drawing.Size(120, 18);
            this.tssChip.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tssChip.ToolTipText = "カーソル下のチップ";
            // 
            // sfdExport
            // 
            this.sfdExport.Filter = "FMF ファイル|*.fmf|すべてのファイル|*.*";
            this.sfdExport.Title = "エクスポート";
            // 
            // sfdMapSave
            // 
            this.sfdMapSave.Filter = "マップデータ(*.amap)|*.amap|すべてのファイル|*.*";
            this.sfdMapSave.Title = "マップファイルを名前を付けて保存";
            this.sfdMapSave.FileOk += new System.ComponentModel.CancelEventHandler(this.sfdMapSave_FileOk);
            // 
            // ofdMapLoad
            // 
            this.ofdMapLoad.Filter = "マップデータ(*.amap)|*.amap|すべてのファイル|*.*";
            this.ofdMapLoad.Title = "マップファイルを開く";
            this.ofdMapLoad.FileOk += new System.ComponentModel.CancelEventHandler(this.ofdMapLoad_FileOk);
            // 
            // ofdImport
            // 
            this.ofdImport.Filter = "FMF ファイル|*.fmf|すべてのファイル|*.*";
            this.ofdImport.Title = "インポート";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox1.Location = new System.Drawing.Point(3, 3);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(590, 364);
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            // 
            // tsmExportVMF
            // 
            this.tsmExportVMF.Image = global::MapEditor.Properties.Resources.export_16;
            this.tsmExportVMF.Name = "tsmExportVMF";
            this.tsmExportVMF.ShortcutKeys = ((System.Windows.Forms.Keys)((((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.Alt) 
            | System.Windows.Forms.Keys.S)));
            this.tsmExportVMF.Size = new System.Drawing.Size(254, 22);
            this.tsmExportVMF.Text = "新形式(VMF1)(&V)...";
            this.tsmExportVMF.Click += new System.EventHandler(this.tsmExportVMF_Click);
            // 
            // tsmExportFMF
            // 
            this.tsmExportFMF.Name = "tsmExportFMF";
            this.tsmExportFMF.Size = new System.Drawing.Size(254, 22);
            this.tsmExportFMF.Text = "旧形式(FMF)(&O)...";
            this.tsmExportFMF.Click += new System.EventHandler(this.tsmExportFMF_Click);
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(643, 453);
            this.Controls.Add(this.toolStripContainer1);
            this.Controls.Add(this.statusBar);
            this.DataBindings.Add(new System.Windows.Forms.Binding("Location", global::MapEditor.Properties.Settings.Default, "LastPos", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = global::MapEditor.Properties.Settings.Default.LastPos;
            this.Name = "FormMain";
            this.Text = "AIMS MapEditor";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormMain_FormClosed);
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.SizeChanged += new System.EventHandler(this.FormMain_SizeChanged);
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.LeftToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.LeftToolStripPanel.PerformLayout();
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.editScreen)).EndInit();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.statusBar.ResumeLayout(false);
            this.statusBar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tsbNew;
        private System.Windows.Forms.ToolStripButton tsbOpen;
        private System.Windows.Forms.ToolStripButton tsbSave;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tsbCut;
        private System.Windows.Forms.ToolStripButton tsbCopy;
        private System.Windows.Forms.ToolStrip toolStrip2;
        private System.Windows.Forms.ToolStripButton tsbToolSelect;
        private System.Windows.Forms.ToolStripButton tsbToolPen;
        private System.Windows.Forms.ToolStripButton tsbToolBucket;
        private System.Windows.Forms.ToolStripButton tsbExport;
        private System.Windows.Forms.ToolStripButton tsbPaste;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton tsbShowPalette;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton tsbUseAutoMap;
        private System.Windows.Forms.ToolStripButton tsbShowGrid;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem FileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem EditToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem MapToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem HelpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem AboutToolStripMenuItem;
        private System.Windows.Forms.Timer timerWDT;
        private System.Windows.Forms.ToolStripButton tsbToolChipPicker;
        private System.Windows.Forms.SaveFileDialog sfdMapSave;
        private System.Windows.Forms.OpenFileDialog ofdMapLoad;
        private System.Windows.Forms.ToolStripMenuItem NewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem OpenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem SaveToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem SaveAsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem tsmExport;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem ExitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem UndoToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem CutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem CopyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem PasteToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem FillToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripMenuItem PrefsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripDropDownButton tsbZoomChange;
        private System.Windows.Forms.ToolStripMenuItem tsmZoom400;
        private System.Windows.Forms.ToolStripMenuItem tsmZoom200;
        private System.Windows.Forms.ToolStripMenuItem tsmZoom100;
        private System.Windows.Forms.ToolStripMenuItem tsmZoom50;
        private System.Windows.Forms.ToolStripMenuItem tsmZoom25;
        private System.Windows.Forms.ToolStripMenuItem SelectAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem PropertyToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripButton tsbUndo;
        private System.Windows.Forms.StatusStrip statusBar;
        private System.Windows.Forms.ToolStripStatusLabel tssPosition;
        private System.Windows.Forms.ToolStripStatusLabel tssChip;
        private System.Windows.Forms.SaveFileDialog sfdExport;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.ToolStripButton tsbDarkenInactiveLayer;
        private System.Windows.Forms.ToolStripButton tsbToolPastePen;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.HScrollBar ViewScrollX;
        private System.Windows.Forms.PictureBox editScreen;
        private System.Windows.Forms.VScrollBar ViewScrollY;
        private System.Windows.Forms.ToolStripMenuItem ImportToolStripMenuItem;
        private System.Windows.Forms.OpenFileDialog ofdImport;
        private System.Windows.Forms.ToolStripButton tsbShowSecondaryGrid;
        private System.Windows.Forms.ToolStripMenuItem tsmMapResize;
        private System.Windows.Forms.ToolStripMenuItem tsmExportVMF;
        private System.Windows.Forms.ToolStripMenuItem tsmExportFMF;
    }
}
