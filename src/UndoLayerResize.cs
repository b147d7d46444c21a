/*
 * Undoes a resize by saving the layer's size and every cell before the change.
 */
using System.Drawing;

namespace MapEditor
{
	class UndoLayerResize : UndoEntity
	{
        /// <summary>
        /// リサイズする以前のレイヤサイズ
        /// </summary>
		private Size _oldsize;

        /// <summary>
        /// 編集前のレイヤ情報
        /// </summary>
		private ushort[,] buf;

        /// <summary>
        /// リサイズする以前のレイヤサイズ
        /// </summary>
		public Size OldSize
		{
			get { return this._oldsize; }
			set { this._oldsize = value; }
		}

		public UndoLayerResize(Map map, MapLayer layer) :
			base(map, layer)
		{
			this._oldsize = layer.Size;
			this.buf = new ushort[layer.Size.Width, layer.Size.Height];
			for ( int j = 0 ; j < layer.Size.Height ; j++ ) {
				for ( int i = 0 ; i < layer.Size.Width ; i++ ) {
					this.buf[i, j] = layer[i,j];
				}
			}
		}

		/// <summary>
		/// Resizing back first restores the old dimensions, dropping cells that growth added and
		/// refilling any cut off with the blank chip; the copy loop then overwrites every cell with
		/// the saved values, so cells lost by shrinking come back.
		/// </summary>
		public override void Do()
		{
			this.Layer.Resize(this._oldsize);
			for ( int j = 0 ; j < this.buf.GetLength(1) ; j++ ) {
				for ( int i = 0 ; i < this.buf.GetLength(0) ; i++ ) {
					this.Layer[i, j] = this.buf[i, j];
				}
			}
		}

		public override string ToString()
		{
			return "レイヤーのリサイズ";
		}
		
	}
}
