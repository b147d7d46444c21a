/*
 * Base for undo steps that keep the map and layer given at construction, read-only afterwards, and
 * put their restore action in Do.
 */
namespace MapEditor
{
	/// <summary>
	/// 復元クラスの基底
	/// </summary>
	public abstract class UndoEntity
	{
		private Map _map;
		private MapLayer _layer;

		public Map Map
		{
			get { return this._map; }
		}

		public MapLayer Layer
		{
			get { return this._layer; }
		}

		public UndoEntity(Map map, MapLayer layer)
		{
			this._map = map;
			this._layer = layer;
		}

		public abstract void Do();
	}
}
