using System.Windows.Media.Media3D;
using Modelador_de_Vigas;
using Xunit;
using static Statics.Tests.Caminho;

namespace Statics.Tests;

// The three statically determinate solvers, each through the path its Vigas.calculaReações*
// takes: ForçasDistribuidas, the solver, then the reactions added to the loads for the tables.
public class SolverIsostaticoTests
{
    static (Dictionary<double, Vector3D[]> momentos, Dictionary<double, Vector3D[]> cortantes) Tabelas(Dictionary<double, Vector3D>[] ditz)
    {
        var falhas = new Critérios_de_Falhas();
        return (falhas.MomentosFletores(ditz[0], ditz[1]), falhas.Cortantes(ditz[0], ditz[1]));
    }

    [Fact]
    public void BiApoiado_reacoes_so_com_torcao_em_A_e_tabelas_que_fecham()
    {
        // L = 4, P = 10 at mid-span: A = B = 5 in y, M = PL/4 = 10 at x = 2; w = 2 in z over the
        // span: 4 at each end; M(1) = 8 about y: B z = +8/4, A z = -8/4. No moment at the rollers.
        const double L = 4;
        var métodos = new Métodos_Comuns();
        string carga = métodos.ForçasDistribuidas("F(2) = [0,-10, 0]; \nW(0, 4) = [0, 0, -2]; \nM(1) = [0,8, 0]; \n", L);
        var biApoiado = new BiApoiado();

        Vector3D[] r = biApoiado.calcula_A_B(L, carga, Estados());
        Igual(0, 5, 2, r[0], 1e-9);
        Igual(0, 0, 0, r[1], 1e-9);
        Igual(0, 5, 6, r[2], 1e-9);

        Dictionary<double, Vector3D>[] ditz = métodos.criaDicionarios(biApoiado.separa_forca_momento(carga), Estados());
        Vector3D[] reacoes = biApoiado.calcula_reacao(L, ditz[0], ditz[1]);
        ditz[0].Add(0, reacoes[0]);
        ditz[0].Add(L, reacoes[2]);
        ditz[1].Add(0, reacoes[1]);
        var t = Tabelas(ditz);

        Assert.Equal(10, t.momentos[2][0].Z, 1e-9);
        Assert.Equal(5, t.cortantes[2][0].Y, 1e-9);
        Assert.Equal(-5, t.cortantes[2][1].Y, 1e-9);
        VoltaAZeroDepoisDeL(t.momentos, t.cortantes, L);
    }

    [Fact]
    public void BiApoiado_carga_sobre_o_apoio_e_momento_em_A_no_fletor_maximo()
    {
        // L = 4, P = 10 at mid-span, 2 right over B and a couple Mz = 8 at A:
        // B = (2·10 + 4·2 - 8) / 4 = 5, A = 12 - 5 = 7; the moment jumps to 8 at A and falls to
        // 7·2 - 8 = 6 at mid-span and 0 at B, so the largest is 8 at x = 0
        var biApoiado = new BiApoiado();

        Vector3D[] r = biApoiado.calcula_A_B(4, "F(2) = [0,-10, 0]; \nF(4) = [0,-2, 0]; \nM(0) = [0, 0, 8]; \n", Estados());
        Igual(0, 7, 0, r[0], 1e-9);
        Igual(0, 5, 0, r[2], 1e-9);
        Igual(0, 8, 0, r[4], 1e-9);
    }

    [Fact]
    public void BiApoiado_le_os_vinculos_de_B_a_cada_calculo()
    {
        // a torque of 6 at x = 2: A takes it whole (-6) while B turns freely about x, and none of
        // it once B_Mx holds B
        var biApoiado = new BiApoiado();

        Igual(-6, 0, 0, biApoiado.calcula_A_B(4, "M(2) = [6, 0, 0]; \n", Estados())[1]);
        Igual(0, 0, 0, biApoiado.calcula_A_B(4, "M(2) = [6, 0, 0]; \n", Estados(B_Mx: true))[1]);
    }

    [Fact]
    public void Separa_forca_momento_sem_cargas_ou_com_linha_em_branco_antes()
    {
        Assert.Equal(new[] { "", "" }, new ALivre_BEngaste().separa_forca_momento(" "));
        Assert.Equal(new[] { "3=[0,-10,0];", "1=[0,0,5];" }, new AEngaste_BLivre().separa_forca_momento("\r\nF(3) = [0,-10, 0];\nM(1) = [0, 0, 5];"));
    }

    [Fact]
    public void AEngaste_BLivre_engaste_em_zero()
    {
        // L = 3, P = 10 at the tip and w = 2 over the span: R = 10 + 6 = 16,
        // M = 10·3 + 6·1.5 = 39 at the fixed end
        const double L = 3;
        var métodos = new Métodos_Comuns();
        string carga = métodos.ForçasDistribuidas("F(3) = [0,-10, 0]; \nW(0, 3) = [0,-2, 0]; \n", L);
        var viga = new AEngaste_BLivre();

        Vector3D[] r = viga.calcula_A(L, carga, Estados());
        Igual(0, 16, 0, r[0], 1e-9);
        Igual(0, 0, 39, r[1], 1e-9);
        // the largest moment, 39, is at the fixed end x = 0
        Igual(0, 39, 0, r[4], 1e-9);

        Dictionary<double, Vector3D>[] ditz = métodos.criaDicionarios(viga.separa_forca_momento(carga), Estados());
        Vector3D[] reacoes = viga.calcula_reacao(L, ditz[0], ditz[1]);
        ditz[0].Add(0, reacoes[0]);
        ditz[0][L] += reacoes[2];
        ditz[1].Add(0, métodos.Arredonda_Vector3D(r[1]));
        var t = Tabelas(ditz);

        // the moment at A goes in as Vigas rounds it, to 10 characters
        Assert.Equal(-39, t.momentos[0][1].Z, 1e-6);
        VoltaAZeroDepoisDeL(t.momentos, t.cortantes, L);
    }

    [Fact]
    public void ALivre_BEngaste_carga_na_ponta_livre_e_momento_em_L()
    {
        // L = 4, P = 10 at the free tip x = 0 and w = 2 over the span: R = 18 at B,
        // M = 10·4 + 8·2 = 56 at B
        const double L = 4;
        var métodos = new Métodos_Comuns();
        string carga = métodos.ForçasDistribuidas("F(0) = [0,-10, 0]; \nW(0, 4) = [0,-2, 0]; \n", L);
        var viga = new ALivre_BEngaste();

        Vector3D[] r = viga.calcula_B(L, carga, Estados());
        Igual(0, 18, 0, r[2], 1e-9);
        Igual(0, 0, -56, r[3], 1e-9);
        // the largest moment, 56, is just before the fixed end x = L
        Igual(4, 56, 0, r[4], 1e-9);

        Dictionary<double, Vector3D>[] ditz = métodos.criaDicionarios(viga.separa_forca_momento(carga), Estados());
        Vector3D[] reacoes = viga.calcula_reacao(L, ditz[0], ditz[1]);
        ditz[0][0] += reacoes[0];
        ditz[0].Add(L, reacoes[2]);
        ditz[1].Add(L, reacoes[3]);
        var t = Tabelas(ditz);

        Assert.Equal(-56, t.momentos[L][0].Z, 1e-9);
        VoltaAZeroDepoisDeL(t.momentos, t.cortantes, L);
    }
}
