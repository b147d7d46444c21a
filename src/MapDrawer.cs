/*
 * Draws a Map through the shared Direct3D sprite, layer by layer, starting at a scroll offset
 * measured in cells. UpdateBuffer holds EditEnvironment.Sync, the lock MapChip takes while
 * rebuilding textures. It draws only the cells that fit on the primary surface at the given scale,
 * and the shorter overloads fill in defaults. The Map must be set before drawing, and SetOffset
 * moves the starting cell.
 */
using Microsoft.DirectX.Direct3D;
using System.Windows.Forms;
using System.Drawing;

namespace MapEditor
{
    public class MapDrawer
    {
        Map _map;
        Point _offs;
        public Map Map
        {
            get { return this._map; }
            set { this._map = value; }
        }

        public MapDrawer(Map m)
        {
            this._map = m;
        }

        public MapDrawer()
        {
        }

        ~MapDrawer()
        {
        }
        public Size BufferSize
        {
            get { return D3D.PrimarySurfaceSize; }
        }
        /// <summary>
        /// Counts whole cells, truncating the scaled chip size first; for example, a 640x480
        /// surface with 16-pixel chips at scale 2 gives 20x15 cells.
        /// </summary>
        public Size GetVisibleSize(float scale)
        {
            Size s = D3D.PrimarySurfaceSize;
            return new Size(s.Width / (int)(_map.ChipSize.Width * scale), D3D.PrimarySurfaceSize.Height / (int)(_map.ChipSize.Height * scale));
        }
        public Size GetVisibleSize(Control ctl, float scale)
        {
            Size s = ctl.Size;
            return new Size(s.Width / (int)(_map.ChipSize.Width * scale), ctl.Size.Height / (int)(_map.ChipSize.Height * scale));
        }
        public Size GetVisibleSize()
        {
            return GetVisibleSize(1.0f);
        }
        public Size GetVisibleSize(Control ctl)
        {
            return GetVisibleSize(ctl, 1.0f);
        }
        /// <summary>
        /// Returns false without drawing when the device or sprite is disposed. Layers are drawn
        /// from the last index down to 0, so layer 0 ends up on top. Hidden layers are skipped, and
        /// with darkening on, every layer but active_layer is tinted with alpha inactive_alpha.
        /// </summary>
        public bool UpdateBuffer(float scale, bool darken_inactive_layer, int inactive_alpha, int active_layer)
        {
            if (D3D.Device.Disposed)
                return false;

            if (D3D.Sprite.Disposed)
                return false;

            System.Threading.Monitor.Enter(EditEnvironment.Sync);
            try
            {
                Size size = GetVisibleSize(scale);
                PointF position = new PointF(0.0f, 0.0f);

                D3D.Device.RenderState.Lighting = false;
                D3D.Sprite.Begin(SpriteFlags.AlphaBlend);
                // Point filtering keeps chip pixels sharp instead of blurred when the scale is not
                // 1.
                D3D.Device.SamplerState[0].MagFilter = TextureFilter.Point;
                D3D.Device.SamplerState[0].MinFilter = TextureFilter.Point;

                for (int i = _map.LayerCount - 1; i >= 0; i--)
                {
                    if (!_map[i].Visible)
                        continue;

                    SizeF psz = new SizeF(_map[i].Chip.ChipSize.Width * scale, this._map[i].Chip.ChipSize.Height * scale);
                    Color c = Color.White;
                    if (darken_inactive_layer && i != active_layer)
                        c = Color.FromArgb(inactive_alpha, 255, 255, 255);
                    // Each layer starts at the surface origin, so the cell at the offset is drawn
                    // at the top-left.
                    position.X = position.Y = 0.0f;

                    MapChip mc = _map[i].Chip;

                    // One extra row and column covers the partly visible cell at the edge, clamped
                    // to the layer size.
                    int ey = _offs.Y + size.Height + 1;
                    int ex = _offs.X + size.Width + 1;

                    // For example, offset (10, 5) with 20x15 visible cells gives ex = 31 and ey =
                    // 21, cut down to the layer's width and height when those are smaller.
                    if (ey >= this._map[i].Size.Height)
                        ey = this._map[i].Size.Height;
                    if (ex >= this._map[i].Size.Width)
                        ex = this._map[i].Size.Width;

                    for (int y = _offs.Y; y < ey; y++)
                    {
                        for (int x = _offs.X; x < ex; x++)
                        {
                            // Cells holding the layer's NullChip value draw nothing, but the
                            // position still advances past them.
                            if (_map[i][x, y] != _map[i].NullChip)
                            {
                                D3D.Sprite.Draw2D(mc.Texture, mc.GetChipClipT(_map[i][x, y]), psz, position, c);
                            }
                            // The step uses the map-wide chip size, while the drawn size psz uses
                            // the layer's own chip size.
                            position.X += _map.ChipSize.Width * scale;
                        }
                        position.X = 0.0f;
                        position.Y += _map.ChipSize.Height * scale;
                    }
                    D3D.Sprite.Flush();
                }

                D3D.Sprite.End();
            }
            finally
            {
                System.Threading.Monitor.Exit(EditEnvironment.Sync);
            }
            return true;
        }
        public bool UpdateBuffer(float scale)
        {
            return UpdateBuffer(scale, false, 255, 0);
        }
        public bool UpdateBuffer()
        {
            return UpdateBuffer(1.0f, false, 255, 0);
        }

        public Point Offset
        {
            get { return _offs; }
        }
        public void SetOffset(int x, int y)
        {
            _offs.X = x;
            _offs.Y = y;
        }

    }
}
