/*
 * Describes one autotile group as an immutable value: a chip index, the block's top-left corner in
 * chip units and one of two layouts. ToRectangle turns the layout into a square block, 4 chips
 * wide for Chip16 and 7 for Chip47.
 */
using System;
using System.Drawing;

namespace MapEditor
{
    /// <summary>
    /// オートマップの種類
    /// </summary>
    [Serializable()]
    public enum AutomapType
    {
        /// <summary>
        /// 4×4(4方向、16チップ)
        /// </summary>
        Chip16,
        /// <summary>
        /// 7×7(8方向、47チップ)
        /// </summary>
        Chip47
    }

    /// <summary>
    /// オートマップのグループ定義
    /// </summary>
    [Serializable()]
    public class Automap
    {
        private int _chipindex;
        private Point _baseposition;
        private AutomapType _type;

        /// <summary>
        /// Stores the arguments as given, with no range checks.
        /// </summary>
        public Automap(int chipindex, Point baseposition, AutomapType type)
        {
            this._chipindex = chipindex;
            this._baseposition = baseposition;
            this._type = type;
        }

        public AutomapType Type
        {
            get { return _type; }
        }

        public Point BasePosition
        {
            get { return _baseposition; }
        }

        /// <summary>
        /// グループの範囲(チップ単位)
        /// </summary>
        public Rectangle ToRectangle()
        {
            // Every type other than Chip16 gets 7, so Chip47 at base (2,3) yields
            // Rectangle(2,3,7,7), covering columns 2 to 8 and rows 3 to 9.
            int n = (_type == AutomapType.Chip16) ? 4 : 7;
            return new Rectangle(_baseposition, new Size(n, n));
        }
    }
}
