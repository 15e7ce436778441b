// Stand-in for XNA 4.0 (Microsoft.Xna.Framework.Graphics): sprites and text are drawn with
// System.Drawing on the window's frame; models only hold their data, and no 3D is drawn.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Microsoft.Xna.Framework.Graphics
{
    public enum SpriteEffects { None }

    public struct Viewport
    {
        public int Width, Height;

        public float AspectRatio { get { return (float)Width / Height; } }
    }

    public class GraphicsDevice
    {
        internal readonly Bitmap Frame;

        internal GraphicsDevice(int width, int height) { Frame = new Bitmap(width, height); }

        public Viewport Viewport { get { return new Viewport { Width = Frame.Width, Height = Frame.Height }; } }

        public void Clear(Color color)
        {
            using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(Frame))
                g.Clear(color.ToDrawing());
        }
    }

    public class Texture2D
    {
        internal readonly Bitmap Bitmap;

        internal Texture2D(Bitmap bitmap) { Bitmap = bitmap; }

        public int Width { get { return Bitmap.Width; } }
        public int Height { get { return Bitmap.Height; } }

        /// <summary>Fills data with the pixels' colours, row by row.</summary>
        public void GetData<T>(T[] data) where T : struct
        {
            // Only a Color array works here, since any other T fails this cast; XNA fills any
            // struct type that fits the texture's format.
            Color[] colors = (Color[])(object)data;
            for (int y = 0; y < Height; y++)
                for (int x = 0; x < Width; x++)
                {
                    System.Drawing.Color c = Bitmap.GetPixel(x, y);
                    colors[y * Width + x] = new Color(c.R, c.G, c.B, c.A);
                }
        }
    }

    public class SpriteFont
    {
        internal readonly Font Font;

        internal SpriteFont(Font font) { Font = font; }
    }

    /// <summary>Each Draw is one DrawImage; there is no tint, sorting or effect.</summary>
    public class SpriteBatch
    {
        readonly GraphicsDevice device;
        System.Drawing.Graphics graphics;

        public SpriteBatch(GraphicsDevice device) { this.device = device; }

        /// <summary>
        /// Nothing checks for a Begin without End here, while XNA throws when Begin is called twice
        /// without End in between.
        /// </summary>
        public void Begin() { graphics = System.Drawing.Graphics.FromImage(device.Frame); }

        public void End() { graphics.Dispose(); }

        public void Draw(Texture2D texture, Rectangle destination, Color color)
        {
            Draw(texture, destination, null, color);
        }

        public void Draw(Texture2D texture, Rectangle destination, Rectangle? source, Color color)
        {
            DrawImage(texture, new RectangleF(destination.X, destination.Y, destination.Width, destination.Height), source);
        }

        public void Draw(Texture2D texture, Vector2 position, Color color)
        {
            Draw(texture, position, null, color);
        }

        public void Draw(Texture2D texture, Vector2 position, Rectangle? source, Color color)
        {
            Draw(texture, position, source, color, 0, Vector2.Zero, 1, SpriteEffects.None, 0);
        }

        /// <summary>Turns the sprite by rotation about origin, which lands on position.</summary>
        public void Draw(Texture2D texture, Vector2 position, Rectangle? source, Color color, float rotation,
            Vector2 origin, float scale, SpriteEffects effects, float layerDepth)
        {
            System.Drawing.Drawing2D.Matrix saved = graphics.Transform;
            graphics.TranslateTransform(position.X, position.Y);
            graphics.RotateTransform(rotation * 180 / MathHelper.Pi);
            Rectangle size = source ?? new Rectangle(0, 0, texture.Width, texture.Height);
            DrawImage(texture, new RectangleF(-origin.X * scale, -origin.Y * scale, size.Width * scale, size.Height * scale), source);
            graphics.Transform = saved;
        }

        public void DrawString(SpriteFont font, string text, Vector2 position, Color color)
        {
            using (Brush brush = new SolidBrush(color.ToDrawing()))
                graphics.DrawString(text, font.Font, brush, position.X, position.Y);
        }

        void DrawImage(Texture2D texture, RectangleF destination, Rectangle? source)
        {
            Rectangle s = source ?? new Rectangle(0, 0, texture.Width, texture.Height);
            graphics.DrawImage(texture.Bitmap, destination, new RectangleF(s.X, s.Y, s.Width, s.Height), GraphicsUnit.Pixel);
        }
    }

    public class Effect
    {
    }

    public class BasicEffect : Effect
    {
        public Matrix World, View, Projection;

        /// <summary>Nothing to switch on: no 3D is drawn.</summary>
        public void EnableDefaultLighting() { }
    }

    public class ModelBone
    {
        /// <summary>
        /// Index is never set here and stays 0; XNA gives each bone its position in Model.Bones.
        /// </summary>
        public int Index;
        public Matrix Transform = Matrix.Identity;
    }

    public class ModelMesh
    {
        public ModelBone ParentBone;
        public List<Effect> Effects = new List<Effect>();

        /// <summary>Draws nothing: no 3D renderer is rebuilt.</summary>
        public void Draw() { }
    }

    public class Model
    {
        public List<ModelBone> Bones = new List<ModelBone>();
        public List<ModelMesh> Meshes = new List<ModelMesh>();

        /// <summary>The placeholder's bones have no parents, so each absolute transform is its own.</summary>
        public void CopyAbsoluteBoneTransformsTo(Matrix[] destination)
        {
            for (int i = 0; i < Bones.Count; i++)
                destination[i] = Bones[i].Transform;
        }
    }
}
