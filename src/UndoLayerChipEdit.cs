/*
 * Keeps a snapshot of a layer's chip info, built with new MapChip(layer.Chip) when the entry is
 * created, and Do sets that snapshot back as the layer's chip info.
 */
namespace MapEditor
{
	/// <summary>
	/// レイヤのチップ変更の復元クラス
	/// </summary>
	public class UndoLayerChipEdit : UndoEntity
	{
		private MapChip _oldchip;

        /// <summary>
        /// 以前のチップ情報
        /// </summary>
		public MapChip Oldchip
		{
			get { return this._oldchip; }
			set { this._oldchip = value; }
		}

		public UndoLayerChipEdit(Map map, MapLayer layer) :
			base(map, layer)
		{
			this.Oldchip = new MapChip(layer.Chip);
		}

		public override void Do()
		{
			this.Layer.Chip = this.Oldchip;
		}

		public override string ToString()
		{
			return "レイヤーチップ情報の変更";
		}

	}
}
