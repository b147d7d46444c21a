/*
 * Sets up the map editor's start-up pieces: command-line options parsed by the CommandLine
 * library, a static Direct3D holder, a static line-drawing helper and fixed lookup tables for
 * automatic chips. D3D.Initialize must run first, because it creates the device that
 * D3DLine.Initialize reads through D3D.Device, and it calls that line setup itself once the device
 * exists. Line drawing is done by calling DrawLine or DrawBox between D3DLine.Begin and
 * D3DLine.End. Automapdefs turns an automap code into a position by looking the code up in a table
 * and adding the automap's BasePosition.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CommandLine;

namespace MapEditor
{
    /// <summary>
    /// Holds the values the CommandLine parser fills from the arguments. Each field keeps its
    /// initializer when its option is absent, so -1 for the sizes and an empty string for the texts
    /// mark an option that was not given.
    /// </summary>
    class Options : CommandLineOptionsBase
    {
        /// <summary>
        /// Free arguments that are not options are collected here, and MaximumElements = 1 allows
        /// at most one, the map file to open. The initializer is null, so code reading it must
        /// allow for both null and an empty list.
        /// </summary>
        [ValueList(typeof(List<string>), MaximumElements = 1)]
        public IList<string> FirstLoadFile = null;

        /// <summary>
        /// -1 is kept when -w is not passed, and -h below works the same way, so a reader can tell
        /// a missing size from a given one.
        /// </summary>
        [OptionAttribute("w", "width", Required = false, HelpText = "指定幅に読み込んだマップをリサイズ。")]
        public int ResizeWidth = -1 ;

        [OptionAttribute("h", "height", Required = false, HelpText = "指定高さに読み込んだマップをリサイズ。")]
        public int ResizeHeight = -1;

        /// <summary>
        /// An empty string is kept when -n is not passed. The help text calls it a forced file name
        /// for the map.
        /// </summary>
        [OptionAttribute("n", "name", Required = false, HelpText = "ファイル名を強制変更。")]
        public string ChangeFileName = "";

        /// <summary>
        /// Same rule as -n: an empty string means no export name was given on the command line.
        /// </summary>
        [OptionAttribute("e", "export", Required = false, HelpText = "エクスポート先のファイル名を強制変更。")]
        public string ChangeExportName = "";

        /// <summary>
        /// Free-form action text, and the only action named in the help text is exportnow. Nothing
        /// here checks the value, so any string is accepted and must be matched by whoever reads
        /// ActionString.
        /// </summary>
        [OptionAttribute("a", "action", Required = false, HelpText = "特殊アクションを記述。exportnow = 開いたマップのエクスポートを実行し即時終了。")]
        public string ActionString = "";

        /// <summary>
        /// Built once from the application's product name and version, and used as the heading of
        /// every help screen GetUsage builds.
        /// </summary>
        private static readonly CommandLine.Text.HeadingInfo _headingInfo =
            new CommandLine.Text.HeadingInfo(Application.ProductName, Application.ProductVersion);

        /// <summary>
        /// The HelpOption attribute lets the parser call this method to get the help screen. The
        /// HelpText built here is returned as a string through that type's implicit conversion to
        /// string.
        /// </summary>
        [HelpOption(HelpText = "このヘルプ画面を表示。")]
        public string GetUsage()
        {
            // A new HelpText is built on each call, so nothing from an earlier help screen is
            // carried over.
            CommandLine.Text.HelpText help = new CommandLine.Text.HelpText(_headingInfo);
            // Puts a blank line after each option entry in the rendered list.
            help.AdditionalNewLineAfterOption = true;
            help.Copyright = new CommandLine.Text.CopyrightInfo("TorlaRio", 2012);
            // Parse errors are added as pre-option lines before the usage line, so a failed parse
            // shows its error near the top of the help screen.
            this.HandleParsingErrorsInHelp(help);
            // Usage line listing every switch with its value form, plus the one optional map file
            // taken from the free arguments.
            help.AddPreOptionsLine("Usage: MapEditor [-w=リサイズ幅] [-h=リサイズ高さ] [-n=ファイル名.amap] [-e=ファイル名.fmf] [-a=アクション] [開くファイル.amap]");
            // Lists every field that carries an option attribute, with its short name, long name
            // and help text.
            help.AddOptions(this);
            return help;
        }

        /// <summary>
        /// Asks the help builder to render the errors recorded by the last parse of this instance.
        /// When there are none the text is null or empty and nothing is added, so a plain help
        /// request shows no error block.
        /// </summary>
        private void HandleParsingErrorsInHelp(CommandLine.Text.HelpText help)
        {
            string errors = help.RenderParsingErrorsText(this);
            if (string.IsNullOrEmpty(errors) == false)
            {
                // The newlines on both sides keep the error message apart from the heading and
                // from the usage line that follows.
                help.AddPreOptionsLine(Environment.NewLine + "エラー: " + errors + Environment.NewLine);
            }
        }
    }

    /// <summary>
    /// Keeps one Direct3D device, one sprite and the last known drawing size in static fields for
    /// the whole program. Until Initialize succeeds the device and sprite are null and the size is
    /// zero.
    /// </summary>
    public static class D3D
    {
        static Microsoft.DirectX.Direct3D.Device _device = null;
        /// <summary>
        /// D3Dデバイスの取得
        /// </summary>
        public static Microsoft.DirectX.Direct3D.Device Device
        {
            get { return _device; }
        }

        static Microsoft.DirectX.Direct3D.Sprite _sprite = null;
        /// <summary>
        /// Spriteの取得
        /// </summary>
        public static Microsoft.DirectX.Direct3D.Sprite Sprite
        {
            get { return _sprite; }
        }

        /// <summary>
        /// Set from the owner's Size in Initialize and in every ResizeBuffer, so it follows the
        /// size used for the back buffer.
        /// </summary>
        static System.Drawing.Size _szprimary;
        /// <summary>
        /// プライマリサーフェスの画面サイズ
        /// </summary>
        public static System.Drawing.Size PrimarySurfaceSize
        {
            get { return _szprimary; }
        }

        /// <summary>
        /// The parameters from Initialize are kept so that ResizeBuffer can change only the back
        /// buffer size and reset the device with everything else unchanged.
        /// </summary>
        static Microsoft.DirectX.Direct3D.PresentParameters _pparams;

        /// <summary>
        /// Direct3Dの初期化
        /// </summary>
        /// <param name="owner">対象ウィンドウ</param>
        /// <returns>初期化成功したらtrue</returns>
        public static bool Initialize(Control owner)
        {
            //初期化パラメータのセット
            _pparams = new Microsoft.DirectX.Direct3D.PresentParameters();
            // Windowed mode with the Copy swap effect presents the frame by copying the back
            // buffer into the owner control's window.
            _pparams.SwapEffect = Microsoft.DirectX.Direct3D.SwapEffect.Copy;
            _pparams.Windowed = true;
            // The back buffer takes the control's Width and Height, the same values ResizeBuffer
            // uses later.
            _pparams.BackBufferWidth = owner.Width;
            _pparams.BackBufferHeight = owner.Height;

            //ハードウェア・ＨＡＬで作成期待
            try
            {
                // First try: a hardware device with hardware vertex processing. A failed creation
                // throws DirectXException and falls through to a weaker setup. Exceptions of other
                // types are not caught here and leave Initialize.
                _device = new Microsoft.DirectX.Direct3D.Device(0, Microsoft.DirectX.Direct3D.DeviceType.Hardware, owner.Handle, Microsoft.DirectX.Direct3D.CreateFlags.HardwareVertexProcessing, _pparams);
            }
            catch (Microsoft.DirectX.DirectXException)
            {
                //ハードウェア・ＨＡＬで失敗時ソフトウェア・ＨＡＬを期待
                try
                {
                    // Second try: the same hardware device type, with vertex processing moved to
                    // software.
                    _device = new Microsoft.DirectX.Direct3D.Device(0, Microsoft.DirectX.Direct3D.DeviceType.Hardware, owner.Handle, Microsoft.DirectX.Direct3D.CreateFlags.SoftwareVertexProcessing, _pparams);
                }
                catch (Microsoft.DirectX.DirectXException)
                {
                    //ハードウェア・ソフトウェア、どちらもＨＡＬで失敗時はリファレンスにしとく
                    try
                    {
                        // Last try: the reference device with software vertex processing. If this
                        // also throws, Initialize returns false before the sprite, size, vertex
                        // format and line helper are set up, so Sprite stays null. Release expects
                        // a successful Initialize.
                        _device = new Microsoft.DirectX.Direct3D.Device(0, Microsoft.DirectX.Direct3D.DeviceType.Reference, owner.Handle, Microsoft.DirectX.Direct3D.CreateFlags.SoftwareVertexProcessing, _pparams);
                    }
                    catch (Microsoft.DirectX.DirectXException)
                    {
                        //全てダメだったら諦める
                        return false;
                    }
                }
            }

            //スプライト初期化
            _sprite = new Microsoft.DirectX.Direct3D.Sprite(_device);

            //画面サイズ
            _szprimary = owner.Size;

            // Every vertex carries a position, a diffuse colour and one set of texture
            // coordinates. D3DLine.Initialize below reads D3D.Device, so it only works because the
            // device field is already assigned, and its return value is not checked.
            _device.VertexFormat = Microsoft.DirectX.Direct3D.VertexFormats.Position | Microsoft.DirectX.Direct3D.VertexFormats.Diffuse | Microsoft.DirectX.Direct3D.VertexFormats.Texture1;

            //線の初期化
            D3DLine.Initialize();
            // Resets the device with the unchanged parameters before reporting success. The line
            // texture was created in the managed pool, which Direct3D restores across a reset.
            _device.Reset(new Microsoft.DirectX.Direct3D.PresentParameters[] { _pparams });

            return true;
        }

        /// <summary>
        /// サイズ変更
        /// </summary>
        /// <param name="owner"></param>
        public static void ResizeBuffer(Control owner)
        {
            // Requires that Initialize has returned true, since both _pparams and _device are
            // used. Only the back buffer size changes; the swap effect and windowed mode stay as
            // Initialize set them.
            _pparams.BackBufferWidth = owner.Width;
            _pparams.BackBufferHeight = owner.Height;
            // Reset reallocates the back buffer at the new size. The size field is updated only
            // after it, so if Reset throws, PrimarySurfaceSize keeps the old size.
            _device.Reset(new Microsoft.DirectX.Direct3D.PresentParameters[] { _pparams });

            //画面サイズ
            _szprimary = owner.Size;
        }

        /// <summary>
        /// Direct3Dの終了
        /// </summary>
        public static void Release()
        {
            // The line resources are disposed first, then the sprite and the device. Any use of
            // D3DLine, Sprite or Device after this point fails.
            D3DLine.Release();
            _sprite.Dispose();
            _device.Dispose();
        }

    }

    /// <summary>
    /// Wraps one Direct3D Line object and a white texture that are tied to D3D.Device. For that
    /// reason it is set up from inside D3D.Initialize and released from D3D.Release.
    /// </summary>
    public static class D3DLine
    {
        static Microsoft.DirectX.Direct3D.Line _line;
        /// <summary>
        /// A 64 by 64 white texture that Begin binds to texture stage 0 for the lines drawn until
        /// End.
        /// </summary>
        static Microsoft.DirectX.Direct3D.Texture _linetexture = null;

        /// <summary>
        /// 初期化
        /// </summary>
        /// <returns>成功したらtrue</returns>
        public static bool Initialize()
        {
            // Needs D3D.Device to be assigned already, because the Line is created on that device.
            _line = new Microsoft.DirectX.Direct3D.Line(D3D.Device);

            //テクスチャを作る
            using (System.Drawing.Image img = new System.Drawing.Bitmap(64, 64, System.Drawing.Imaging.PixelFormat.Format32bppRgb))
            {
                // The Graphics is disposed at the end of this inner block, before FromBitmap reads
                // the bitmap, so the white fill is complete by then.
                using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(img))
                {
                    using (System.Drawing.SolidBrush sb = new System.Drawing.SolidBrush(System.Drawing.Color.White))
                        g.FillRectangle(sb, new System.Drawing.Rectangle(0, 0, 64, 64));
                }

                // In the managed pool, Direct3D itself restores the texture after device resets
                // like the ones in D3D.Initialize and ResizeBuffer.
                _linetexture = Microsoft.DirectX.Direct3D.Texture.FromBitmap(D3D.Device, (System.Drawing.Bitmap)img, Microsoft.DirectX.Direct3D.Usage.None, Microsoft.DirectX.Direct3D.Pool.Managed);
            }

            // Always returns true: a failure in creating the Line or loading the texture throws an
            // exception instead of returning false.
            return true;
        }

        /// <summary>
        /// 終了
        /// </summary>
        public static void Release()
        {
            // Both fields are dereferenced, so this only works after Initialize has run.
            _line.Dispose();
            _linetexture.Dispose();
        }

        /// <summary>
        /// Calls must pair up: Begin, then any number of DrawLine or DrawBox calls, then End. The
        /// white texture is set on the Line's own device after Line.Begin, so it is in place for
        /// every Draw until End.
        /// </summary>
        public static void Begin()
        {
            _line.Begin();
            _line.Device.SetTexture(0, _linetexture);
        }

        public static void End()
        {
            _line.End();
        }

        /// <summary>
        /// Draws a single segment from v1 to v2 in colour c, as a polyline of two points.
        /// </summary>
        public static void DrawLine(Microsoft.DirectX.Vector2 v1, Microsoft.DirectX.Vector2 v2, System.Drawing.Color c)
        {
            _line.Draw(new Microsoft.DirectX.Vector2[] { v1, v2 }, c);
        }

        /// <summary>
        /// Draws the outline of the axis-aligned rectangle whose opposite corners are v1 and v2.
        /// Five points form a closed polyline of four edges: for v1 = (0,0) and v2 = (10,5) they
        /// are (0,0), (10,0), (10,5), (0,5) and back to (0,0). The corners may be given either way
        /// round, because only their X and Y values are mixed.
        /// </summary>
        public static void DrawBox(Microsoft.DirectX.Vector2 v1, Microsoft.DirectX.Vector2 v2, System.Drawing.Color c)
        {
            Microsoft.DirectX.Vector2[] v;
            v = new Microsoft.DirectX.Vector2[]
            {
                new Microsoft.DirectX.Vector2(v1.X, v1.Y),
                new Microsoft.DirectX.Vector2(v2.X, v1.Y),
                new Microsoft.DirectX.Vector2(v2.X, v2.Y),
                new Microsoft.DirectX.Vector2(v1.X, v2.Y),
                new Microsoft.DirectX.Vector2(v1.X, v1.Y)
            };
            _line.Draw(v, c);
        }
    }

    /// <summary>
    /// オート化定義
    /// </summary>
    static class Automapdefs
    {
        /// <summary>
        /// Both tables map an automap code to a Point that the lookup methods add to the automap's
        /// BasePosition. They are public, writable fields, so any change made through them affects
        /// every later lookup.
        /// </summary>
        public static Dictionary<int, System.Drawing.Point> Table_Chip16;
        /// <summary>
        /// Keys run from 0 to 255, and every X and Y value is between 0 and 6. Many keys share one
        /// point: for every key below 128, an even key and the next odd key hold the same point.
        /// </summary>
        public static Dictionary<int, System.Drawing.Point> Table_Chip47;

        /// <summary>
        /// オートチップの定義なんかがあるか確認
        /// </summary>
        /// <param name="a">探すオートマップ</param>
        /// <param name="code">オートコード</param>
        /// <returns>定義があったらtrue</returns>
        public static bool HasChip(Automap a, int code)
        {
            // Only Chip16 and Chip47 automaps have tables, and any other Type falls out of the
            // switch and gets false. When this returns true, CodeToPoint uses the same table and
            // will find the code.
            switch (a.Type)
            {
                case AutomapType.Chip16:
                    return Table_Chip16.ContainsKey(code);
                case AutomapType.Chip47:
                    return Table_Chip47.ContainsKey(code);
            }
            return false;
        }

        /// <summary>
        /// オートチップ定義をマップ可能な座標に変換
        /// </summary>
        /// <param name="a">オートマップ</param>
        /// <param name="code">オートコード</param>
        /// <returns>座標</returns>
        public static System.Drawing.Point CodeToPoint(Automap a, int code)
        {
            // Looks the code up in the table chosen by Type and adds BasePosition as an offset.
            // For a Chip47 automap with BasePosition (8, 0), code 130 gives (6, 5) + (8, 0) = (14,
            // 5). A code missing from the chosen table makes the indexer throw
            // KeyNotFoundException.
            switch (a.Type)
            {
                case AutomapType.Chip16:
                    return Table_Chip16[code] + (System.Drawing.Size)a.BasePosition;
                case AutomapType.Chip47:
                    return Table_Chip47[code] + (System.Drawing.Size)a.BasePosition;
            }

            // Any other Type yields (-1, -1) instead of throwing, so callers can test for that
            // value.
            return new System.Drawing.Point(-1, -1);
        }

        /// <summary>
        /// Uses the 16-entry table whatever a.Type says, so even a Chip47 automap gets a Chip16
        /// position here. Codes outside 0 to 15 throw KeyNotFoundException. Example: code 5 with
        /// BasePosition (4, 2) gives (1, 3) + (4, 2) = (5, 5).
        /// </summary>
        public static System.Drawing.Point CodeToPoint16(Automap a, int code)
        {
            return Table_Chip16[code] + (System.Drawing.Size)a.BasePosition;
        }

        /// <summary>
        /// Runs once before the class is first used and fills both tables. Dictionary.Add throws on
        /// a repeated key, so a duplicated entry here would stop the type from initializing.
        /// </summary>
        static Automapdefs()
        {
            // Keys 0 to 15 each map to a different cell of a 4 by 4 block, with X and Y from 0 to
            // 3, so every cell of that block is used exactly once.
            Table_Chip16 = new Dictionary<int, System.Drawing.Point>();
            Table_Chip16.Add(0, new System.Drawing.Point(3, 3));
            Table_Chip16.Add(1, new System.Drawing.Point(2, 3));
            Table_Chip16.Add(2, new System.Drawing.Point(3, 0));
            Table_Chip16.Add(3, new System.Drawing.Point(2, 0));
            Table_Chip16.Add(4, new System.Drawing.Point(0, 3));
            Table_Chip16.Add(5, new System.Drawing.Point(1, 3));
            Table_Chip16.Add(6, new System.Drawing.Point(0, 0));
            Table_Chip16.Add(7, new System.Drawing.Point(1, 0));
            Table_Chip16.Add(8, new System.Drawing.Point(3, 2));
            Table_Chip16.Add(9, new System.Drawing.Point(2, 2));
            Table_Chip16.Add(10, new System.Drawing.Point(3, 1));
            Table_Chip16.Add(11, new System.Drawing.Point(2, 1));
            Table_Chip16.Add(12, new System.Drawing.Point(0, 2));
            Table_Chip16.Add(13, new System.Drawing.Point(1, 2));
            Table_Chip16.Add(14, new System.Drawing.Point(0, 1));
            Table_Chip16.Add(15, new System.Drawing.Point(1, 1));

            // Fills all 256 keys in order. From 128 on, the even-odd pairing no longer always
            // holds: 128 and 129 share (3, 2), but 130 maps to (6, 5) and 131 to (2, 2).
            Table_Chip47 = new Dictionary<int, System.Drawing.Point>();
            Table_Chip47.Add(0, new System.Drawing.Point(3, 3));
            Table_Chip47.Add(1, new System.Drawing.Point(3, 3));
            Table_Chip47.Add(2, new System.Drawing.Point(2, 3));
            Table_Chip47.Add(3, new System.Drawing.Point(2, 3));
            Table_Chip47.Add(4, new System.Drawing.Point(3, 3));
            Table_Chip47.Add(5, new System.Drawing.Point(3, 3));
            Table_Chip47.Add(6, new System.Drawing.Point(2, 3));
            Table_Chip47.Add(7, new System.Drawing.Point(2, 3));
            Table_Chip47.Add(8, new System.Drawing.Point(3, 0));
            Table_Chip47.Add(9, new System.Drawing.Point(3, 0));
            Table_Chip47.Add(10, new System.Drawing.Point(6, 4));
            Table_Chip47.Add(11, new System.Drawing.Point(6, 4));
            Table_Chip47.Add(12, new System.Drawing.Point(3, 0));
            Table_Chip47.Add(13, new System.Drawing.Point(3, 0));
            Table_Chip47.Add(14, new System.Drawing.Point(2, 0));
            Table_Chip47.Add(15, new System.Drawing.Point(2, 0));
            Table_Chip47.Add(16, new System.Drawing.Point(3, 3));
            Table_Chip47.Add(17, new System.Drawing.Point(3, 3));
            Table_Chip47.Add(18, new System.Drawing.Point(2, 3));
            Table_Chip47.Add(19, new System.Drawing.Point(2, 3));
            Table_Chip47.Add(20, new System.Drawing.Point(3, 3));
            Table_Chip47.Add(21, new System.Drawing.Point(3, 3));
            Table_Chip47.Add(22, new System.Drawing.Point(2, 3));
            Table_Chip47.Add(23, new System.Drawing.Point(2, 3));
            Table_Chip47.Add(24, new System.Drawing.Point(3, 0));
            Table_Chip47.Add(25, new System.Drawing.Point(3, 0));
            Table_Chip47.Add(26, new System.Drawing.Point(6, 4));
            Table_Chip47.Add(27, new System.Drawing.Point(6, 4));
            Table_Chip47.Add(28, new System.Drawing.Point(3, 0));
            Table_Chip47.Add(29, new System.Drawing.Point(3, 0));
            Table_Chip47.Add(30, new System.Drawing.Point(2, 0));
            Table_Chip47.Add(31, new System.Drawing.Point(2, 0));
            Table_Chip47.Add(32, new System.Drawing.Point(0, 3));
            Table_Chip47.Add(33, new System.Drawing.Point(0, 3));
            Table_Chip47.Add(34, new System.Drawing.Point(1, 3));
            Table_Chip47.Add(35, new System.Drawing.Point(1, 3));
            Table_Chip47.Add(36, new System.Drawing.Point(0, 3));
            Table_Chip47.Add(37, new System.Drawing.Point(0, 3));
            Table_Chip47.Add(38, new System.Drawing.Point(1, 3));
            Table_Chip47.Add(39, new System.Drawing.Point(1, 3));
            Table_Chip47.Add(40, new System.Drawing.Point(5, 4));
            Table_Chip47.Add(41, new System.Drawing.Point(5, 4));
            Table_Chip47.Add(42, new System.Drawing.Point(1, 6));
            Table_Chip47.Add(43, new System.Drawing.Point(1, 6));
            Table_Chip47.Add(44, new System.Drawing.Point(5, 4));
            Table_Chip47.Add(45, new System.Drawing.Point(5, 4));
            Table_Chip47.Add(46, new System.Drawing.Point(1, 5));
            Table_Chip47.Add(47, new System.Drawing.Point(1, 5));
            Table_Chip47.Add(48, new System.Drawing.Point(0, 3));
            Table_Chip47.Add(49, new System.Drawing.Point(0, 3));
            Table_Chip47.Add(50, new System.Drawing.Point(1, 3));
            Table_Chip47.Add(51, new System.Drawing.Point(1, 3));
            Table_Chip47.Add(52, new System.Drawing.Point(0, 3));
            Table_Chip47.Add(53, new System.Drawing.Point(0, 3));
            Table_Chip47.Add(54, new System.Drawing.Point(1, 3));
            Table_Chip47.Add(55, new System.Drawing.Point(1, 3));
            Table_Chip47.Add(56, new System.Drawing.Point(0, 0));
            Table_Chip47.Add(57, new System.Drawing.Point(0, 0));
            Table_Chip47.Add(58, new System.Drawing.Point(1, 4));
            Table_Chip47.Add(59, new System.Drawing.Point(1, 4));
            Table_Chip47.Add(60, new System.Drawing.Point(0, 0));
            Table_Chip47.Add(61, new System.Drawing.Point(0, 0));
            Table_Chip47.Add(62, new System.Drawing.Point(1, 0));
            Table_Chip47.Add(63, new System.Drawing.Point(1, 0));
            Table_Chip47.Add(64, new System.Drawing.Point(3, 3));
            Table_Chip47.Add(65, new System.Drawing.Point(3, 3));
            Table_Chip47.Add(66, new System.Drawing.Point(2, 3));
            Table_Chip47.Add(67, new System.Drawing.Point(2, 3));
            Table_Chip47.Add(68, new System.Drawing.Point(3, 3));
            Table_Chip47.Add(69, new System.Drawing.Point(3, 3));
            Table_Chip47.Add(70, new System.Drawing.Point(2, 3));
            Table_Chip47.Add(71, new System.Drawing.Point(2, 3));
            Table_Chip47.Add(72, new System.Drawing.Point(3, 0));
            Table_Chip47.Add(73, new System.Drawing.Point(3, 0));
            Table_Chip47.Add(74, new System.Drawing.Point(6, 4));
            Table_Chip47.Add(75, new System.Drawing.Point(6, 4));
            Table_Chip47.Add(76, new System.Drawing.Point(3, 0));
            Table_Chip47.Add(77, new System.Drawing.Point(3, 0));
            Table_Chip47.Add(78, new System.Drawing.Point(2, 0));
            Table_Chip47.Add(79, new System.Drawing.Point(2, 0));
            Table_Chip47.Add(80, new System.Drawing.Point(3, 3));
            Table_Chip47.Add(81, new System.Drawing.Point(3, 3));
            Table_Chip47.Add(82, new System.Drawing.Point(2, 3));
            Table_Chip47.Add(83, new System.Drawing.Point(2, 3));
            Table_Chip47.Add(84, new System.Drawing.Point(3, 3));
            Table_Chip47.Add(85, new System.Drawing.Point(3, 3));
            Table_Chip47.Add(86, new System.Drawing.Point(2, 3));
            Table_Chip47.Add(87, new System.Drawing.Point(2, 3));
            Table_Chip47.Add(88, new System.Drawing.Point(3, 0));
            Table_Chip47.Add(89, new System.Drawing.Point(3, 0));
            Table_Chip47.Add(90, new System.Drawing.Point(6, 4));
            Table_Chip47.Add(91, new System.Drawing.Point(6, 4));
            Table_Chip47.Add(92, new System.Drawing.Point(3, 0));
            Table_Chip47.Add(93, new System.Drawing.Point(3, 0));
            Table_Chip47.Add(94, new System.Drawing.Point(2, 0));
            Table_Chip47.Add(95, new System.Drawing.Point(2, 0));
            Table_Chip47.Add(96, new System.Drawing.Point(0, 3));
            Table_Chip47.Add(97, new System.Drawing.Point(0, 3));
            Table_Chip47.Add(98, new System.Drawing.Point(1, 3));
            Table_Chip47.Add(99, new System.Drawing.Point(1, 3));
            Table_Chip47.Add(100, new System.Drawing.Point(0, 3));
            Table_Chip47.Add(101, new System.Drawing.Point(0, 3));
            Table_Chip47.Add(102, new System.Drawing.Point(1, 3));
            Table_Chip47.Add(103, new System.Drawing.Point(1, 3));
            Table_Chip47.Add(104, new System.Drawing.Point(5, 4));
            Table_Chip47.Add(105, new System.Drawing.Point(5, 4));
            Table_Chip47.Add(106, new System.Drawing.Point(1, 6));
            Table_Chip47.Add(107, new System.Drawing.Point(1, 6));
            Table_Chip47.Add(108, new System.Drawing.Point(5, 4));
            Table_Chip47.Add(109, new System.Drawing.Point(5, 4));
            Table_Chip47.Add(110, new System.Drawing.Point(1, 5));
            Table_Chip47.Add(111, new System.Drawing.Point(1, 5));
            Table_Chip47.Add(112, new System.Drawing.Point(0, 3));
            Table_Chip47.Add(113, new System.Drawing.Point(0, 3));
            Table_Chip47.Add(114, new System.Drawing.Point(1, 3));
            Table_Chip47.Add(115, new System.Drawing.Point(1, 3));
            Table_Chip47.Add(116, new System.Drawing.Point(0, 3));
            Table_Chip47.Add(117, new System.Drawing.Point(0, 3));
            Table_Chip47.Add(118, new System.Drawing.Point(1, 3));
            Table_Chip47.Add(119, new System.Drawing.Point(1, 3));
            Table_Chip47.Add(120, new System.Drawing.Point(0, 0));
            Table_Chip47.Add(121, new System.Drawing.Point(0, 0));
            Table_Chip47.Add(122, new System.Drawing.Point(1, 4));
            Table_Chip47.Add(123, new System.Drawing.Point(1, 4));
            Table_Chip47.Add(124, new System.Drawing.Point(0, 0));
            Table_Chip47.Add(125, new System.Drawing.Point(0, 0));
            Table_Chip47.Add(126, new System.Drawing.Point(1, 0));
            Table_Chip47.Add(127, new System.Drawing.Point(1, 0));
            Table_Chip47.Add(128, new System.Drawing.Point(3, 2));
            Table_Chip47.Add(129, new System.Drawing.Point(3, 2));
            Table_Chip47.Add(130, new System.Drawing.Point(6, 5));
            Table_Chip47.Add(131, new System.Drawing.Point(2, 2));
            Table_Chip47.Add(132, new System.Drawing.Point(3, 2));
            Table_Chip47.Add(133, new System.Drawing.Point(3, 2));
            Table_Chip47.Add(134, new System.Drawing.Point(6, 5));
            Table_Chip47.Add(135, new System.Drawing.Point(2, 2));
            Table_Chip47.Add(136, new System.Drawing.Point(3, 1));
            Table_Chip47.Add(137, new System.Drawing.Point(3, 1));
            Table_Chip47.Add(138, new System.Drawing.Point(2, 6));
            Table_Chip47.Add(139, new System.Drawing.Point(2, 5));
            Table_Chip47.Add(140, new System.Drawing.Point(3, 1));
            Table_Chip47.Add(141, new System.Drawing.Point(3, 1));
            Table_Chip47.Add(142, new System.Drawing.Point(2, 4));
            Table_Chip47.Add(143, new System.Drawing.Point(2, 1));
            Table_Chip47.Add(144, new System.Drawing.Point(3, 2));
            Table_Chip47.Add(145, new System.Drawing.Point(3, 2));
            Table_Chip47.Add(146, new System.Drawing.Point(6, 5));
            Table_Chip47.Add(147, new System.Drawing.Point(2, 2));
            Table_Chip47.Add(148, new System.Drawing.Point(3, 2));
            Table_Chip47.Add(149, new System.Drawing.Point(3, 2));
            Table_Chip47.Add(150, new System.Drawing.Point(6, 5));
            Table_Chip47.Add(151, new System.Drawing.Point(2, 2));
            Table_Chip47.Add(152, new System.Drawing.Point(3, 1));
            Table_Chip47.Add(153, new System.Drawing.Point(3, 1));
            Table_Chip47.Add(154, new System.Drawing.Point(2, 6));
            Table_Chip47.Add(155, new System.Drawing.Point(2, 5));
            Table_Chip47.Add(156, new System.Drawing.Point(3, 1));
            Table_Chip47.Add(157, new System.Drawing.Point(3, 1));
            Table_Chip47.Add(158, new System.Drawing.Point(2, 4));
            Table_Chip47.Add(159, new System.Drawing.Point(2, 1));
            Table_Chip47.Add(160, new System.Drawing.Point(5, 5));
            Table_Chip47.Add(161, new System.Drawing.Point(5, 5));
            Table_Chip47.Add(162, new System.Drawing.Point(3, 6));
            Table_Chip47.Add(163, new System.Drawing.Point(3, 5));
            Table_Chip47.Add(164, new System.Drawing.Point(5, 5));
            Table_Chip47.Add(165, new System.Drawing.Point(5, 5));
            Table_Chip47.Add(166, new System.Drawing.Point(3, 6));
            Table_Chip47.Add(167, new System.Drawing.Point(3, 5));
            Table_Chip47.Add(168, new System.Drawing.Point(0, 6));
            Table_Chip47.Add(169, new System.Drawing.Point(0, 6));
            Table_Chip47.Add(170, new System.Drawing.Point(4, 6));
            Table_Chip47.Add(171, new System.Drawing.Point(6, 2));
            Table_Chip47.Add(172, new System.Drawing.Point(0, 6));
            Table_Chip47.Add(173, new System.Drawing.Point(0, 6));
            Table_Chip47.Add(174, new System.Drawing.Point(6, 1));
            Table_Chip47.Add(175, new System.Drawing.Point(5, 1));
            Table_Chip47.Add(176, new System.Drawing.Point(5, 5));
            Table_Chip47.Add(177, new System.Drawing.Point(5, 5));
            Table_Chip47.Add(178, new System.Drawing.Point(3, 6));
            Table_Chip47.Add(179, new System.Drawing.Point(3, 5));
            Table_Chip47.Add(180, new System.Drawing.Point(5, 5));
            Table_Chip47.Add(181, new System.Drawing.Point(5, 5));
            Table_Chip47.Add(182, new System.Drawing.Point(3, 6));
            Table_Chip47.Add(183, new System.Drawing.Point(3, 5));
            Table_Chip47.Add(184, new System.Drawing.Point(0, 4));
            Table_Chip47.Add(185, new System.Drawing.Point(0, 4));
            Table_Chip47.Add(186, new System.Drawing.Point(6, 0));
            Table_Chip47.Add(187, new System.Drawing.Point(4, 5));
            Table_Chip47.Add(188, new System.Drawing.Point(0, 4));
            Table_Chip47.Add(189, new System.Drawing.Point(0, 4));
            Table_Chip47.Add(190, new System.Drawing.Point(5, 0));
            Table_Chip47.Add(191, new System.Drawing.Point(4, 1));
            Table_Chip47.Add(192, new System.Drawing.Point(3, 2));
            Table_Chip47.Add(193, new System.Drawing.Point(3, 2));
            Table_Chip47.Add(194, new System.Drawing.Point(6, 5));
            Table_Chip47.Add(195, new System.Drawing.Point(2, 2));
            Table_Chip47.Add(196, new System.Drawing.Point(3, 2));
            Table_Chip47.Add(197, new System.Drawing.Point(3, 2));
            Table_Chip47.Add(198, new System.Drawing.Point(6, 5));
            Table_Chip47.Add(199, new System.Drawing.Point(2, 2));
            Table_Chip47.Add(200, new System.Drawing.Point(3, 1));
            Table_Chip47.Add(201, new System.Drawing.Point(3, 1));
            Table_Chip47.Add(202, new System.Drawing.Point(2, 6));
            Table_Chip47.Add(203, new System.Drawing.Point(2, 5));
            Table_Chip47.Add(204, new System.Drawing.Point(3, 1));
            Table_Chip47.Add(205, new System.Drawing.Point(3, 1));
            Table_Chip47.Add(206, new System.Drawing.Point(2, 4));
            Table_Chip47.Add(207, new System.Drawing.Point(2, 1));
            Table_Chip47.Add(208, new System.Drawing.Point(3, 2));
            Table_Chip47.Add(209, new System.Drawing.Point(3, 2));
            Table_Chip47.Add(210, new System.Drawing.Point(6, 5));
            Table_Chip47.Add(211, new System.Drawing.Point(2, 2));
            Table_Chip47.Add(212, new System.Drawing.Point(3, 2));
            Table_Chip47.Add(213, new System.Drawing.Point(3, 2));
            Table_Chip47.Add(214, new System.Drawing.Point(6, 5));
            Table_Chip47.Add(215, new System.Drawing.Point(2, 2));
            Table_Chip47.Add(216, new System.Drawing.Point(3, 1));
            Table_Chip47.Add(217, new System.Drawing.Point(3, 1));
            Table_Chip47.Add(218, new System.Drawing.Point(2, 6));
            Table_Chip47.Add(219, new System.Drawing.Point(2, 5));
            Table_Chip47.Add(220, new System.Drawing.Point(3, 1));
            Table_Chip47.Add(221, new System.Drawing.Point(3, 1));
            Table_Chip47.Add(222, new System.Drawing.Point(2, 4));
            Table_Chip47.Add(223, new System.Drawing.Point(2, 1));
            Table_Chip47.Add(224, new System.Drawing.Point(0, 2));
            Table_Chip47.Add(225, new System.Drawing.Point(0, 2));
            Table_Chip47.Add(226, new System.Drawing.Point(3, 4));
            Table_Chip47.Add(227, new System.Drawing.Point(1, 2));
            Table_Chip47.Add(228, new System.Drawing.Point(0, 2));
            Table_Chip47.Add(229, new System.Drawing.Point(0, 2));
            Table_Chip47.Add(230, new System.Drawing.Point(3, 4));
            Table_Chip47.Add(231, new System.Drawing.Point(1, 2));
            Table_Chip47.Add(232, new System.Drawing.Point(0, 5));
            Table_Chip47.Add(233, new System.Drawing.Point(0, 5));
            Table_Chip47.Add(234, new System.Drawing.Point(6, 3));
            Table_Chip47.Add(235, new System.Drawing.Point(5, 2));
            Table_Chip47.Add(236, new System.Drawing.Point(0, 5));
            Table_Chip47.Add(237, new System.Drawing.Point(0, 5));
            Table_Chip47.Add(238, new System.Drawing.Point(4, 4));
            Table_Chip47.Add(239, new System.Drawing.Point(4, 2));
            Table_Chip47.Add(240, new System.Drawing.Point(0, 2));
            Table_Chip47.Add(241, new System.Drawing.Point(0, 2));
            Table_Chip47.Add(242, new System.Drawing.Point(3, 4));
            Table_Chip47.Add(243, new System.Drawing.Point(1, 2));
            Table_Chip47.Add(244, new System.Drawing.Point(0, 2));
            Table_Chip47.Add(245, new System.Drawing.Point(0, 2));
            Table_Chip47.Add(246, new System.Drawing.Point(3, 4));
            Table_Chip47.Add(247, new System.Drawing.Point(1, 2));
            Table_Chip47.Add(248, new System.Drawing.Point(0, 1));
            Table_Chip47.Add(249, new System.Drawing.Point(0, 1));
            Table_Chip47.Add(250, new System.Drawing.Point(5, 3));
            Table_Chip47.Add(251, new System.Drawing.Point(4, 3));
            Table_Chip47.Add(252, new System.Drawing.Point(0, 1));
            Table_Chip47.Add(253, new System.Drawing.Point(0, 1));
            Table_Chip47.Add(254, new System.Drawing.Point(4, 0));
            Table_Chip47.Add(255, new System.Drawing.Point(1, 1));
        }
    }
}
