// Stand-in for the Unity engine (UnityEngine): value types, math and random numbers.
namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero = new Vector3(0, 0, 0);
        public static Vector3 one = new Vector3(1, 1, 1);
        public static Vector3 forward = new Vector3(0, 0, 1);

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public static float Distance(Vector3 a, Vector3 b)
        {
            Vector3 d = a - b;
            return (float)System.Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
        }

        public override string ToString()
        {
            return "(" + x + ", " + y + ")";
        }
    }

    public struct Quaternion
    {
        /// <summary>
        /// Unity's identity is the rotation (0, 0, 0, 1); this struct has no components, so its
        /// identity is just a default value.
        /// </summary>
        public static Quaternion identity = new Quaternion();
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static bool operator ==(Color x, Color y)
        {
            return x.r == y.r && x.g == y.g && x.b == y.b && x.a == y.a;
        }

        public static bool operator !=(Color x, Color y)
        {
            return !(x == y);
        }
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction;
        }
    }

    public static class Mathf
    {
        public const float Infinity = float.PositiveInfinity;

        public static float Abs(float f)
        {
            return System.Math.Abs(f);
        }
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        public static void InitState(int seed)
        {
            random = new System.Random(seed);
        }

        /// <summary>
        /// Minimum included, maximum excluded; the minimum when the range is empty.
        /// </summary>
        public static int Range(int min, int max)
        {
            return max <= min ? min : random.Next(min, max);
        }
    }

    public static class Time
    {
        /// <summary>
        /// Unity's deltaTime is read-only and set by the engine each frame; here it is a plain
        /// field that the host writes.
        /// </summary>
        public static float deltaTime;
    }
}
