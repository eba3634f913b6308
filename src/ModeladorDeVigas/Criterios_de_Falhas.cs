/*
 * Computes internal bending moment and shear along a beam from concentrated forces and moments
 * keyed by their x position. MomentosFletores takes the sorted positions from Pontos_criticos and,
 * for each one, finds the moment just before and just after it. verificaInflexão then adds
 * interpolated points where the Y or Z component changes sign. modulo_dos_momentos_fletores
 * reduces each pair to the Y-Z magnitude, and fletorMax picks the largest; maxTensãoFletora chains
 * these steps. Cortantes does the same before/after evaluation for shear, and the remaining
 * methods turn results into a section-modulus value and plot points.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media.Media3D;
using OxyPlot;
using OxyPlot.Series;
using TiposDeDados;

public class Critérios_de_Falhas
{
    // tratamento para inflexão em 3D
    public Vector3D momento_fletor_x0_vector3D_depois(double x0, Dictionary<double, Vector3D> dicForças, Dictionary<double, Vector3D> dicMomentos)
    {
        Vector3D momento_fletor = new Vector3D(0, 0, 0);
        // F
        foreach (var forças in dicForças)
        {
            // A force at x0 itself passes this test, but its lever arm d is 0, so it adds nothing.
            // Only a concentrated moment at x0 makes this value differ from the _antes one.
            if (forças.Key <= x0)
            {
                double d = x0 - forças.Key;
                Vector3D rr = new Vector3D(d, 0, 0);
                Vector3D F = forças.Value;
                // With rr = (d, 0, 0) the product is (0, -d·Fz, d·Fy), so forces never feed the X
                // (torsion) component. For example, d = 2 and F = (0, -10, 0) give (0, 0, -20).
                Vector3D r = Vector3D.CrossProduct(rr, F); // mult entre vetores
                momento_fletor += r;
            }
        }

        // M
        foreach (var momentos in dicMomentos)
        {
            if (momentos.Key <= x0)
            {
                // An applied moment is subtracted whole, with no lever arm, since a couple does
                // not depend on where the section is.
                momento_fletor -= momentos.Value;
            }
        }
        return momento_fletor;
    }

    /// <summary>
    /// Same sums as momento_fletor_x0_vector3D_depois but with a strict &lt;, giving the moment
    /// just left of x0 without a concentrated moment applied exactly there.
    /// </summary>
    public Vector3D momento_fletor_x0_vector3D_antes(double x0, Dictionary<double, Vector3D> dicForças, Dictionary<double, Vector3D> dicMomentos)
    {
        Vector3D momento_fletor = new Vector3D(0, 0, 0);
        // F
        foreach (var forças in dicForças)
        {
            if (forças.Key < x0)
            {
                double d = x0 - forças.Key;
                Vector3D rr = new Vector3D(d, 0, 0);
                Vector3D F = forças.Value;
                Vector3D r = Vector3D.CrossProduct(rr, F); // mult entre vetores
                momento_fletor += r;
            }
        }

        // M
        foreach (var momentos in dicMomentos)
        {
            if (momentos.Key < x0)
            {
                momento_fletor -= momentos.Value;
            }
        }
        return momento_fletor;
    }

    /// <summary>
    /// Positions are added in ascending order from Pontos_criticos, and each maps to {before,
    /// after}; verificaInflexão relies on that order.
    /// </summary>
    public Dictionary<double, Vector3D[]> MomentosFletores(Dictionary<double, Vector3D> dicForças, Dictionary<double, Vector3D> dicMomentos)
    {
        // caso padrão
        List<double> pontos = Pontos_criticos(dicForças, dicMomentos);
        Dictionary<double, Vector3D> dicMomentos_Antes = new Dictionary<double, Vector3D>();
        Dictionary<double, Vector3D> dicMomentos_Depois = new Dictionary<double, Vector3D>();
        Dictionary<double, Vector3D[]> dicionario_MomentosFletores_Vector3D = new Dictionary<double, Vector3D[]>();
        foreach (var pt in pontos)
        {
            dicMomentos_Antes.Add(pt, momento_fletor_x0_vector3D_antes(pt, dicForças, dicMomentos));
            dicMomentos_Depois.Add(pt, momento_fletor_x0_vector3D_depois(pt, dicForças, dicMomentos));
        }

        foreach (var m in dicMomentos_Antes)
        {
            Vector3D[] temp = { m.Value, dicMomentos_Depois[m.Key] };

            dicionario_MomentosFletores_Vector3D[m.Key] = temp;
        }

        return dicionario_MomentosFletores_Vector3D;
    }

    /// <summary>
    /// Force keys are already unique. The Contains check stops a position holding both a force and
    /// a moment from appearing twice, which would make Add throw in MomentosFletores and Cortantes.
    /// </summary>
    public List<double> Pontos_criticos(Dictionary<double, Vector3D> dicForças, Dictionary<double, Vector3D> dicMomentos)
    {
        List<double> pontos_criticos = new List<double>();

        foreach (var key in dicForças.Keys)
        {
            pontos_criticos.Add(key);
        }
        foreach (var key in dicMomentos.Keys)
        {
            if (!pontos_criticos.Contains(key))
            {
                pontos_criticos.Add(key);
            }
        }
        pontos_criticos.Sort();

        return pontos_criticos;
    }

    public Dictionary<double, Vector3D[]> verificaInflexão(Dictionary<double, Vector3D[]> dicionario_MomentosFletores_Vector3D)
    {
        Dictionary<double, Vector3D[]> aux = new Dictionary<double, Vector3D[]>();
        // The dictionary must hold an entry at exactly x = 0, or the indexer throws. calcula_A_B
        // provides one by placing the reaction at A at x = 0.
        Vector3D[] últimoAntes = dicionario_MomentosFletores_Vector3D[0];

        double últimoDepoisY = dicionario_MomentosFletores_Vector3D[0][1].Y;
        double últimoDepoisZ = dicionario_MomentosFletores_Vector3D[0][1].Z;
        double últimoDepoisX = dicionario_MomentosFletores_Vector3D[0][1].X;
        double últimoValorObtido = 0;

        foreach (var key in dicionario_MomentosFletores_Vector3D)
        {
            double auxAntesX = key.Value[0].X;
            double auxAntesY = key.Value[0].Y;
            double auxAntesZ = key.Value[0].Z;
            double auxPonto = key.Key;
            double auxAux = 0;

            // verifica Y
            if ((auxAntesY * últimoDepoisY < 0) & (key.Key > últimoValorObtido))
            {
                // tang do menor
                auxAux = últimoValorObtido * (Math.Abs(auxAntesY) / (Math.Abs(auxAntesY) + Math.Abs(últimoDepoisY))) + auxPonto * Math.Abs(últimoDepoisY) / (Math.Abs(auxAntesY) + Math.Abs(últimoDepoisY));

                // Y crossing example: the previous point at x = 0 with after-Y 10 and the current
                // point at x = 4 with before-Y -30 give auxAux = 0·30/40 + 4·10/40 = 1. That is
                // the root of the straight line between them, and X and Z are then read off the
                // same line at x = 1.
                double TangZ = últimoDepoisZ + ((auxAntesZ - últimoDepoisZ) / (auxPonto - últimoValorObtido) * (auxAux - últimoValorObtido));
                double TangX = últimoDepoisX + ((auxAntesX - últimoDepoisX) / (auxPonto - últimoValorObtido) * (auxAux - últimoValorObtido));
                Vector3D vetor_aux = new Vector3D();
                vetor_aux.X = TangX;
                vetor_aux.Y = 0;
                vetor_aux.Z = TangZ;
                // No load acts at the interpolated point, so the same vector is stored as both
                // before and after.
                aux.Add(auxAux, new Vector3D[] { vetor_aux, vetor_aux });
            }

            // verifica Z
            if ((auxAntesZ * últimoDepoisZ < 0) & (key.Key > últimoValorObtido))
            {
                // tang do menor
                auxAux = últimoValorObtido * (Math.Abs(auxAntesZ) / (Math.Abs(auxAntesZ) + Math.Abs(últimoDepoisZ))) + auxPonto * Math.Abs(últimoDepoisZ) / (Math.Abs(auxAntesZ) + Math.Abs(últimoDepoisZ));

                double TangY = últimoDepoisY + ((auxAntesY - últimoDepoisY) / (auxPonto - últimoValorObtido) * (auxAux - últimoValorObtido));
                double TangX = últimoDepoisX + ((auxAntesX - últimoDepoisX) / (auxPonto - últimoValorObtido) * (auxAux - últimoValorObtido));
                Vector3D vetor_aux = new Vector3D();
                vetor_aux.X = TangX;
                vetor_aux.Y = TangY;
                vetor_aux.Z = 0;
                // If a Z crossing falls at the same position as a Y crossing, its vector is added
                // component-wise into the existing entry.
                if (!aux.ContainsKey(auxAux))
                {
                    aux.Add(auxAux, new Vector3D[] { vetor_aux, vetor_aux });
                }
                else
                {
                    Vector3D temp = vetor_aux + aux[auxAux][0];

                    Vector3D temp2 = vetor_aux + aux[auxAux][1];
                    aux[auxAux] = new Vector3D[] { temp, temp2 };
                }
            }

            últimoDepoisY = key.Value[1].Y;
            últimoDepoisZ = key.Value[1].Z;
            últimoDepoisX = key.Value[1].X;
            // The comparison values move on to this point's after-values, so each test spans one
            // segment between consecutive points. The point at x = 0 never records a crossing,
            // because key > 0 fails there.
            últimoValorObtido = auxPonto;
        }

        // insere os pontos de inflexão
        foreach (var ponto in aux)
        {
            // Add throws if an interpolated position equals a key that is already present.
            dicionario_MomentosFletores_Vector3D.Add(ponto.Key, ponto.Value);
        }
        // The new points were appended at the end, so the dictionary is rebuilt in ascending key
        // order. It is cleared and refilled in place, so the caller's dictionary changes too.
        var dicionario_MomentosFletores_Vector3D_ordenado = new SortedDictionary<double, Vector3D[]>(dicionario_MomentosFletores_Vector3D);
        dicionario_MomentosFletores_Vector3D.Clear();

        foreach (var ponto in dicionario_MomentosFletores_Vector3D_ordenado)
        {
            dicionario_MomentosFletores_Vector3D.Add(ponto.Key, ponto.Value);
        }

        return dicionario_MomentosFletores_Vector3D;
    }

    public Dictionary<double, double[]> modulo_dos_momentos_fletores(Dictionary<double, Vector3D[]> dicionario_MomentosFletores_Vector3D)
    {
        Dictionary<double, double[]> saída = new Dictionary<double, double[]>();
        dicionario_MomentosFletores_Vector3D = verificaInflexão(dicionario_MomentosFletores_Vector3D);
        foreach (var item in dicionario_MomentosFletores_Vector3D)
        {
            // Only Y and Z enter the magnitude, so torsion (X) is left out. For example, Y = 3 and
            // Z = 4 give 5.
            double dicionario_Momento_antes = Math.Sqrt(Math.Pow(item.Value[0].Y, 2) + Math.Pow(item.Value[0].Z, 2));
            double dicionario_Momento_depois = Math.Sqrt(Math.Pow(item.Value[1].Y, 2) + Math.Pow(item.Value[1].Z, 2));
            double[] módulos = { dicionario_Momento_antes, dicionario_Momento_depois };
            saída.Add(item.Key, módulos);
        }
        return saída;
    }

    // retorna o maior fletor
    public double[] fletorMax(Dictionary<double, double[]> dicionario_Fletores_Modulos)
    {
        // On equal magnitudes the test is false and the later entry is kept. An empty dictionary
        // makes Aggregate throw.
        double antes = dicionario_Fletores_Modulos.Aggregate((x, y) => x.Value[0] > y.Value[0] ? x : y).Key;
        double depois = dicionario_Fletores_Modulos.Aggregate((x, y) => x.Value[1] > y.Value[1] ? x : y).Key;

        double[] saída;
        // Returns {position, magnitude} for the larger of the two maxima; on a tie the after value
        // is used.
        if (dicionario_Fletores_Modulos[antes][0] > dicionario_Fletores_Modulos[depois][1])
            saída = new double[] { antes, dicionario_Fletores_Modulos[antes][0] };
        else saída = new double[] { depois, dicionario_Fletores_Modulos[depois][1] };
        return saída;
    }

    public double[] maxTensãoFletora(Dictionary<double, Vector3D> dicForças, Dictionary<double, Vector3D> dicMomentos)
    {
        Dictionary<double, Vector3D[]> dicionario_MomentosFletores_Vector3D = MomentosFletores(dicForças, dicMomentos);
        Dictionary<double, double[]> dicionario_Fletores_Modulos = modulo_dos_momentos_fletores(dicionario_MomentosFletores_Vector3D);
        double[] fletor_max = fletorMax(dicionario_Fletores_Modulos);
        return fletor_max;
    }

    /// <summary>
    /// Example: σe = 250 and FS = 2 give σadm = 125, and M = 1000 then gives W = 8, returned alone
    /// in a one-element array.
    /// </summary>
    public double[] W_necessario(double σe, double M, double FS)
    {
        // Tensao de escoamento
        double σadm = σe / FS;
        // Módulo de resistencia elástica
        double W = M / σadm;
        return new double[] { W };
    }

    public List<double>[] coordenadas_fletor_max(List<double> posicao_lista, List<double> momentos_antes, List<double> momentos_depois)
    {
        List<double> posições = new List<double>();
        List<double> momentos = new List<double>();

        int i = 0;
        foreach (var item in posicao_lista)
        {
            // repete posição
            posições.Add(item);
            // Each position is written twice, with its before and after moments. So x = {1, 3}
            // becomes {1, 1, 3, 3} against {a1, d1, a3, d3}, and a jump at a load plots as a
            // vertical step. Both moment lists must be at least as long as posicao_lista.
            posições.Add(item);

            // agrupa momentos
            momentos.Add(momentos_antes[i]);
            momentos.Add(momentos_depois[i]);
            i++;
        }
        List<List<double>> output = new List<List<double>>() { posições, momentos };

        return output.ToArray();
    }

    public List<Ponto2D> GerarListaPontos(List<double> x, List<double> y)
    {
        List<Ponto2D> listPontos = new List<Ponto2D>();

        int i = 0;

        foreach (var item in x)
        {
            // Pairs x[i] with y[i], so y must have at least as many items as x. The string "mm" is
            // passed to every point.
            listPontos.Add(new Ponto2D((item), y[i], "mm"));
            i++;
        }
        return listPontos;
    }

    // tratamento para cortante em 3D
    public Vector3D cortante_x0_vector3D_antes(double x0, Dictionary<double, Vector3D> dicForças)
    {
        Vector3D cortante = new Vector3D(0, 0, 0);
        // F
        foreach (var forças in dicForças)
        {
            // The strict < leaves out a force exactly at x0, giving the shear just to its left;
            // the _depois version includes it. For example, a reaction R at x = 0 gives 0 before
            // and R after.
            if (forças.Key < x0)
            {
                cortante += forças.Value;
            }
        }

        return cortante;
    }

    public Vector3D cortante_x0_vector3D_depois(double x0, Dictionary<double, Vector3D> dicForças)
    {
        Vector3D cortante = new Vector3D(0, 0, 0);
        // F
        foreach (var forças in dicForças)
        {
            if (forças.Key <= x0)
            {
                cortante += forças.Value;
            }
        }

        return cortante;
    }

    public Dictionary<double, Vector3D[]> Cortantes(Dictionary<double, Vector3D> dicForças, Dictionary<double, Vector3D> dicMomentos)
    {
        // caso padrão
        List<double> pontos = Pontos_criticos(dicForças, dicMomentos);
        Dictionary<double, Vector3D> dicCortantes_Antes = new Dictionary<double, Vector3D>();
        Dictionary<double, Vector3D> dicCortantes_Depois = new Dictionary<double, Vector3D>();
        Dictionary<double, Vector3D[]> dicionario_Cortantes_Vector3D = new Dictionary<double, Vector3D[]>();
        // Moment positions are evaluated too, but only forces enter the sums, so shear there is
        // equal before and after. No inflection points are added for shear.
        foreach (var pt in pontos)
        {
            dicCortantes_Antes.Add(pt, cortante_x0_vector3D_antes(pt, dicForças));
            dicCortantes_Depois.Add(pt, cortante_x0_vector3D_depois(pt, dicForças));
        }

        foreach (var m in dicCortantes_Antes)
        {
            Vector3D[] temp = { m.Value, dicCortantes_Depois[m.Key] };

            dicionario_Cortantes_Vector3D[m.Key] = temp;
        }

        return dicionario_Cortantes_Vector3D;
    }
}
