// Stand-in for XNA 4.0 (Microsoft.Xna.Framework): no XNA loads on this machine, so this library
// holds only the types and members that the game in src/ calls. Its math is real: collision and
// the 3D view rest on it.
using System;

namespace Microsoft.Xna.Framework
{
    public struct Vector2
    {
        public float X, Y;
        public static readonly Vector2 Zero = new Vector2(0, 0);

        public Vector2(float x, float y) { X = x; Y = y; }

        public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.X + b.X, a.Y + b.Y); }
        public static Vector2 operator -(Vector2 a) { return new Vector2(-a.X, -a.Y); }

        /// <summary>The point times the matrix, as a row vector (x, y, 0, 1).</summary>
        public static Vector2 Transform(Vector2 p, Matrix m)
        {
            return new Vector2(p.X * m.M11 + p.Y * m.M21 + m.M41, p.X * m.M12 + p.Y * m.M22 + m.M42);
        }
    }

    public struct Vector3
    {
        public float X, Y, Z;
        public static readonly Vector3 Zero = new Vector3(0, 0, 0);
        public static readonly Vector3 Up = new Vector3(0, 1, 0);

        public Vector3(float x, float y, float z) { X = x; Y = y; Z = z; }
        public Vector3(Vector2 xy, float z) : this(xy.X, xy.Y, z) { }
    }

    /// <summary>Row-vector convention, as XNA: a * b applies a first, then b.</summary>
    public struct Matrix
    {
        public float M11, M12, M13, M14, M21, M22, M23, M24, M31, M32, M33, M34, M41, M42, M43, M44;
        public static readonly Matrix Identity = FromArray(new float[] { 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1 });

        public static Matrix operator *(Matrix a, Matrix b)
        {
            float[] x = a.ToArray(), y = b.ToArray(), r = new float[16];
            for (int i = 0; i < 4; i++)
                for (int j = 0; j < 4; j++)
                    for (int k = 0; k < 4; k++)
                        r[i * 4 + j] += x[i * 4 + k] * y[k * 4 + j];
            return FromArray(r);
        }

        public static Matrix CreateTranslation(Vector3 p)
        {
            Matrix m = Identity;
            m.M41 = p.X; m.M42 = p.Y; m.M43 = p.Z;
            return m;
        }

        public static Matrix CreateRotationX(float a) { return Rotation(a, 1, 2); }
        public static Matrix CreateRotationY(float a) { return Rotation(a, 2, 0); }
        public static Matrix CreateRotationZ(float a) { return Rotation(a, 0, 1); }

        /// <summary>Gauss-Jordan elimination with partial pivoting.</summary>
        public static Matrix Invert(Matrix m)
        {
            float[] a = m.ToArray(), r = Identity.ToArray();
            for (int c = 0; c < 4; c++)
            {
                int p = c;
                for (int i = c + 1; i < 4; i++)
                    if (Math.Abs(a[i * 4 + c]) > Math.Abs(a[p * 4 + c])) p = i;
                for (int j = 0; j < 4; j++)
                {
                    float t = a[c * 4 + j]; a[c * 4 + j] = a[p * 4 + j]; a[p * 4 + j] = t;
                    t = r[c * 4 + j]; r[c * 4 + j] = r[p * 4 + j]; r[p * 4 + j] = t;
                }
                float d = a[c * 4 + c];
                for (int j = 0; j < 4; j++) { a[c * 4 + j] /= d; r[c * 4 + j] /= d; }
                for (int i = 0; i < 4; i++)
                {
                    float f = a[i * 4 + c];
                    if (i == c || f == 0) continue;
                    for (int j = 0; j < 4; j++) { a[i * 4 + j] -= f * a[c * 4 + j]; r[i * 4 + j] -= f * r[c * 4 + j]; }
                }
            }
            return FromArray(r);
        }

        public static Matrix CreateLookAt(Vector3 camera, Vector3 target, Vector3 up)
        {
            Vector3 z = Normalize(new Vector3(camera.X - target.X, camera.Y - target.Y, camera.Z - target.Z));
            Vector3 x = Normalize(Cross(up, z));
            Vector3 y = Cross(z, x);
            return FromArray(new float[] { x.X, y.X, z.X, 0, x.Y, y.Y, z.Y, 0, x.Z, y.Z, z.Z, 0,
                -Dot(x, camera), -Dot(y, camera), -Dot(z, camera), 1 });
        }

        /// <summary>
        /// No argument is checked here, whereas XNA throws when the field of view is not between 0
        /// and π, a distance is not positive, or near is not less than far.
        /// </summary>
        public static Matrix CreatePerspectiveFieldOfView(float fieldOfView, float aspectRatio, float near, float far)
        {
            float h = 1 / (float)Math.Tan(fieldOfView / 2);
            return FromArray(new float[] { h / aspectRatio, 0, 0, 0, 0, h, 0, 0, 0, 0, far / (near - far), -1,
                0, 0, near * far / (near - far), 0 });
        }

        /// <summary>A rotation that turns axis i towards axis j.</summary>
        static Matrix Rotation(float a, int i, int j)
        {
            float[] r = Identity.ToArray();
            float c = (float)Math.Cos(a), s = (float)Math.Sin(a);
            r[i * 5] = c; r[i * 4 + j] = s; r[j * 4 + i] = -s; r[j * 5] = c;
            return FromArray(r);
        }

        static Vector3 Cross(Vector3 a, Vector3 b) { return new Vector3(a.Y * b.Z - a.Z * b.Y, a.Z * b.X - a.X * b.Z, a.X * b.Y - a.Y * b.X); }
        static float Dot(Vector3 a, Vector3 b) { return a.X * b.X + a.Y * b.Y + a.Z * b.Z; }
        static Vector3 Normalize(Vector3 v)
        {
            float l = (float)Math.Sqrt(Dot(v, v));
            return new Vector3(v.X / l, v.Y / l, v.Z / l);
        }

        float[] ToArray()
        {
            return new float[] { M11, M12, M13, M14, M21, M22, M23, M24, M31, M32, M33, M34, M41, M42, M43, M44 };
        }

        static Matrix FromArray(float[] a)
        {
            return new Matrix
            {
                M11 = a[0], M12 = a[1], M13 = a[2], M14 = a[3], M21 = a[4], M22 = a[5], M23 = a[6], M24 = a[7],
                M31 = a[8], M32 = a[9], M33 = a[10], M34 = a[11], M41 = a[12], M42 = a[13], M43 = a[14], M44 = a[15]
            };
        }
    }

    public struct Rectangle
    {
        public int X, Y, Width, Height;

        public Rectangle(int x, int y, int width, int height) { X = x; Y = y; Width = width; Height = height; }

        public int Left { get { return X; } }
        public int Right { get { return X + Width; } }
        public int Top { get { return Y; } }
        public int Bottom { get { return Y + Height; } }

        public bool Intersects(Rectangle r)
        {
            return r.Left < Right && Left < r.Right && r.Top < Bottom && Top < r.Bottom;
        }
    }

    public static class MathHelper
    {
        public const float Pi = (float)Math.PI;

        public static float ToRadians(float degrees) { return degrees * Pi / 180f; }
    }

    public struct Color
    {
        public byte R, G, B, A;
        public static readonly Color White = new Color(255, 255, 255, 255);
        public static readonly Color CornflowerBlue = new Color(100, 149, 237, 255);

        /// <summary>
        /// Out-of-range values wrap here, as 300 becomes 44 and -1 becomes 255, whereas XNA clamps
        /// them to 0..255.
        /// </summary>
        public Color(int r, int g, int b, int a) { R = (byte)r; G = (byte)g; B = (byte)b; A = (byte)a; }

        internal System.Drawing.Color ToDrawing() { return System.Drawing.Color.FromArgb(A, R, G, B); }
    }
}
