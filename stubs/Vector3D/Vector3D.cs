// Stand-in for WPF's System.Windows.Media.Media3D.Vector3D, which does not run on Linux: lets the
// statics code of src/ModeladorDeVigas compile and run in the Linux tests, with only the members
// that code uses.
namespace System.Windows.Media.Media3D
{
    public struct Vector3D
    {
        public Vector3D(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }

        public static Vector3D CrossProduct(Vector3D a, Vector3D b)
        {
            return new Vector3D(a.Y * b.Z - a.Z * b.Y, a.Z * b.X - a.X * b.Z, a.X * b.Y - a.Y * b.X);
        }

        public static Vector3D operator +(Vector3D a, Vector3D b)
        {
            return new Vector3D(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
        }

        public static Vector3D operator -(Vector3D a, Vector3D b)
        {
            return new Vector3D(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
        }
    }
}

// WPF namespaces that Metodos_Comuns.cs imports and that do not exist on Linux.
namespace System.Windows.Baml2006 { }
namespace System.Windows.Controls { }
