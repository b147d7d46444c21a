/*
 * Stores one map layer as a grid of ushort chip numbers indexed [x, y], along with its name,
 * identifier, tag, visibility and the chip used to blank cells. Constructors fill every cell with
 * a blank chip. Editing methods change the grid and set Modified: Put stamps a pattern, BoxFill
 * and Paint tile a pattern over a rectangle or a flood-filled region, and PutAutomap places
 * automap chips. For an automap chip, PutAutomap works out each cell's chip from which of its
 * neighbours belong to the same automap group. The Chip object supplies the blank default and all
 * automap lookups.
 */
using System;
using System.Drawing;

using System.Windows.Forms;

namespace MapEditor
{
	[Serializable]
	public class MapLayer
	{
        /// <summary>
        /// Chip info used for the LastChip default, automap group tests and turning chip
        /// coordinates into chip numbers; replaceable through Chip.
        /// </summary>
        protected MapChip _chip;

        /// <summary>
        /// mapのインデックスは[x座標, y座標]
        /// </summary>
		private ushort[,] _map;

        /// <summary>
        /// レイヤ名
        /// </summary>
		private string _name;

        /// <summary>
        /// マップ識別子
        /// </summary>
        private string _ident;

        /// <summary>
        /// タグ情報
        /// </summary>
		private string _tag;

        /// <summary>
        /// レイヤの表示/非表示
        /// </summary>
		private bool _visible = true;

        /// <summary>
        /// 消しゴムで使用するチップ
        /// 指定のない場合はチップ情報に書かれた、最終行の右端(ほとんどの場合は空白)が使用される。
        /// </summary>
		private int _nullchip = -1;

        /// <summary>
        /// 自動塗りつぶし用
        /// 
        /// シリアライズしないので再描画時に再構築される
        /// </summary>
		[NonSerialized]
		private ushort[,] _mask;

        /// <summary>
        /// 更新表示(アスタリスクで表示するかどうか)
        /// 
        /// シリアライズしないので再描画時に再構築される
        /// </summary>
		[NonSerialized]
        private bool _modified;

        /// <summary>
        /// Put, Paint, BoxFill and PutAutomap set this to true, but the indexer and Resize do not,
        /// and nothing in this class clears it; being NonSerialized, it reads false after
        /// deserialization.
        /// </summary>
        public bool Modified
        {
            get { return _modified; }
            set { _modified = value; }
        }

        public string Name
        {
            get { return this._name; }
            set { this._name = value; }
        }

        public string Ident
        {
            get { return this._ident; }
            set { this._ident = value; }
        }

        public string Tag
        {
            get { return this._tag; }
            set { this._tag = value; }
        }

        /// <summary>
        /// A negative value means "use Chip.LastChip"; the main constructor and Resize both apply
        /// that rule when filling cells.
        /// </summary>
        public int NullChip
        {
            get { return _nullchip; }
            set { _nullchip = value; }
        }

        public bool Visible
        {
            get { return this._visible; }
            set { this._visible = value; }
        }

		/// <summary>
		/// Every other constructor ends up here, so this is where the grid is allocated and every
		/// cell is filled with the blank chip.
		/// </summary>
		public MapLayer(string name, Size startsize, MapChip chip, int nullchip)
		{
			this._chip = chip;
			this._nullchip = nullchip;
			this._map = new ushort[startsize.Width, startsize.Height];
			// 最終の白画像のチップで初期化する
			for (int i = 0; i < startsize.Width; i++) {
				for ( int j = 0 ; j < startsize.Height ; j++ ) {
					// For example, nullchip -1 fills each cell with chip.LastChip, while nullchip
					// 5 fills each cell with chip 5.
					if ( this._nullchip < 0 )
						this._map[i, j] = chip.LastChip;
					else
						this._map[i, j] = (ushort)this._nullchip;
				}
			}

			this._name = name;
			this._ident = "";
			this._tag = "";
		}

        /// <summary>
        /// Passes chip.LastChip as nullchip, so a layer built through this overload stores a
        /// non-negative NullChip and never uses the negative fallback.
        /// </summary>
        public MapLayer(string name, Size startsize, MapChip chip) :
            this(name, startsize, chip, chip.LastChip)
        {

        }
		
		public MapLayer(string name, int x, int y, MapChip chip) :
			this(name, new Size(x, y), chip)
		{

		}

		/// <summary>
		/// With no chip info given, a new MapChip is created and its LastChip becomes the blank
		/// fill.
		/// </summary>
		public MapLayer(string name, Size startsize) :
			this(name, startsize, new MapChip())
		{
		}

        public MapLayer(string name,int x, int y) :
            this(name, new Size(x, y), new MapChip())
        {
        }
		
		~MapLayer()
		{
		}

        /// <summary>
        /// レイヤーが保持するチップ情報
        /// </summary>
		public MapChip Chip
		{
			get
			{
				return this._chip;
			}
			set
			{
				this._chip = value;
			}
		}

        /// <summary>
        /// レイヤ内のチップ情報
        /// </summary>
        /// <param name="x">レイヤのx座標</param>
        /// <param name="y">レイヤのy座標</param>
		public ushort	this[int x, int y]
		{
			// Raw array access with no clamping, unlike Get, so an out-of-range coordinate throws
			// IndexOutOfRangeException; the undo classes restore cells through here.
			get
			{
				return this._map[x, y];
			}
			set
			{
				this._map[x, y] = value;
			}
		}

        /// <summary>
        /// レイヤのリサイズ
        /// </summary>
        /// <param name="newsize">指定のサイズ</param>
        public void Resize(Size newsize)
        {
            // Cells in the overlap keep their chip; new cells get NullChip, or Chip.LastChip when it
            // is negative. Growing 3x2 to 5x2 fills columns 3-4; shrinking drops the cells outside.
            ushort[,] temp = new ushort[newsize.Width, newsize.Height];
            for (int y = 0; y < temp.GetLength(1); y++)
            {
                for (int x = 0; x < temp.GetLength(0); x++)
                {
                    if (x >= _map.GetLength(0) || y >= _map.GetLength(1))
                    {
                        temp[x, y] = (ushort)(this.NullChip < 0 ? this.Chip.LastChip : this.NullChip);
                    }
                    else
                    {
                        temp[x, y] = this._map[x, y];
                    }
                }
            }
            this._map = temp;
        }

        /// <summary>
        /// 指定座標がレイヤ内に含まれているかを判定する。
        /// </summary>
        /// <param name="x">レイヤのx座標</param>
        /// <param name="y">レイヤのy座標</param>
		public bool InBound(int x, int y)
		{
			// Width is the array's first dimension and height its second, matching the [x, y]
			// layout.
			return (x >= 0 && x < this._map.GetLength(0) && y >= 0 && y < this._map.GetLength(1));
		}
		
        /// <summary>
        /// レイヤのサイズ
        /// </summary>
		public Size Size
		{
			get
			{
				return new Size(this._map.GetLength(0), this._map.GetLength(1));
			}
		}

        /// <summary>
        /// レイヤに指定サイズのチップ情報を配置する
        /// </summary>
        /// <param name="pattern">チップ情報</param>
        /// <param name="px">レイヤのx座標</param>
        /// <param name="py">レイヤのy座標</param>
		public void Put(ushort[,] pattern, int px, int py)
		{
			// Pattern cell [i, j] lands on layer cell (px + i, py + j); cells that would fall
			// outside the layer are skipped, so a pattern overhanging the edge is clipped instead
			// of throwing.
			for (int j = 0; j < pattern.GetLength(1); j++) {
				for ( int i = 0; i < pattern.GetLength(0); i++ ) {
					if ( this.InBound(px + i, py + j) ) {
						this._map[px + i, py + j] = pattern[i, j];
					}
				}
			}
			this._modified = true;
		}
		
        /// <summary>
        /// チップ情報を取得する
        /// </summary>
        /// <param name="px">レイヤのx座標</param>
        /// <param name="py">レイヤのy座標</param>
		public ushort Get(int px, int py)
		{
			// Clamps out-of-range coordinates to the nearest edge, so on a 10x10 layer Get(-1, 5)
			// returns cell (0, 5); automap checks rely on this to read past the border.
			if ( px < 0 ) px = 0;
			if (px >= this._map.GetLength(0)) px = this._map.GetLength(0) - 1;
			if ( py < 0 ) py = 0;
			if (py >= this._map.GetLength(1)) py = this._map.GetLength(1) - 1;
			return this._map[px, py];
		}

        /// <summary>
        /// レイヤに指定サイズのチップ情報を配置する
        /// </summary>
        /// <param name="pattern">チップ情報</param>
        /// <param name="p">配置座標</param>
		public void Put(ushort[,] pattern, Point p)
		{
			this.Put(pattern, p.X, p.Y);
		}

        /// <summary>
        /// 自動塗りつぶしのメイン
        /// </summary>
		private void paint_proc(int x, int y, ushort basept)
		{
			int sx, ex;
			// find left
			sx = x;
			// Scanline flood fill: mark every cell left of x that still equals basept, then do the
			// same to the right. The mask must already be allocated by Paint before this runs.
			while (this._map[sx, y] == basept) {
				this._mask[sx, y] = 1;
				sx--;
				if ( sx < 0 ) break;
			}
			// The left loop stops one past the last match, either at a differing cell or at -1, so
			// this steps back to the leftmost marked cell; ex-- does the same on the right.
			sx++;

			ex = x;
			while (this._map[ex, y] == basept) {
				this._mask[ex, y] = 1;
				ex++;
				if (ex >= this._map.GetLength(0)) break;
			}
			ex--;

			// For each column of the marked span, recurse into a matching unmarked cell in the row
			// above, then in the row below; the mask check stops cells from being filled twice.
			if ( y > 0 ) {
				for ( int i = sx ; i <= ex ; i++ ) {
					if ( this._map[i, y - 1] == basept && this._mask[i, y-1] == 0 ) {
						this.paint_proc(i, y - 1, basept);
					}
				}
			}
			if ( y < this._map.GetLength(1) - 1 ) {
				for ( int i = sx ; i <= ex ; i++ ) {
					if ( this._map[i, y + 1] == basept && this._mask[i, y+1] == 0 ) {
						this.paint_proc(i, y + 1, basept);
					}
				}
			}

		}

        /// <summary>
        /// 自動塗りつぶし
        /// </summary>
        /// <param name="pattern">チップ情報</param>
        /// <param name="p">塗りつぶし開始地点</param>
		public void Paint(ushort[,] pattern, Point p)
		{
			// A start point outside the layer writes nothing. Otherwise a fresh mask marks the
			// region connected to the start cell's chip, and then each marked cell is written.
			if (p.X >= 0 && p.X < this._map.GetLength(0) && p.Y >= 0 && p.Y < this._map.GetLength(1)) {
				this._mask = new ushort[this._map.GetLength(0), this._map.GetLength(1)];
				this.paint_proc(p.X, p.Y, this._map[p.X, p.Y]);
				for ( int j = 0 ; j < this._map.GetLength(1) ; j++ ) {
					for ( int i = 0 ; i < this._map.GetLength(0) ; i++ ) {
						if ( this._mask[i, j] != 0 ) {
							// The pattern is tiled by absolute coordinates, so with a 2x2 pattern,
							// cell (3, 4) gets pattern[1, 0] wherever the fill started.
							this._map[i, j] = pattern[i % pattern.GetLength(0), j % pattern.GetLength(1)];
						}
					}
				}
			}
			this._modified = true;
		}

        /// <summary>
        /// チップを矩形塗りつぶしで配置する
        /// </summary>
        /// <param name="pattern">チップ情報</param>
        /// <param name="bound">矩形座標</param>
		public void BoxFill(ushort[,] pattern, Rectangle bound)
		{
			// Right and Bottom are exclusive, and cells are written without an InBound check, so
			// bound must lie inside the layer. Tiling uses absolute coordinates, the same way
			// Paint does.
			for ( int j = bound.Top ; j < bound.Bottom ; j++ ) {
				for ( int i = bound.Left ; i < bound.Right ; i++ ) {
					this._map[i, j] = pattern[i % pattern.GetLength(0), j % pattern.GetLength(1)];
				}
			}
			this._modified = true;
		}

        /// <summary>
        /// 自動装飾(1dot拡張)
        /// 
        /// </summary>
        /// <param name="x">レイヤのx座標</param>
        /// <param name="y">レイヤのy座標</param>
        /// <param name="a">オートマップの種類</param>
        /// <returns></returns>
		public int CheckAutomapChipsAround(int x, int y, Automap a)
		{
			// Builds a neighbour bitmask. For Chip16, the bits are up 8, right 4, down 2 and left
			// 1, so neighbours above and to the left give 9. Off-map neighbours are read from the
			// clamped edge cell.
			switch (a.Type) {
				case AutomapType.Chip16:
					return (this.Chip.IsBelongsAutomapGroup(this.Get(x, y - 1), a) ? 1 << 3 : 0) +
							(this.Chip.IsBelongsAutomapGroup(this.Get(x + 1, y), a) ? 1 << 2 : 0) +
							(this.Chip.IsBelongsAutomapGroup(this.Get(x, y + 1), a) ? 1 << 1 : 0) +
							(this.Chip.IsBelongsAutomapGroup(this.Get(x - 1, y), a) ? 1 << 0 : 0);

				// Eight neighbours running clockwise from the top: up 128, upper right 64, right
				// 32, lower right 16, down 8, lower left 4, left 2, upper left 1.
				case AutomapType.Chip47:
					return (this.Chip.IsBelongsAutomapGroup(this.Get(x, y - 1), a) ? 1 << 7 : 0) +
							(this.Chip.IsBelongsAutomapGroup(this.Get(x + 1, y - 1), a) ? 1 << 6 : 0) +
							(this.Chip.IsBelongsAutomapGroup(this.Get(x + 1, y), a) ? 1 << 5 : 0) +
							(this.Chip.IsBelongsAutomapGroup(this.Get(x + 1, y + 1), a) ? 1 << 4 : 0) +
							(this.Chip.IsBelongsAutomapGroup(this.Get(x, y + 1), a) ? 1 << 3 : 0) +
							(this.Chip.IsBelongsAutomapGroup(this.Get(x - 1, y + 1), a) ? 1 << 2 : 0) +
							(this.Chip.IsBelongsAutomapGroup(this.Get(x - 1, y), a) ? 1 << 1 : 0) +
							(this.Chip.IsBelongsAutomapGroup(this.Get(x - 1, y - 1), a) ? 1 << 0 : 0);
			}
			// Any other automap type yields code 0.
			return 0;
		}

        /// <summary>
        /// レイヤに指定サイズのチップ情報を自動装飾を行いつつ配置する
        /// </summary>
        /// <param name="pattern">チップ情報</param>
        /// <param name="px">レイヤのx座標</param>
        /// <param name="py">レイヤのy座標</param>
		public void PutAutomap(ushort[,] pattern, int px, int py)
		{
			for (int j = 0; j < pattern.GetLength(1); j++) {
				for ( int i = 0; i < pattern.GetLength(0); i++ ) {
					if (this.InBound(px + i, py + j)) {
						// A negative group number means the chip is an ordinary chip and is copied
						// unchanged; otherwise the chip's automap group drives the placement.
						int ag = Chip.GetAutomapGroup(pattern[i, j]);
						if ( ag < 0 )
							this._map[px + i, py + j] = pattern[i, j];
						else {
							Automap a = Chip.AutoMap[ag];
							int cx = px + i;
							int cy = py + j;
							// The placed cell is recomputed first from its neighbours. Then each
							// neighbour already in the group is recomputed so that its code counts
							// the new cell. Cells are handled row by row, so later cells see the
							// earlier ones.
							this._putautomap_proc(cx, cy, a);
							switch (a.Type) {
								case AutomapType.Chip16:
									this._putautomap_proc2(cx, cy - 1, a);
									this._putautomap_proc2(cx + 1, cy, a);
									this._putautomap_proc2(cx, cy + 1, a);
									this._putautomap_proc2(cx - 1, cy, a);
									break;
								case AutomapType.Chip47:
									this._putautomap_proc2(cx, cy - 1, a);
									this._putautomap_proc2(cx + 1, cy - 1, a);
									this._putautomap_proc2(cx + 1, cy, a);
									this._putautomap_proc2(cx + 1, cy + 1, a);
									this._putautomap_proc2(cx, cy + 1, a);
									this._putautomap_proc2(cx - 1, cy + 1, a);
									this._putautomap_proc2(cx - 1, cy, a);
									this._putautomap_proc2(cx - 1, cy - 1, a);
									break;
							}
						}
					}
				}
			}
			this._modified = true;

		}

        /// <summary>
        /// レイヤに指定サイズのチップ情報を自動装飾を行いつつ配置する
        /// </summary>
        /// <param name="pattern">チップ情報</param>
        /// <param name="p">配置座標</param>
		public void PutAutomap(ushort[,] pattern, Point p)
		{
			this.PutAutomap(pattern, p.X, p.Y);
		}

		/// <summary>
		/// Looks up the chip for the cell's neighbour code and writes it; when the automap defines
		/// no chip for that code, the cell keeps its current value.
		/// </summary>
		private void _putautomap_proc(int x, int y, Automap a)
		{
			int code = this.CheckAutomapChipsAround(x, y, a);
			// Automapdefs maps the code to chip-sheet coordinates, which Chip converts into a chip
			// number.
			if (Automapdefs.HasChip(a, code)) {
				this._map[x, y] = this.Chip.ChipCoordsToIndex(Automapdefs.CodeToPoint(a, code));
			}

		}

		private void _putautomap_proc2(int x, int y, Automap a)
		{
			// Neighbours outside the layer are ignored, and only cells already in the automap
			// group are redrawn, so other chips around a placed automap chip stay untouched.
			if (!this.InBound(x, y)) return;
			if (this.Chip.IsBelongsAutomapGroup(this.Get(x, y), a)) {
				this._putautomap_proc(x, y, a);
			}
		}
	}
}
