using System.Windows.Media.Media3D;
using Modelador_de_Vigas.Viga_Horizontal;
using Xunit;
using static Statics.Tests.Caminho;

namespace Statics.Tests;

// The five statically indeterminate beams, through the path Vigas.calculaReações_* takes.
// Hand values: fixed-fixed point load, R_A = P·b²(3a + b)/L³, M_A = P·a·b²/L², M_B = P·a²·b/L²;
// propped cantilever with P at mid-span, R_fixed = 11P/16, R_pinned = 5P/16, M_fixed = 3PL/16;
// axial force and torsion by the lever rule P·b/L, P·a/L between the two ends that hold them.
public class VigaHiperestaticaTests
{
    const double L = 4;

    static (Vector3D[] começa, Vector3D[] reações, Dictionary<double, Vector3D[]> momentos, Dictionary<double, Vector3D[]> cortantes) Calcula(VigaHiperestatica viga, string texto)
    {
        var métodos = new Métodos_Comuns();
        string carga = métodos.ForçasDistribuidas(texto, L);
        Vector3D[] começa = viga.começa(L, carga, Estados());

        Dictionary<double, Vector3D>[] ditz = métodos.criaDicionarios(viga.separa_forca_momento(carga), Estados());
        Vector3D[] reações = viga.calcula_sobreposição(L, ditz[0], ditz[1]);
        ditz[0].Add(0, reações[0]);
        ditz[0].Add(L, reações[2]);
        ditz[1].Add(0, reações[1]);
        ditz[1].Add(L, reações[3]);

        var falhas = new Critérios_de_Falhas();
        return (começa, reações, falhas.MomentosFletores(ditz[0], ditz[1]), falhas.Cortantes(ditz[0], ditz[1]));
    }

    [Fact]
    public void BiEngastado_carga_pontual_normal_e_torção()
    {
        var r = Calcula(new BiEngastado(), "F(1) = [0,-10, 0]; \nF(1) = [100, 0, 0]; \nM(1) = [40, 0, 0]; \n");

        Igual(-75, 8.4375, 0, r.reações[0]);
        Igual(-30, 0, 5.625, r.reações[1]);
        Igual(-25, 1.5625, 0, r.reações[2]);
        Igual(-10, 0, -1.875, r.reações[3]);
        Assert.Equal(r.reações, r.começa.Take(4));
        // largest |M| is at the fixed end A: 5.625
        Igual(0, 5.625, 0, r.começa[4]);
        VoltaAZeroDepoisDeL(r.momentos, r.cortantes, L);
    }

    [Fact]
    public void BiEngastado_carga_distribuida_e_carga_em_z()
    {
        // w = 2 over L = 4: R = wL/2 = 4, end moments wL²/12 = 2.6667, mid-span wL²/24 = 1.3333
        var r = Calcula(new BiEngastado(), "W(0, 4) = [0,-2, 0]; \n");

        Igual(0, 4, 0, r.reações[0], 1e-9);
        Igual(0, 4, 0, r.reações[2], 1e-9);
        Assert.Equal(2.0 * 16 / 12, r.reações[1].Z, 1e-4);
        Assert.Equal(-2.0 * 16 / 12, r.reações[3].Z, 1e-4);
        double meio = r.momentos.Keys.OrderBy(x => Math.Abs(x - 2)).First();
        Assert.Equal(2.0 * 16 / 24, Math.Abs(r.momentos[meio][0].Z), 1e-3);
        Assert.Equal(2.0 * 16 / 12, r.começa[4].Y, 1e-4);
        VoltaAZeroDepoisDeL(r.momentos, r.cortantes, L);

        // the same load in z: same magnitudes in Z for forces and in Y for moments, and the
        // moments of r × F in y have the opposite sign
        var z = Calcula(new BiEngastado(), "F(1) = [0, 0, -10]; \n");
        Igual(0, 0, 8.4375, z.reações[0]);
        Igual(0, -5.625, 0, z.reações[1]);
        Igual(0, 0, 1.5625, z.reações[2]);
        Igual(0, 1.875, 0, z.reações[3]);
        VoltaAZeroDepoisDeL(z.momentos, z.cortantes, L);
    }

    [Fact]
    public void AEngaste_BRolete_prende_x_nas_duas_pontas()
    {
        var r = Calcula(new AEngaste_BRolete(), "F(2) = [0,-10, 0]; \nF(1) = [100, 0, 0]; \nM(1) = [40, 0, 0]; \n");

        Igual(-75, 6.875, 0, r.reações[0]);
        Igual(-40, 0, 7.5, r.reações[1]);
        Igual(-25, 3.125, 0, r.reações[2]);
        Igual(0, 0, 0, r.reações[3]);
        VoltaAZeroDepoisDeL(r.momentos, r.cortantes, L);
    }

    [Fact]
    public void AEngaste_BRolMovel_da_a_normal_toda_a_A()
    {
        var r = Calcula(new AEngaste_BRolMovel(), "F(2) = [0,-10, 0]; \nF(1) = [100, 0, 0]; \n");

        Igual(-100, 6.875, 0, r.reações[0]);
        Igual(0, 0, 7.5, r.reações[1]);
        Igual(0, 3.125, 0, r.reações[2]);
        Igual(0, 0, 0, r.reações[3]);
        VoltaAZeroDepoisDeL(r.momentos, r.cortantes, L);
    }

    [Fact]
    public void ARolete_BEngaste_espelha_o_engaste()
    {
        var r = Calcula(new ARolete_BEngaste(), "F(2) = [0,-10, 0]; \nF(1) = [100, 0, 0]; \nM(1) = [40, 0, 0]; \n");

        Igual(-75, 3.125, 0, r.reações[0]);
        Igual(0, 0, 0, r.reações[1]);
        Igual(-25, 6.875, 0, r.reações[2]);
        Igual(-40, 0, -7.5, r.reações[3]);
        VoltaAZeroDepoisDeL(r.momentos, r.cortantes, L);
    }

    [Fact]
    public void ARolMovel_BEngaste_da_a_normal_toda_a_B()
    {
        var r = Calcula(new ARolMovel_BEngaste(), "F(2) = [0,-10, 0]; \nF(1) = [100, 0, 0]; \n");

        Igual(0, 3.125, 0, r.reações[0]);
        Igual(0, 0, 0, r.reações[1]);
        Igual(-100, 6.875, 0, r.reações[2]);
        Igual(0, 0, -7.5, r.reações[3]);
        VoltaAZeroDepoisDeL(r.momentos, r.cortantes, L);
    }
}
