/*
 * Saves a layer's name, visibility and blank chip when the entry is created, and Do writes those
 * three values back. The identifier and tag are neither saved nor restored.
 */
namespace MapEditor
{
	/// <summary>
	/// レイヤの変更の復元クラス
	/// </summary>
	public class UndoLayerModifying : UndoEntity
	{
        /// <summary>
        /// 編集以前のレイヤの表示状態
        /// </summary>
		private bool _visible;

        /// <summary>
        /// レイヤの表示状態を返す
        /// </summary>
		public bool Visible
		{
			get { return _visible; }
			set { _visible = value; }
		}

        /// <summary>
        /// 編集以前のレイヤ名
        /// </summary>
		private string _name;

        /// <summary>
        /// レイヤ名を返す
        /// </summary>
		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}

        /// <summary>
        /// 編集以前の消しゴム時に使用するチップ
        /// </summary>
		private int _nullchip;

        /// <summary>
        /// 消しゴム時に使用するチップを返す
        /// </summary>
		public int NullChip
		{
			get { return _nullchip; }
			set { _nullchip = value; }
		}

		/// <summary>
		/// Properties are restored directly on the layer, so Modified is not set by this undo.
		/// </summary>
		public override void Do()
		{
			this.Layer.Name = this.Name;
			this.Layer.Visible = this.Visible;
			this.Layer.NullChip = this.NullChip;
		}

		public override string ToString()
		{
			return "レイヤー属性の変更";
		}

		public UndoLayerModifying(Map map, MapLayer layer) :
			base(map,layer)
		{
			this._name = layer.Name;
			this._nullchip = layer.NullChip;
			this._visible = layer.Visible;
		}
	}
}
