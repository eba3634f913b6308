using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Windows;
using System.Windows.Media.Media3D;
using OxyPlot;
using OxyPlot.Series;

/// <summary>
/// Static analysis of a beam on two supports, with support A at x = 0 and support B at x = L.
/// </summary>
public class BiApoiado
{
    // dicionário de estados para ser instânciado ao chamar
    public static Dictionary<string, bool> dict_estado = new Dictionary<string, bool>();

    /// <summary>
    /// Each flag reads dict_estado when it is used, so every key listed must be present by then and
    /// a calculation sees the flags passed to it.
    /// </summary>
    public static class Estados
    {
        public static bool B_Rx => dict_estado["B_Rx"];
        public static bool B_Ry => dict_estado["B_Ry"];
        public static bool B_Rz => dict_estado["B_Rz"];
        public static bool B_Mx => dict_estado["B_Mx"];
        public static bool B_My => dict_estado["B_My"];
        public static bool B_Mz => dict_estado["B_Mz"];
        public static bool ductil => dict_estado["ductil"];
        public static bool fragil => dict_estado["fragil"];
        public static bool sinalY => dict_estado["sinalY"];
    }

    public BiApoiado()
    {
    }

    /// <summary>
    /// Returns the reaction at A, the torsion at A, the reaction at B, a zero vector, and a vector
    /// holding the position and magnitude of the largest bending moment (X and Y).
    /// </summary>
    public Vector3D[] calcula_A_B(double L, string texto, Dictionary<string, bool> dict_estados)
    {
        dict_estado = dict_estados;

        Métodos_Comuns função = new Métodos_Comuns();

        // exclui prefixos da entrada de elementos
        string[] separa_texto = separa_forca_momento(texto);

        // Because criaDicionarios is called after dict_estado is assigned here, the "sinalY" flag
        // in effect is the one passed in.
        Dictionary<double, Vector3D>[] data = função.criaDicionarios(separa_texto, dict_estado);
        Dictionary<double, Vector3D> dicForcas = data[0];
        Dictionary<double, Vector3D> dicMomentos = data[1];
        Vector3D[] A_B = calcula_reacao(L, dicForcas, dicMomentos);
        // The reactions are added to a load already at exactly x = 0 or x = L, where Add would
        // throw on a duplicate key.
        if (dicForcas.ContainsKey(0))
            dicForcas[0] = dicForcas[0] + A_B[0];
        else
            dicForcas.Add(0, A_B[0]);
        if (dicForcas.ContainsKey(L))
            dicForcas[L] = dicForcas[L] + A_B[2];
        else
            dicForcas.Add(L, A_B[2]);
        // The torsion at A, the only moment reaction, is summed into any moment already at x = 0.
        if (dicMomentos.ContainsKey(0))
        {
            dicMomentos[0] = dicMomentos[0] + A_B[1];
        }
        else
            dicMomentos.Add(0, A_B[1]);

        Critérios_de_Falhas função_fletor = new Critérios_de_Falhas();
        double[] maxTensãoFletora_resultado = função_fletor.maxTensãoFletora(dicForcas, dicMomentos);

        Vector3D fletor_vetor = new Vector3D(maxTensãoFletora_resultado[0], maxTensãoFletora_resultado[1], 0);
        Vector3D[] resultado = { A_B[0], A_B[1], A_B[2], A_B[3], fletor_vetor };
        return resultado;
    }

    /// <summary>
    /// Splits the text into a force string and a moment string, each holding "x=[...];" entries
    /// with the "F(" or "M(" prefix and the first ")" removed. All spaces are removed first.
    /// </summary>
    public string[] separa_forca_momento(string texto)
    {
        texto = string.Join("", texto.Split(' '));
        string[] a2 = { "M(" };
        string[] a3 = { "F(" };
        string[] a4 = { ";", "\n", "\r" };

        string[] texto_distintivo_f = texto.Split(a3, StringSplitOptions.RemoveEmptyEntries);
        string[] texto_distintivo_m = texto.Split(a2, StringSplitOptions.RemoveEmptyEntries);

        // dando split no elemento que termina em F (contém set de Primeira string) modificando seu valor
        // Primeiro caso: só existe F na entrada;
        int i = 0;
        if (texto.Contains("F("))
        {
            foreach (var t in texto_distintivo_f)
            {
                string aux = t.Split(a2, StringSplitOptions.RemoveEmptyEntries)[0]; //retira M
                // Fragments that are really moment entries, or only separators, are marked
                // "APAGAR!" and dropped when the output is assembled.
                if (!aux.Contains("M(") && !t.StartsWith("M(") && aux.Trim(';', '\n', '\r') != "")

                {
                    string valor = aux.Split(a4, StringSplitOptions.RemoveEmptyEntries)[0]; //retira \n

                    // segundo ')'
                    int j = 1;
                    foreach (var termo in valor)
                    {
                        if (termo == ')')
                        {
                            // j is 1-based, so Substring(0, j - 1) removes only the first ")",
                            // turning "2)=[..]" into "2=[..]".
                            valor = valor.Substring(0, j - 1) + valor.Substring(j);
                            break;
                        };
                        j++;
                    }
                    texto_distintivo_f[i] = valor;
                }
                else
                    texto_distintivo_f[i] = "APAGAR!";
                i++;
            }
        }
        else if (texto_distintivo_f.Length > 0) texto_distintivo_f[0] = "APAGAR!";

        // análogo para inflexão
        int k = 0;
        if (texto.Contains("M("))
        {
            foreach (var m in texto_distintivo_m)
            {
                string aux = m.Split(a3, StringSplitOptions.RemoveEmptyEntries)[0]; //retira F

                if (!aux.Contains("F(") && !m.StartsWith("F(") && aux.Trim(';', '\n', '\r') != "") //"retira"
                {
                    string valor = aux.Split(a4, StringSplitOptions.RemoveEmptyEntries)[0]; //retira \n

                    // segundo ')'
                    int j = 1;
                    foreach (var termo in valor)
                    {
                        if (termo == ')')
                        {
                            valor = valor.Substring(0, j - 1) + valor.Substring(j);
                            break;
                        };
                        j++;
                    }
                    texto_distintivo_m[k] = valor;
                }
                else
                    texto_distintivo_m[k] = "APAGAR!";
                k++;
            }
        }
        else if (texto_distintivo_m.Length > 0)
        {
            texto_distintivo_m[0] = "APAGAR!";
        }
        // agrupa novo texto de saída
        string[] novo_texto_adesivo = { "", "" };
        foreach (var t in texto_distintivo_f)
        {
            if (t != "APAGAR!")
                novo_texto_adesivo[0] += t + ";";
        }

        foreach (var m in texto_distintivo_m)
        {
            if (m != "APAGAR!")
                novo_texto_adesivo[1] += m + ";";
        }

        return novo_texto_adesivo;
    }

    //A -reação, B- carregamento, M- Momento
    public Vector3D[] calcula_reacao(double L, Dictionary<double, Vector3D> dicForcas, Dictionary<double, Vector3D> dicMomentos)
    {
        // For each force at x, r × F with r = (x,0,0) gives the moment about A. Reactions at B
        // come from dividing the moment sums by L, so L must not be zero. For example, a force Y =
        // -10 at x = 2 with L = 4 gives B.Y = 5.
        Vector3D FA = new Vector3D(0, 0, 0);
        Vector3D FRBx_momento_y_z = new Vector3D(0, 0, 0);
        Vector3D F_tudo = new Vector3D(0, 0, 0);
        Vector3D M_tudo = new Vector3D(0, 0, 0);
        Vector3D T = new Vector3D(0, 0, 0);
        // realiza contas dos valores de força e momento, vetorialmente em cada caso
        foreach (var f in dicForcas) //força
        {
            Vector3D e = new Vector3D(f.Key, 0, 0);
            Vector3D fo = f.Value;
            Vector3D aux = Vector3D.CrossProduct(e, fo);
            M_tudo = M_tudo + aux;
            FA = FA - f.Value;
            // Torsion accumulates into T, the only moment reaction at A, when B does not hold it.
            if (!Estados.B_Mx)
                T.X = T.X - aux.X;
        }

        foreach (var m in dicMomentos) //momento
        {
            if (!Estados.B_Mx)
                T.X = T.X - m.Value.X;
            FRBx_momento_y_z.Y = FRBx_momento_y_z.Y - (m.Value.Z) / L;
            FRBx_momento_y_z.Z = FRBx_momento_y_z.Z + (m.Value.Y) / L;
        }

        FRBx_momento_y_z.Y = FRBx_momento_y_z.Y - (M_tudo.Z) / L;
        FRBx_momento_y_z.Z = FRBx_momento_y_z.Z + (M_tudo.Y) / L;

        // The reaction at A is whatever balances the total load once B's share is taken out.
        F_tudo = FA - FRBx_momento_y_z;
        return new Vector3D[4] { F_tudo, T, FRBx_momento_y_z, new Vector3D(0, 0, 0) };
    }
}
