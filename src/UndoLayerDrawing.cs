/*
 * Copies every cell of a layer when the entry is created, and Do writes those cells back through
 * the layer's indexer.
 */
namespace MapEditor
{
	/// <summary>
	/// レイヤWORLDに描画の際に使用
	/// </summary>
	public class UndoLayerDrawing : UndoEntity
	{
        /// <summary>
        /// レイヤ情報のチップ情報
        /// </summary>
		private ushort[,] buf;

		public UndoLayerDrawing(Map map, MapLayer layer) :
			base(map, layer)
		{
			this.buf = new ushort[layer.Size.Width, layer.Size.Height];
			for ( int j = 0 ; j < layer.Size.Height ; j++ ) {
				for ( int i = 0 ; i < layer.Size.Width ; i++ ) {
					this.buf[i, j] = layer[i,j];
				}
			}
		}

		/// <summary>
		/// The loops follow the saved buffer's size, so the layer must be at least that size when
		/// Do runs; Modified is left unchanged.
		/// </summary>
		public override void Do()
		{
			for ( int j = 0 ; j < this.buf.GetLength(1) ; j++ ) {
				for ( int i = 0 ; i < this.buf.GetLength(0) ; i++ ) {
					this.Layer[i, j] = this.buf[i, j];
				}
			}
		}

		public override string ToString()
		{
			return "レイヤーの編集";
		}

	}
}
