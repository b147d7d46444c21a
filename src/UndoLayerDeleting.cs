/*
 * Undoes deleting a layer by putting it back at the list position it had.
 */
using System;

namespace MapEditor
{
	/// <summary>
	/// レイヤー削除の復元クラス
	/// </summary>
	public class UndoLayerDeleting : UndoEntity
	{
        /// <summary>
        /// レイヤーの位置
        /// </summary>
		private int _index;

        public int Index
        {
            set { this._index = value; }
            get { return this._index; }
        }

		public UndoLayerDeleting(Map map, MapLayer layer) :
			base(map, layer)
		{
			// The position is read when the entry is created, so the entry must be built while the
			// layer is still in the map's item list.
			this._index = map.Items.IndexOf(layer);
		}

		public override void Do()
		{
			this.Map.Items.Insert(this.Index, this.Layer);
		}

		public override string ToString()
		{
			return "レイヤーの削除";
		}
	}
}
