using System.Windows.Media.Media3D;
using TiposDeDados;
using Xunit;
using static Statics.Tests.Caminho;

namespace Statics.Tests;

// The rules the solvers and tables rest on.
public class RegrasTests
{
    [Fact]
    public void Arredonda_corta_em_10_caracteres_mas_nao_um_expoente()
    {
        var métodos = new Métodos_Comuns();
        Assert.Equal(3.14159265, métodos.Arredonda_Double(3.14159265358979));
        Assert.True(Math.Abs(métodos.Arredonda_Double(1.7763568394002505E-15)) < 1e-9);
        Vector3D v = métodos.Arredonda_Vector3D(new Vector3D(4.44E-16, -3.14159265358979, -1.7763568394002505E-15));
        Igual(0, -3.1415926, 0, v, 1e-9);
        // whole numbers keep every digit, negative ones too
        Assert.Equal(-5e10, métodos.Arredonda_Double(-5e10));
        Igual(-2.5e9, 0, 0, métodos.Arredonda_Vector3D(new Vector3D(-2.5e9, 0, 0)));
    }

    [Fact]
    public void CriaDicionarios_soma_cargas_na_mesma_posicao_e_inverte_y_com_sinalY()
    {
        var métodos = new Métodos_Comuns();
        string[] cargas = { "2=[0,-10,0];2=[5,-4,1];", "1=[0,0,3];1=[0,2,2];" };

        Dictionary<double, Vector3D>[] d = métodos.criaDicionarios(cargas, Estados());
        Igual(5, -14, 1, d[0][2]);
        Igual(0, 2, 5, d[1][1]);

        d = métodos.criaDicionarios(cargas, Estados(sinalY: true));
        Igual(5, 14, 1, d[0][2]);
        Igual(0, 2, 5, d[1][1]);
    }

    [Fact]
    public void VerificaInflexao_acrescenta_os_zeros_do_momento_biengastado()
    {
        // fixed-fixed, L = 4, P = 10 at mid-span: R = 5, end moments PL/8 = 5; M(x) = 5x - 5 runs
        // from -5 to +5 and back, crossing zero at x = 1 and x = 3
        var forças = new Dictionary<double, Vector3D> { { 0, new Vector3D(0, 5, 0) }, { 2, new Vector3D(0, -10, 0) }, { 4, new Vector3D(0, 5, 0) } };
        var momentos = new Dictionary<double, Vector3D> { { 0, new Vector3D(0, 0, 5) }, { 4, new Vector3D(0, 0, -5) } };
        var falhas = new Critérios_de_Falhas();

        Dictionary<double, Vector3D[]> m = falhas.verificaInflexão(falhas.MomentosFletores(forças, momentos));

        Assert.Equal(new double[] { 0, 1, 2, 3, 4 }, m.Keys);
        Igual(0, 0, 0, m[1][0]);
        Igual(0, 0, 0, m[3][1]);
    }

    [Fact]
    public void Tensao3D_tensoes_principais()
    {
        // kPa: sx = 0, sy = 10, sz = 4, tyz = 4; in the yz plane 7 ± sqrt(3² + 4²) = 12 and 2,
        // and sx = 0 is the third: T1 = 12000, T2 = 2000, T3 = 0 Pa
        var ponto = new Vector3D(0, 0, 0);
        var tensão = new Tensão3D(ponto, new Normal(ponto, 0, 10, 4), new Cisalhante(ponto, 0, 0, 4), "kPa");

        Assert.Equal(12000, tensão.T1(), 1e-9);
        Assert.Equal(2000, tensão.T2(), 1e-9);
        Assert.Equal(0, tensão.T3(), 1e-9);
    }

    [Fact]
    public void Tensao3D_em_kPa_da_os_valores_e_a_soma_em_Pa()
    {
        // 2 kPa = 2000 Pa; 2 kPa + 3 kPa = 5000 Pa
        var ponto = new Vector3D(0, 0, 0);
        var a = new Tensão3D(ponto, new Normal(ponto, 2, 0), new Cisalhante(ponto, 0, 0, 0), "kPa");
        var b = new Tensão3D(ponto, new Normal(ponto, 3, 0), new Cisalhante(ponto, 0, 0, 0), "kPa");

        Assert.Equal(2000, a.TNormal.X_Pa(), 1e-9);
        Assert.Equal(5000, (a + b).TNormalPa.X, 1e-9);
    }

    [Fact]
    public void W_necessario_e_M_sobre_a_tensao_admissivel()
    {
        // σadm = 250 / 2 = 125; W = 1e6 / 125 = 8000
        Assert.Equal(8000, new Critérios_de_Falhas().W_necessario(250, 1e6, 2)[0], 1e-9);
    }
}
