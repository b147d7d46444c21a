/*
 * Undo step that puts a moved layer back at its earlier index in the map's layer list.
 */
namespace MapEditor
{
	/// <summary>
	/// レイヤー移動の復元クラス
	/// </summary>
	public class UndoLayerOrdering : UndoEntity
	{
        /// <summary>
        /// 移動する以前のレイヤーの位置
        /// </summary>
		private int _index;

		public UndoLayerOrdering(Map map, MapLayer layer, int index) :
			base(map, layer)
		{
			this._index = index;
		}

		public override void Do()
		{
			this.Map.Items.Remove(this.Layer);
			// The index counts positions in the list without the layer, since Remove has already
			// shifted the later items down.
			this.Map.Items.Insert(this._index, this.Layer);
		}

		public override string ToString()
		{
			return "レイヤーの移動";
		}
	}
}
