using System;
using Microsoft.Xna.Framework;

namespace Cosa
{
    /// <summary>
    /// Collision of two transformed sprites: a cheap bounding box, then pixel by pixel.
    /// </summary>
    static class CollisionPerPixel
    {
        /// <summary>
        /// The axis-aligned rectangle that holds the rectangle's four corners after the transform.
        /// </summary>
        public static Rectangle CalculateBoundingRectangle(Rectangle rectangle, Matrix transform)
        {
            Vector2[] corners =
            {
                Vector2.Transform(new Vector2(rectangle.Left, rectangle.Top), transform),
                Vector2.Transform(new Vector2(rectangle.Right, rectangle.Top), transform),
                Vector2.Transform(new Vector2(rectangle.Left, rectangle.Bottom), transform),
                Vector2.Transform(new Vector2(rectangle.Right, rectangle.Bottom), transform)
            };
            float left = float.MaxValue, top = float.MaxValue, right = float.MinValue, bottom = float.MinValue;
            foreach (Vector2 corner in corners)
            {
                left = Math.Min(left, corner.X);
                top = Math.Min(top, corner.Y);
                right = Math.Max(right, corner.X);
                bottom = Math.Max(bottom, corner.Y);
            }
            return new Rectangle((int)left, (int)top, (int)(right - left), (int)(bottom - top));
        }

        /// <summary>
        /// True when some pixel of A and the pixel of B that it lands on both have an alpha other
        /// than 0. Each data array holds width x height colours in row order.
        /// </summary>
        public static bool IntersectPixels(Matrix transformA, int widthA, int heightA, Color[] dataA,
                                           Matrix transformB, int widthB, int heightB, Color[] dataB)
        {
            // Takes a pixel of A into B's own texture coordinates.
            Matrix transformAToB = transformA * Matrix.Invert(transformB);
            for (int yA = 0; yA < heightA; yA++)
            {
                for (int xA = 0; xA < widthA; xA++)
                {
                    Vector2 positionInB = Vector2.Transform(new Vector2(xA, yA), transformAToB);
                    int xB = (int)Math.Round(positionInB.X);
                    int yB = (int)Math.Round(positionInB.Y);
                    if (0 <= xB && xB < widthB && 0 <= yB && yB < heightB
                        && dataA[xA + yA * widthA].A != 0 && dataB[xB + yB * widthB].A != 0)
                        return true;
                }
            }
            return false;
        }
    }
}
