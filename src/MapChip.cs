/*
 * Loads a chip-sheet image, cuts it into equally sized chips, and keeps both a GDI+ bitmap and a
 * Direct3D texture built from it. ReloadTexture builds a colour-keyed copy of the bitmap and
 * uploads that copy as the texture. It also recomputes the chip grid and the texture's real
 * surface size, which GetChipClipT uses to turn chip indices into texture rectangles. Texture work
 * runs under EditEnvironment.Sync, the lock the map drawer holds while drawing. The index helpers
 * and automap tests share one row-major numbering of the chip grid.
 */
using System;
using System.Drawing;
using System.Runtime.Serialization.Formatters.Binary;
using Microsoft.DirectX.Direct3D;
using Microsoft.DirectX;
using MapEditor.Properties;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace MapEditor
{
    [Serializable()]
    public class MapChip : IDisposable
    {
        [NonSerialized()]
        private string _filename = "";
        private string _picturefilename = "";
        private Size _chipsize;
        /// <summary>
        /// Number of chip columns (Width) and rows (Height) in the sheet; every index conversion
        /// divides or multiplies by its Width.
        /// </summary>
        private Size _chipcounts;
        private List<Automap> _automap = new List<Automap>();
        [NonSerialized()]
        private Size _srcsize = new Size();
        [NonSerialized()]
        private Size _srctsize = new Size();
        [NonSerialized()]
        protected bool _modified;
        /// <summary>
        /// Source bitmap; it is serialized with the chip set, so deserialization can rebuild the
        /// texture from it without reading the picture file.
        /// </summary>
        private Bitmap _img;
        [NonSerialized()]
        private Bitmap _imgcc;
        [NonSerialized()]
        private Texture _src;
        private Color _colorkey = Color.Transparent;
        private bool _usecolorkey = false;

        public bool Modified
        {
            get { return this._modified; }

            set { this._modified = value; }
        }
        public List<Automap> AutoMap
        {
            get { return _automap; }
            set { _automap = value; }
        }
        public Size ChipCounts
        {
            get { return _chipcounts; }
            set { _chipcounts = value; }
        }
        public Bitmap Image
        {
            get { return _img; }
            set { this._img = value; }
        }
        public bool UseColorKey
        {
            get { return _usecolorkey; }
            set { _usecolorkey = value; _modified = true; }
        }
        public Color ColorKey
        {
            get { return _colorkey; }
            set { _colorkey = value; _modified = true; }
        }

        public MapChip()
        {
            SetDefaultTexture();
        }
        public MapChip(string picturefilename, int chipw, int chiph)
        {
            _picturefilename = picturefilename;
            this._chipsize = new Size(chipw, chiph);
            _usecolorkey = false;
            _img = (Bitmap)Bitmap.FromFile(_picturefilename);
            ReloadTexture();
        }
        /// <summary>
        /// Runs the plain constructor first, then turns the colour key on and reloads, so the
        /// texture is rebuilt with keyed pixels made transparent.
        /// </summary>
        public MapChip(string picturefilename, int chipw, int chiph, Color colorkey)
            : this(picturefilename, chipw, chiph)
        {
            _picturefilename = picturefilename;
            this._chipsize = new Size(chipw, chiph);
            this._colorkey = colorkey;
            _usecolorkey = true;
            _img.Dispose();
            _img = (Bitmap)Bitmap.FromFile(_picturefilename);
            ReloadTexture();
        }
        /// <summary>
        /// Copies the settings and clones the bitmap, so each chip set owns its own image and
        /// texture. The automap list is a new list, so adding or removing groups on one does not
        /// change the other's list.
        /// </summary>
        public MapChip(MapChip m)
        {
            this._picturefilename = m._picturefilename;
            this._filename = m._filename;
            this._colorkey = m._colorkey;
            this._usecolorkey = m._usecolorkey;
            this._automap = new List<Automap>(m._automap);
            this._chipsize = m._chipsize;
            if (this._picturefilename == "")
            {
                SetDefaultTexture();
                return;
            }

            if (m._img != null)
                this._img = m._img.Clone(new Rectangle(Point.Empty, m._img.Size), m._img.PixelFormat);
            else
                this._img = (Bitmap)System.Drawing.Bitmap.FromFile(_picturefilename);

            ReloadTexture();
        }

        ~MapChip()
        {
            if (this._src != null)
                this._src.Dispose();
            if (_img != null)
                _img.Dispose();
        }

        public string Filename
        {
            get { return _filename; }
            set { _filename = value; }
        }
        /// <summary>
        /// Setting a new path disposes the old bitmap, loads the file, rebuilds the texture and
        /// chip counts, then marks the chip set modified.
        /// </summary>
        public string PictureFilename
        {
            get { return _picturefilename; }
            set
            {
                _picturefilename = value;
                if (_img != null)
                    _img.Dispose();
                _img = (Bitmap)System.Drawing.Bitmap.FromFile(_picturefilename);
                ReloadTexture();
                _modified = true;
            }
        }
        /// <summary>
        /// Recomputes the grid from the current bitmap size without rebuilding the texture; for
        /// example, a 256x128 sheet with 16x16 chips gives 16 columns and 8 rows.
        /// </summary>
        public Size ChipSize
        {
            get { return _chipsize; }
            set
            {
                _chipsize = value;
                this._chipcounts = new Size(_srcsize.Width / _chipsize.Width, _srcsize.Height / _chipsize.Height);
            }
        }
        public Texture Texture
        {
            get { return _src; }
        }
        /// <summary>
        /// Row-major lookup in image pixels: with 16 columns of 16x16 chips, index 35 is column 3,
        /// row 2, giving the rectangle (48, 32, 16, 16).
        /// </summary>
        public Rectangle GetChipClip(int chipindex)
        {
            Rectangle rc = new Rectangle((chipindex % _chipcounts.Width) * _chipsize.Width, (chipindex / _chipcounts.Width) * _chipsize.Height, _chipsize.Width, _chipsize.Height);

            return rc;
        }
        /// <summary>
        /// Same lookup in texture pixels. The origin is scaled by texture size over bitmap size;
        /// for example, a 200-pixel-wide bitmap on a 256-wide surface gives 1.28, so column 3 of
        /// 16-pixel chips starts at (int)(48 * 1.28) = 61.
        /// </summary>
        public Rectangle GetChipClipT(int chipindex)
        {
            SizeF qd = new SizeF((float)this._srctsize.Width / this._srcsize.Width, (float)this._srctsize.Height / this._srcsize.Height);
            Rectangle rc = new Rectangle(
                    (int)((chipindex % _chipcounts.Width) * _chipsize.Width * qd.Width),
                    (int)((chipindex / _chipcounts.Width) * _chipsize.Height * qd.Height),
                    _chipsize.Width, _chipsize.Height);
            return rc;
        }
        public Point PixelToChipCoords(Point screen)
        {
            return new Point(screen.X / this._chipsize.Width, screen.Y / _chipsize.Height);
        }
        /// <summary>
        /// The scaled cell size is truncated to an integer before dividing; for example, scale 1.5
        /// with 16-pixel chips gives 24-pixel cells, so point (50, 30) maps to cell (2, 1).
        /// </summary>
        public Point PixelToChipCoords(Point screen, float scale)
        {
            return new Point(screen.X / (int)(_chipsize.Width * scale), screen.Y / (int)(_chipsize.Height * scale));
        }

        /// <summary>
        /// _src and _imgcc are NonSerialized, so after binary deserialization the texture and the
        /// keyed copy are rebuilt from the deserialized bitmap.
        /// </summary>
        [System.Runtime.Serialization.OnDeserialized]
        internal void OnDeserializedMethod(System.Runtime.Serialization.StreamingContext ctx)
        {
            ReloadTexture();
        }
        /// <summary>
        /// Needs _img and a non-zero _chipsize. It disposes the old texture, makes the keyed copy,
        /// then creates the texture from that copy. Chip counts come from the bitmap size, and the
        /// texture size from the created surface, for GetChipClipT.
        /// </summary>
        internal void ReloadTexture()
        {
            System.Threading.Monitor.Enter(EditEnvironment.Sync);
            try
            {
                if (_src != null && !_src.Disposed)
                    _src.Dispose();

                this._srcsize = _img.Size;
                ApplyColorkey();

                this._src = new Texture(D3D.Device, _imgcc, Usage.None, Pool.Managed);

                this._chipcounts = new Size(_srcsize.Width / _chipsize.Width, _srcsize.Height / _chipsize.Height);
                SurfaceDescription d = _src.GetLevelDescription(0);
                this._srctsize.Width = d.Width;
                this._srctsize.Height = d.Height;
            }
            finally
            {
                System.Threading.Monitor.Exit(EditEnvironment.Sync);
            }
        }
        /// <summary>
        /// Resets to a blank 256x256 32-bit ARGB sheet with 16x16 chips, a 16 by 16 grid; the
        /// texture is made straight from _img, so no keyed copy is built here.
        /// </summary>
        public void SetDefaultTexture()
        {
            System.Threading.Monitor.Enter(EditEnvironment.Sync);
            try
            {
                this._chipsize = new Size(16, 16);
                this._colorkey = Color.Transparent;
                _usecolorkey = false;
                this._img = new System.Drawing.Bitmap(256, 256, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                this._src = new Texture(D3D.Device, _img, Usage.None, Pool.Managed);
                this._picturefilename = "";
                this._srcsize = _img.Size;
                this._chipcounts = new Size(_srcsize.Width / _chipsize.Width, _srcsize.Height / _chipsize.Height);
                SurfaceDescription d = _src.GetLevelDescription(0);
                this._srctsize.Width = d.Width;
                this._srctsize.Height = d.Height;
            }
            finally
            {
                System.Threading.Monitor.Exit(EditEnvironment.Sync);
            }
        }

        /// <summary>
        /// Always rebuilds _imgcc as a copy of _img. When keying is on, every pixel whose full ARGB
        /// value equals the colour key is set to zero in all four channels, which makes it fully
        /// transparent.
        /// </summary>
        protected void ApplyColorkey()
        {
            if (_imgcc != null)
                _imgcc.Dispose();
            _imgcc = new Bitmap(_img);

            if (!_usecolorkey)
                return;

            Rectangle rect = new Rectangle(0, 0, _imgcc.Width, _imgcc.Height);
            System.Drawing.Imaging.BitmapData bmpData
                = _imgcc.LockBits(rect, System.Drawing.Imaging.ImageLockMode.ReadWrite,
                System.Drawing.Imaging.PixelFormat.Format32bppArgb);

            //ピクセルデータの先頭アドレスを取得
            IntPtr ptr = bmpData.Scan0;
            //ピクセルデータのバイト数を取得
            int stride = bmpData.Stride;
            // Stride is the byte length of one row and can exceed Width * 4, so row starts are
            // computed from it rather than from the width.
            int bytes = stride * rect.Height;

            byte[] values = new byte[bytes];
            Marshal.Copy(ptr, values, 0, bytes);

            int p, q;
            Color c = new Color();
            for (int y = 0; y < rect.Height; y++)
            {
                p = stride * y;
                for (int x = 0; x < rect.Width; x++)
                {
                    // In a locked 32bppArgb buffer each pixel is stored as blue, green, red,
                    // alpha, which is why alpha is read at q + 3 and blue at q.
                    q = p + x * 4;
                    c = Color.FromArgb(values[q + 3], values[q + 2], values[q + 1], values[q]);
                    if (_colorkey.ToArgb() == c.ToArgb())
                    {
                        values[q] = values[q + 1] = values[q + 2] = values[q + 3] = 0;
                    }
                }
            }

            Marshal.Copy(values, 0, ptr, bytes);
            _imgcc.UnlockBits(bmpData);
        }

        /// <summary>
        /// Inverse of ChipCoordsToIndex: with 16 columns, index 35 gives (3, 2), and (3, 2) gives
        /// 35.
        /// </summary>
        public Point ChipIndexToCoords(int chipindex)
        {
            return new Point(chipindex % _chipcounts.Width, chipindex / _chipcounts.Width);
        }
        public ushort ChipCoordsToIndex(Point p)
        {
            return (ushort)(p.Y * _chipcounts.Width + p.X);
        }

        /// <summary>
        /// 自動生成パターングループに属しているかどうか調べて、属している場合はそのindexを返す。属していない場合は-1を返す。
        /// </summary>
        /// <param name="chipindex">チップのインデックス</param>
        /// <returns>見つかった場合はそのindex、見つからなかった場合は-1</returns>
        public int GetAutomapGroup(int chipindex)
        {
            Point coords = this.ChipIndexToCoords(chipindex);
            // Groups are checked in list order and the first whose block contains the chip wins. A
            // Chip16 group covers the 4x4 block starting at its BasePosition, a Chip47 group the
            // 7x7 block, and other types never match.
            for (int i = 0; i < this.AutoMap.Count; i++)
            {
                Automap a = AutoMap[i];
                if (coords.X >= a.BasePosition.X && coords.Y >= a.BasePosition.Y)
                {
                    switch (a.Type)
                    {
                        case AutomapType.Chip16:
                            {
                                if (coords.X <= a.BasePosition.X + 3 && coords.Y <= a.BasePosition.Y + 3)
                                    return i;
                            }
                            break;
                        case AutomapType.Chip47:
                            {
                                if (coords.X <= a.BasePosition.X + 6 && coords.Y <= a.BasePosition.Y + 6)
                                    return i;
                            }
                            break;
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// 自動面のグループにIDで指定されたチップが含まれているか調べる
        /// </summary>
        /// <param name="chipindex">チップのID</param>
        /// <param name="a">自動生成パターンのグループ</param>
        /// <returns>含まれていたらtrue、そうでない場合はfalse</returns>
        internal bool IsBelongsAutomapGroup(int chipindex, Automap a)
        {
            // Applies the same 4x4 or 7x7 block test as GetAutomapGroup to a single group; chips
            // left of or above BasePosition are rejected at once.
            Point coords = this.ChipIndexToCoords(chipindex);
            if (coords.X < a.BasePosition.X || coords.Y < a.BasePosition.Y)
                return false;

            switch (a.Type)
            {
                case AutomapType.Chip16:
                    {
                        if (coords.X <= a.BasePosition.X + 3 && coords.Y <= a.BasePosition.Y + 3)
                            return true;
                    }
                    break;
                case AutomapType.Chip47:
                    {
                        if (coords.X <= a.BasePosition.X + 6 && coords.Y <= a.BasePosition.Y + 6)
                            return true;
                    }
                    break;
            }
            return false;
        }

        public ushort LastChip
        {
            get
            {
                // Highest valid chip index, for example 255 for a 16 by 16 grid.
                return (ushort)(this.ChipCounts.Height * this.ChipCounts.Width - 1);
            }
        }

        /// <summary>
        /// Explicit interface implementation, reachable only through an IDisposable reference;
        /// releases the texture, the bitmap and the keyed copy.
        /// </summary>
        void IDisposable.Dispose()
        {
            if (_src != null && !_src.Disposed)
                _src.Dispose();
            if (_img != null)
                _img.Dispose();
            if (_imgcc != null)
                _imgcc.Dispose();
        }
    }
}
