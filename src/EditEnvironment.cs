/*
 * Keeps editor-wide state in static fields that any code can read and write: the loaded map, the
 * active layer and tool, the zoom, selection rectangles and chip patterns. Nothing here guards
 * access; Sync is only an object that callers can lock on.
 */
using System.Drawing;

namespace MapEditor
{
    /// <summary>
    /// ツールの種類(ツールボタンのTagの順)
    /// </summary>
    public enum ToolType
    {
        /// <summary>
        /// Underlying values run 0 to 5 in declaration order, so reordering or inserting a member
        /// changes which tool each value means.
        /// </summary>
        Select, ChipPick, Pen, Paint, PastePen, TreeMap
    }

    /// <summary>
    /// エディタ全体で共有する状態
    /// </summary>
    static class EditEnvironment
    {
        public static Options bootOptions = new Options();
        /// <summary>
        /// Starts null; GetCurrentLayer needs it assigned first.
        /// </summary>
        public static Map map;
        /// <summary>
        /// Index into map used by GetCurrentLayer; it starts at the first layer.
        /// </summary>
        public static int current_layer = 0;
        public static ToolType current_tool = ToolType.Pen;
        /// <summary>
        /// Zoom factor, starting at 1.
        /// </summary>
        public static float scale = 1;
        public static bool paletteVisible = false;

        /// <summary>
        /// マップ上の選択範囲(セル単位)
        /// </summary>
        public static Rectangle viewrect = new Rectangle();

        /// <summary>
        /// チップビュー上の選択範囲(チップ単位)
        /// </summary>
        public static Rectangle srcrect = new Rectangle(0, 0, 1, 1);

        /// <summary>
        /// ペンで置くチップのパターン
        /// </summary>
        public static ushort[,] copysrc = new ushort[1, 1];

        /// <summary>
        /// 切り取り・コピーしたチップ
        /// </summary>
        public static ushort[,] clipbuffer = null;

        /// <summary>
        /// No member of this class locks it itself.
        /// </summary>
        public static object Sync = new object();
        public static FormMain formMainInstance;

        public static MapLayer GetCurrentLayer()
        {
            // Throws NullReferenceException while map is still null.
            return map[current_layer];
        }
    }
}
