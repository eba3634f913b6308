/*
 * Holds a 3D stress state. Normal stores three normal components and Cisalhante three shear
 * components, each with a unit string and a multiplier to pascals. Tensão3D pairs one of each,
 * tags both with its unit, keeps scaled copies in pascals and derives in-plane Mohr-circle radii.
 * T1, T2 and T3 pick a plane through OrdenaTensões and return that circle's center plus or minus
 * its radius in pascals. The + operators convert both operands to pascals before summing, so
 * stresses given in different units can be added.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media.Media3D;
namespace TiposDeDados
{
    public class Tensão3D
    {
        public Normal TNormal { get; set; }
        /// <summary>
        /// Set only in the constructor, as TNormal scaled into pascals; assigning a new TNormal
        /// later does not update it.
        /// </summary>
        public Normal TNormalPa { get; }
        public Cisalhante TCisalhante { get; set; }
        public Cisalhante TCisalhantePa { get; }
        public Vector3D PontoDeAplicação { get; set; }
        public string UnidadeTensão { get; set; }
        public double Multiplicador { get; set; }
        /// <summary>
        /// Radius in the input unit: sqrt(((σx − σy)/2)² + τxy²). Example: σx = 10, σy = 4, τxy = 4
        /// kPa gives sqrt(9 + 16) = 5, which callers multiply by Multiplicador (1000) to get 5000
        /// Pa.
        /// </summary>
        public double raio_xy()
        {
            return Math.Sqrt(Math.Pow(0.5 * (TNormal.X - TNormal.Y), 2) + Math.Pow(TCisalhante.XY, 2));
        }
        public double raio_xz()
        {
            return Math.Sqrt(Math.Pow(0.5 * (TNormal.X - TNormal.Z), 2) + Math.Pow(TCisalhante.XZ, 2));
        }
        public double raio_yz()
        {
            return Math.Sqrt(Math.Pow(0.5 * (TNormal.Y - TNormal.Z), 2) + Math.Pow(TCisalhante.YZ, 2));
        }
        /// <summary>
        /// Returns "x", "y" and "z" sorted by pascal normal stress, smallest first; σx = 1, σy =
        /// 10, σz = 4 Pa gives [x, z, y].
        /// </summary>
        public List<string> OrdenaTensões()
        {
            double tx = TNormalPa.X;
            double ty = TNormalPa.Y;
            double tz = TNormalPa.Z;

            Dictionary<string, double> tensoes = new Dictionary<string, double>();
            tensoes.Add("x", tx);
            tensoes.Add("y", ty);
            tensoes.Add("z", tz);

            List<string> ordem = new List<string>();

            var myList = from entry in tensoes orderby entry.Value ascending select entry;
            foreach (var entry in myList)
            {
                ordem.Add(entry.Key);
            }

            return ordem;
        }
        /// <summary>
        /// Takes the axis with the smallest normal stress (ordem[0]) and returns the center plus
        /// the radius of the circle formed by the other two axes. Example: σx = 1, σy = 10, σz = 4,
        /// τyz = 4 Pa; x is smallest, so a = 10, b = 4, c = 5 and T1 = 7 + 5 = 12.
        /// </summary>
        public double T1()
        {
            List<string> ordem = OrdenaTensões();

            // Exactly one branch below matches, because ordem always contains x, y and z.
            double a = 0;
            double b = 0;
            double c = 0;
            double d = 0;
            if (ordem[0] == "x")
            {
                a = TNormalPa.Y;
                b = TNormalPa.Z;
                c = raio_yz() * Multiplicador;
            }

            if (ordem[0] == "y")
            {
                a = TNormalPa.X;
                b = TNormalPa.Z;
                c = raio_xz() * Multiplicador;
            }

            if (ordem[0] == "z")
            {
                a = TNormalPa.X;
                b = TNormalPa.Y;
                c = raio_xy() * Multiplicador;
            }
            d = 0.5 * (a + b) + c;
            return d;
        }
        /// <summary>
        /// Same plane choice as T1 but returns center minus radius; the T1 example gives 7 − 5 = 2.
        /// </summary>
        public double T2()
        {
            List<string> ordem = OrdenaTensões();

            double a = 0;
            double b = 0;
            double c = 0;
            double d = 0;
            if (ordem[0] == "x")
            {
                a = TNormalPa.Y;
                b = TNormalPa.Z;
                c = raio_yz() * Multiplicador;
            }

            if (ordem[0] == "y")
            {
                a = TNormalPa.X;
                b = TNormalPa.Z;
                c = raio_xz() * Multiplicador;
            }

            if (ordem[0] == "z")
            {
                a = TNormalPa.X;
                b = TNormalPa.Y;
                c = raio_xy() * Multiplicador;
            }
            d = 0.5 * (a + b) - c;
            return d;
        }
        /// <summary>
        /// Takes the axis with the largest normal stress (ordem[2]). With σx = 1, σy = 10, σz = 4
        /// and τxz = 0, y is largest, so a = 1, b = 4, c = 1.5 and T3 = 2.5 − 1.5 = 1.
        /// </summary>
        public double T3()
        {
            List<string> ordem = OrdenaTensões();

            double a = 0;
            double b = 0;
            double c = 0;
            double d = 0;
            if (ordem[2] == "x")
            {
                a = TNormalPa.Y;
                b = TNormalPa.Z;
                c = raio_yz() * Multiplicador;
            }

            if (ordem[2] == "y")
            {
                a = TNormalPa.X;
                b = TNormalPa.Z;
                c = raio_xz() * Multiplicador;
            }

            if (ordem[2] == "z")
            {
                a = TNormalPa.X;
                b = TNormalPa.Y;
                c = raio_xy() * Multiplicador;
            }
            d = 0.5 * (a + b) - c;
            return d;
        }
        /// <summary>
        /// The unit and its multiplier are also written into the passed Normal and Cisalhante
        /// objects, so they are changed in place. An unrecognised unit leaves the multiplier at 0,
        /// and then all the pascal values become 0.
        /// </summary>
        public Tensão3D(Vector3D ponto, Normal normal, Cisalhante cisalhante, string unidade)
        {
            PontoDeAplicação = ponto;
            TNormal = normal;
            TNormal.Unidade = unidade;
            TCisalhante = cisalhante;
            TCisalhante.Unidade = unidade;
            UnidadeTensão = unidade;
            // Only these exact spellings are recognised here, while Normal and Cisalhante compare
            // case-insensitively.
            double multiplicador = 0;
            if (unidade == "Pa" || unidade == "pa") { multiplicador = 1; }
            if (unidade == "kPa" || unidade == "KPa") { multiplicador = 1000; }
            if (unidade == "mPa" || unidade == "MPa") { multiplicador = 1000000; }
            // The scaled copies hold pascals, so they are labelled "Pa" with a multiplier of 1.
            this.TNormalPa = TNormal * multiplicador;
            this.TCisalhantePa = TCisalhante * multiplicador;
            // Must follow the scaling: the * operator keeps the input unit, so each copy's
            // constructor sets the input multiplier, and without this reset X_Pa() on a copy would
            // scale a second time.
            TNormalPa.Unidade = TCisalhantePa.Unidade = "Pa";
            TNormalPa.Multiplicador = TCisalhantePa.Multiplicador = 1;
            this.Multiplicador = multiplicador;
            // Overwrites the multiplier the objects took from their own unit strings, so
            // TNormal.X_Pa() now uses this stress's unit.
            TNormal.Multiplicador = TCisalhante.Multiplicador = multiplicador;

        }
        /// <summary>
        /// The component sums come back in pascals, so the new stress is in "Pa".
        /// </summary>
        public static Tensão3D operator +(Tensão3D left, Tensão3D right)
        {
            // The point of application comes from the first operand only.
            return new Tensão3D(left.PontoDeAplicação, left.TNormal + right.TNormal, left.TCisalhante + right.TCisalhante, "Pa");
        }
    }

    /// <summary>
    /// Raw components are in Unidade; the _Pa methods multiply by Multiplicador, which is 0 for an
    /// unrecognised unit.
    /// </summary>
    public class Normal
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }
        public double X_Pa() { return X * Multiplicador; }
        public double Y_Pa() { return Y * Multiplicador; }
        public double Z_Pa() { return Z * Multiplicador; }
        public double Multiplicador { get; set; }
        public string Unidade { get; set; }
        public Vector3D PontoDeAplicação { get; set; }
        public double Modulo()
        {
            return Math.Sqrt(X * X + Y * Y + Z * Z);
        }
        public double Modulo_Pa()
        {
            return Math.Sqrt(X * X + Y * Y + Z * Z) * Multiplicador;
        }
        /// <summary>
        /// Z defaults to 0. The unit comparison ignores case, so "KPA" and "kpa" both give 1000.
        /// </summary>
        public Normal(Vector3D ponto, double x, double y, double z = 0, string unidade = "Pa")
        {
            X = x;
            Y = y;
            Z = z;
            PontoDeAplicação = ponto;
            Unidade = unidade;
            double multiplicador = 0;
            if (unidade.ToLower() == "pa") { multiplicador = 1; }
            if (unidade.ToLower() == "kpa") { multiplicador = 1000; }
            if (unidade.ToLower() == "mpa") { multiplicador = 1000000; }
            this.Multiplicador = multiplicador;
        }
        /// <summary>
        /// Scales the components but keeps Unidade, so the result's Multiplicador comes from that
        /// unit again; a caller holding pascal values must relabel it, as the Tensão3D constructor
        /// does.
        /// </summary>
        public static Normal operator *(Normal left, double right)
        {
            return new Normal(left.PontoDeAplicação, left.X * right, left.Y * right, left.Z * right, left.Unidade);
        }
        public static Normal operator *(double right, Normal left)
        {
            return new Normal(left.PontoDeAplicação, left.X * right, left.Y * right, left.Z * right, left.Unidade);
        }
        /// <summary>
        /// Converts each operand to pascals before adding, so 1 kPa + 500 Pa on X gives 1500 with
        /// unit "Pa"; the point comes from the second operand.
        /// </summary>
        public static Normal operator +(Normal right, Normal left)
        {
            return new Normal(left.PontoDeAplicação, left.X * left.Multiplicador + right.X * right.Multiplicador, left.Y * left.Multiplicador + right.Y * right.Multiplicador, left.Z * left.Multiplicador + right.Z * right.Multiplicador, "Pa");
        }
    }

    /// <summary>
    /// Shear counterpart of Normal, with the same unit parsing and scaling.
    /// </summary>
    public class Cisalhante
    {
        public double XY { get; set; }
        public double XZ { get; set; }
        public double YZ { get; set; }
        public double Multiplicador { get; set; }
        public string Unidade { get; set; }
        public Vector3D PontoDeAplicação { get; set; }
        public Cisalhante(Vector3D ponto, double xy, double xz, double yz, string unidade = "Pa")
        {
            XY = xy;
            XZ = xz;
            YZ = yz;
            PontoDeAplicação = ponto;
            Unidade = unidade;
            double multiplicador = 0;
            if (unidade.ToLower() == "pa") { multiplicador = 1; }
            if (unidade.ToLower() == "kpa") { multiplicador = 1000; }
            if (unidade.ToLower() == "mpa") { multiplicador = 1000000; }
            this.Multiplicador = multiplicador;
        }
        public static Cisalhante operator *(Cisalhante left, double right)
        {
            return new Cisalhante(left.PontoDeAplicação, left.XY * right, left.XZ * right, left.YZ * right, left.Unidade);
        }
        public static Cisalhante operator *(double right, Cisalhante left)
        {
            return new Cisalhante(left.PontoDeAplicação, left.XY * right, left.XZ * right, left.YZ * right, left.Unidade);
        }
        /// <summary>
        /// As in Normal, the operands are summed in pascals and the point comes from the second
        /// operand.
        /// </summary>
        public static Cisalhante operator +(Cisalhante right, Cisalhante left)
        {
            return new Cisalhante(left.PontoDeAplicação, left.XY * left.Multiplicador + right.XY * right.Multiplicador, left.XZ * left.Multiplicador + right.XZ * right.Multiplicador, left.YZ * left.Multiplicador + right.YZ * right.Multiplicador, "Pa");
        }
    }


    /// <summary>
    /// 2D coordinate whose unit label defaults to "mm"; no conversion is done.
    /// </summary>
    public class Ponto2D
    {
        public double X { get; set; }
        public double Y { get; set; }
        public string Unidade { get; set; }

        public Ponto2D(double x, double y, string unidade = "mm")
        {
            X = x;
            Y = y;
            Unidade = unidade;
        }
    }
}
