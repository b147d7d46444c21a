/*
 * Holds a tile map as an ordered list of layers, plus a map-wide chip size, map size, export path,
 * comments, an undo stack and a modified flag. Add, RemoveAt, Remove, Resize, Comments and
 * Exportpath set the flag. Modified also reports any layer, or layer chip set, that marks itself
 * changed. The file name, undo stack and flag are NonSerialized, so a binary-deserialized Map
 * comes back with them at their defaults (null or false), because field initializers do not run
 * then.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using System.Drawing;
using System.Linq;
using Microsoft.DirectX.Direct3D;
using Microsoft.DirectX;
using MapEditor;
using MapEditor.Properties;

namespace MapEditor
{
    [Serializable()]
    public class Map
    {
        protected List<MapLayer> _layers = new List<MapLayer>();
        [NonSerialized()]
        protected string _filename = "";
        protected string _exportpath = "";
        protected string _comments = "";
        [NonSerialized()]
        protected Stack<UndoEntity> _undo = new Stack<UndoEntity>();
        protected Size _chipsize;
        Size _drawsize;
        [NonSerialized()]
        protected bool _modified;
        protected Size _mapsize;

        protected Size Drawsize
        {
            get { return this._drawsize; }
            set { this._drawsize = value; }
        }
        /// <summary>
        /// True when any layer or its chip set is marked modified, otherwise the map's own flag;
        /// ClearModifiedFlag resets all three levels.
        /// </summary>
        public bool Modified
        {
            get
            {
                foreach (MapLayer m in _layers)
                {
                    if (m.Modified || m.Chip.Modified == true)
                        return true;
                }
                return _modified;
            }
        }
        public void SetModifiedFlag()
        {
            this._modified = true;
        }
        public void ClearModifiedFlag()
        {
            foreach (MapLayer m in _layers)
            {
                m.Modified = false;
                m.Chip.Modified = false;
            }
            _modified = false;
        }
        public string Comments
        {
            get { return _comments; }
            set { _comments = value; _modified = true; }
        }
        public Size ChipSize
        {
            get { return _chipsize; }
            set { _chipsize = value; }
        }
        public string FileName
        {
            get { return _filename; }
            set { _filename = value; }
        }
        public string Exportpath
        {
            get { return _exportpath; }
            set { _exportpath = value; _modified = true; }
        }
        public Size MapSize
        {
            get { return _mapsize; }
            set { _mapsize = value; }
        }

        /// <summary>
        /// A new map always starts with one layer sized to the map and with an empty undo stack.
        /// </summary>
        public Map(Size mapsize, Size chipsize)
        {
            MapSize = mapsize;
            _layers = new List<MapLayer>();
            _layers.Add(new MapLayer("レイヤー 1", MapSize));
            _chipsize = chipsize;
            _undo = new Stack<UndoEntity>();
            _modified = false;
        }
        /// <summary>
        /// Defaults to a 50 by 50 cell map with 16 by 16 pixel chips.
        /// </summary>
        public Map()
            : this(new Size(50, 50), new Size(16, 16))
        {
        }
        ~Map()
        {
            // すべてのレイヤーを削除
            _layers.Clear();

        }

        public MapLayer this[int index]
        {
            get { return _layers[index]; }
            set { _layers[index] = value; }
        }
        public List<MapLayer> Items
        {
            get { return _layers; }
            private set { _layers = value; }
        }
        public int LayerCount
        {
            get { return _layers.Count(); }
        }
        /// <summary>
        /// Returns the new layer count, which is also the one-based position of the added layer;
        /// for example, adding to a two-layer map returns 3.
        /// </summary>
        public int Add(MapLayer m)
        {
            _layers.Add(m);
            _modified = true;
            return _layers.Count;
        }
        public MapLayer RemoveAt(int index)
        {
            MapLayer m = _layers[index];
            _layers.RemoveAt(index);
            _modified = true;
            return m;
        }
        public bool Remove(MapLayer m)
        {
            _modified = true;
            return _layers.Remove(m);
        }
        /// <summary>
        /// Every layer is resized before the map-wide size is updated, so the layers and MapSize
        /// agree after the call.
        /// </summary>
        public void Resize(Size newsize)
        {
            foreach (MapLayer m in _layers)
            {
                m.Resize(newsize);
            }
            _mapsize = newsize;
            _modified = true;
        }

        public void UndoPush(UndoEntity u)
        {
            _undo.Push(u);
        }
        /// <summary>
        /// Pops the latest UndoEntity and runs its Do; an empty stack leaves everything unchanged.
        /// </summary>
        public void UndoPop()
        {
            if (_undo.Count == 0)
                return;
            UndoEntity e = _undo.Pop();
            e.Do();
        }
        public void UndoClear()
        {
            _undo.Clear();
        }
        /// <summary>
        /// Recreates the stack when it is null, which happens after binary deserialization because
        /// _undo is NonSerialized.
        /// </summary>
        public bool UndoOK
        {
            get
            {
                if (_undo == null)
                    _undo = new Stack<UndoEntity>();
                return (_undo.Count > 0);
            }
        }
        public UndoEntity UndoNextItem
        {
            get { return _undo.Peek(); }
        }
        /// <summary>
        /// Takes the widest and tallest layer sizes independently; for example, layers of 50x30 and
        /// 20x40 give 50x40, and with no layers the result is 0x0.
        /// </summary>
        public Size MaxMapSize
        {
            get
            {
                Size ret = new Size(0, 0);
                foreach (MapLayer m in _layers)
                {
                    ret.Width = Math.Max(ret.Width, m.Size.Width);
                    ret.Height = Math.Max(ret.Height, m.Size.Height);
                }
                return ret;
            }
        }
    }
}
