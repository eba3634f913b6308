using System.Globalization;
using System.Runtime.CompilerServices;
using System.Windows.Media.Media3D;
using Xunit;

namespace Statics.Tests;

// What the tests share: the state map Vigas.controle_estado builds, and the checks on vectors.
static class Caminho
{
    // Vigas forces "." as the decimal separator before any number is parsed or written.
    [ModuleInitializer]
    internal static void Cultura() => CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;

    // Vigas' boxes for B, as controle_estado builds them.
    public static Dictionary<string, bool> Estados(bool sinalY = false, bool B_Mx = false)
    {
        return new Dictionary<string, bool>
        {
            { "B_Rx", false }, { "B_Ry", true }, { "B_Rz", true },
            { "B_Mx", B_Mx }, { "B_My", false }, { "B_Mz", false },
            { "ductil", false }, { "fragil", false }, { "sinalY", sinalY },
        };
    }

    public static void Igual(double x, double y, double z, Vector3D v, double tolerância = 1e-9)
    {
        Assert.Equal(x, v.X, tolerância);
        Assert.Equal(y, v.Y, tolerância);
        Assert.Equal(z, v.Z, tolerância);
    }

    // Moment and shear just after x = L: with the reactions in, nothing is left.
    public static void VoltaAZeroDepoisDeL(Dictionary<double, Vector3D[]> momentos, Dictionary<double, Vector3D[]> cortantes, double L)
    {
        Igual(0, 0, 0, momentos[L][1], 1e-6);
        Igual(0, 0, 0, cortantes[L][1], 1e-6);
    }
}
