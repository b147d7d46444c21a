/*
 * Undoes adding a layer: Do removes the stored layer from the map's item list.
 */
using System.Collections.Generic;

namespace MapEditor
{
	/// <summary>
	/// レイヤ追加の復元クラス
	/// </summary>
	public class UndoLayerAdding : UndoEntity
	{
		public UndoLayerAdding(Map map, MapLayer layer) :
			base(map, layer)
		{
		}

		public override void Do()
		{
			//remove layer
			this.Map.Items.Remove(this.Layer);
		}

		public override string ToString()
		{
			return "レイヤーの作成";
		}
	}
}
