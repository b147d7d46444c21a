// Stand-in for Managed DirectX 1.1 (Microsoft.DirectX, Microsoft.DirectX.Direct3D), a Windows-only
// renderer that is not rebuilt here. It draws with System.Drawing into a back-buffer bitmap and
// shows it in the device's window on Present. Only the members that src/ calls exist.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Microsoft.DirectX
{
    public struct Vector2
    {
        public float X;
        public float Y;

        public Vector2(float x, float y)
        {
            X = x;
            Y = y;
        }
    }

    public class DirectXException : Exception
    {
    }
}

namespace Microsoft.DirectX.Direct3D
{
    public enum DeviceType { Hardware, Reference }
    public enum SwapEffect { Copy }
    public enum Usage { None }
    public enum Pool { Managed }
    public enum TextureFilter { Point }
    public enum SpriteFlags { AlphaBlend }
    public enum ClearFlags { Target }

    [Flags]
    public enum CreateFlags { HardwareVertexProcessing = 1, SoftwareVertexProcessing = 2 }

    [Flags]
    public enum VertexFormats { Position = 1, Diffuse = 2, Texture1 = 4 }

    public class PresentParameters
    {
        public SwapEffect SwapEffect;
        public bool Windowed;
        public int BackBufferWidth;
        public int BackBufferHeight;
    }

    public class RenderStates
    {
        public bool Lighting;
    }

    public class SamplerStates
    {
        public TextureFilter MagFilter;
        public TextureFilter MinFilter;

        public SamplerStates this[int stage]
        {
            // Every stage index gives this same object, so filters set for one stage hold for all
            // stages, whereas Direct3D keeps sampler states per stage.
            get { return this; }
        }
    }

    public struct SurfaceDescription
    {
        public int Width;
        public int Height;
    }

    public abstract class Resource : IDisposable
    {
        bool _disposed;

        public bool Disposed
        {
            get { return _disposed; }
        }

        public virtual void Dispose()
        {
            _disposed = true;
        }
    }

    public class Device : Resource
    {
        IntPtr _window;
        Bitmap _backbuffer;
        Graphics _graphics;

        public RenderStates RenderState = new RenderStates();
        public SamplerStates SamplerState = new SamplerStates();
        public VertexFormats VertexFormat;

        public Device(int adapter, DeviceType deviceType, IntPtr renderWindowHandle, CreateFlags behaviorFlags, PresentParameters presentationParameters)
        {
            _window = renderWindowHandle;
            Reset(new PresentParameters[] { presentationParameters });
        }

        /// <summary>
        /// The bitmap that Sprite and Line draw into; Present shows it.
        /// </summary>
        public Graphics Graphics
        {
            get { return _graphics; }
        }

        public Bitmap BackBuffer
        {
            get { return _backbuffer; }
        }

        public void Reset(PresentParameters[] presentationParameters)
        {
            PresentParameters p = presentationParameters[0];
            Bitmap old = _backbuffer;
            _backbuffer = new Bitmap(Math.Max(1, p.BackBufferWidth), Math.Max(1, p.BackBufferHeight), PixelFormat.Format32bppArgb);
            if (_graphics != null)
                _graphics.Dispose();
            _graphics = Graphics.FromImage(_backbuffer);
            _graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
            _graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.Half;
            if (old != null)
                old.Dispose();
        }

        public void Clear(ClearFlags flags, Color color, float zdepth, int stencil)
        {
            // Flags, depth and stencil are ignored and only the colour is cleared, whereas
            // Direct3D clears just the buffers the flags name.
            _graphics.Clear(color);
        }

        public void BeginScene()
        {
        }

        public void EndScene()
        {
        }

        /// <summary>
        /// Binds nothing, unlike Direct3D; Sprite here draws straight from the texture's bitmap.
        /// </summary>
        public void SetTexture(int stage, Texture texture)
        {
        }

        /// <summary>
        /// Copies the back buffer and paints the copy on the window's own thread.
        /// </summary>
        public void Present()
        {
            Control target = Control.FromHandle(_window);
            if (target == null || target.IsDisposed || !target.IsHandleCreated)
                return;
            Bitmap frame = new Bitmap(_backbuffer);
            target.BeginInvoke((MethodInvoker)delegate
            {
                if (!target.IsDisposed)
                {
                    using (Graphics g = target.CreateGraphics())
                    {
                        g.DrawImageUnscaled(frame, 0, 0);
                    }
                }
                frame.Dispose();
            });
        }

        public override void Dispose()
        {
            base.Dispose();
            _graphics.Dispose();
            _backbuffer.Dispose();
        }
    }

    public class Texture : Resource
    {
        Bitmap _bitmap;

        public Texture(Device device, Bitmap image, Usage usage, Pool pool)
        {
            _bitmap = new Bitmap(image);
        }

        public static Texture FromBitmap(Device device, Bitmap image, Usage usage, Pool pool)
        {
            return new Texture(device, image, usage, pool);
        }

        public Bitmap Bitmap
        {
            get { return _bitmap; }
        }

        /// <summary>
        /// The level is ignored and the full bitmap size is returned, whereas Direct3D gives the
        /// size of that mipmap level.
        /// </summary>
        public SurfaceDescription GetLevelDescription(int level)
        {
            SurfaceDescription d = new SurfaceDescription();
            d.Width = _bitmap.Width;
            d.Height = _bitmap.Height;
            return d;
        }

        public override void Dispose()
        {
            base.Dispose();
            _bitmap.Dispose();
        }
    }

    public class Sprite : Resource
    {
        Device _device;

        public Sprite(Device device)
        {
            _device = device;
        }

        public void Begin(SpriteFlags flags)
        {
        }

        /// <summary>
        /// Draws the source rectangle of the texture at position, stretched to size; the colour's
        /// alpha is the opacity.
        /// </summary>
        public void Draw2D(Texture srcTexture, Rectangle srcRectangle, SizeF destinationSize, PointF position, Color color)
        {
            RectangleF dest = new RectangleF(position, destinationSize);
            Graphics g = _device.Graphics;
            if (color.A == 255)
            {
                g.DrawImage(srcTexture.Bitmap, dest, srcRectangle, GraphicsUnit.Pixel);
                return;
            }
            // Only the colour's alpha is applied and its red, green and blue are ignored, whereas
            // a Direct3D sprite multiplies the texture by the whole colour.
            ColorMatrix cm = new ColorMatrix();
            cm.Matrix33 = color.A / 255f;
            using (ImageAttributes ia = new ImageAttributes())
            {
                ia.SetColorMatrix(cm);
                g.DrawImage(srcTexture.Bitmap, Rectangle.Round(dest), srcRectangle.X, srcRectangle.Y, srcRectangle.Width, srcRectangle.Height, GraphicsUnit.Pixel, ia);
            }
        }

        public void Flush()
        {
        }

        public void End()
        {
        }
    }

    public class Line : Resource
    {
        Device _device;

        public Line(Device device)
        {
            _device = device;
        }

        public Device Device
        {
            get { return _device; }
        }

        public void Begin()
        {
        }

        public void End()
        {
        }

        public void Draw(Vector2[] vertexList, Color color)
        {
            PointF[] points = new PointF[vertexList.Length];
            for (int i = 0; i < vertexList.Length; i++)
                points[i] = new PointF(vertexList[i].X, vertexList[i].Y);
            using (Pen pen = new Pen(color))
            {
                _device.Graphics.DrawLines(pen, points);
            }
        }
    }
}
