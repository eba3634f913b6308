using System;
using System.Collections.Generic; //Dictionary
using System.ComponentModel; //iNotifyPropertyChanged
using System.Globalization; //needed for parsing
using System.Linq;
using System.Windows;
using System.Windows.Baml2006; //XamlReaderWriter
using System.Windows.Controls; //Controles
using System.Windows.Markup;
using System.Windows.Media.Media3D; //Vector3D
using Microsoft.Win32;

/// <summary>
/// Shared helpers for parsing typed loads: rounding, building the force and moment dictionaries,
/// and splitting distributed loads into point loads.
/// </summary>
public class Métodos_Comuns
{
    /// <summary>
    /// Applies the same text truncation as Arredonda_Double to each component independently;
    /// components of magnitude 10^9 or more are rounded to an integer instead.
    /// </summary>
    public Vector3D Arredonda_Vector3D(Vector3D d)
    {
        int precisão = 10;
        if (Math.Abs(d.X) < Math.Pow(10, precisão - 1))
        {
            // Truncation keeps the first 10 characters of ToString(), so sign and decimal point
            // count toward the limit. For example 3.14159265358979 becomes 3.14159265. Below 10^9
            // the cut never reaches a digit before the point, even after a minus sign. A value
            // written with an exponent (1.7763568394002505E-15) is kept as the number it is.
            // The check on a trailing "." stops a cut that would leave the string ending in a bare
            // point.
            if ((d.X.ToString().Length > precisão) && (d.X.ToString().Substring(d.X.ToString().Length - 1, 1) != ".") && !d.X.ToString().Contains("E"))
            {
                d.X = double.Parse(d.X.ToString().Substring(0, precisão));
            }
        }
        else
        {
            d.X = Math.Round(d.X);
        }
        //Y
        if (Math.Abs(d.Y) < Math.Pow(10, precisão - 1))
        {
            if ((d.Y.ToString().Length > precisão) && (d.Y.ToString().Substring(d.Y.ToString().Length - 1, 1) != ".") && !d.Y.ToString().Contains("E"))
            {
                d.Y = double.Parse(d.Y.ToString().Substring(0, precisão));
            }
        }
        else
        {
            d.Y = Math.Round(d.Y);
        }
        //Z
        if (Math.Abs(d.Z) < Math.Pow(10, precisão - 1))
        {
            if ((d.Z.ToString().Length > precisão) && (d.Z.ToString().Substring(d.Z.ToString().Length - 1, 1) != ".") && !d.Z.ToString().Contains("E"))
            {
                d.Z = double.Parse(d.Z.ToString().Substring(0, precisão));
            }
        }
        else
        {
            d.Z = Math.Round(d.Z);
        }
        return d;
    }

    /// <summary>
    /// Scalar version of the same rule: values of magnitude below 10^9 whose text is longer than
    /// 10 characters and has no exponent are cut to their first 10 characters and parsed again;
    /// larger values are rounded.
    /// </summary>
    public double Arredonda_Double(double d)
    {
        int precisão = 10;
        if (Math.Abs(d) < Math.Pow(10, precisão - 1))
        {
            if ((d.ToString().Length > precisão) && (d.ToString().Substring(d.ToString().Length - 1, 1) != ".") && !d.ToString().Contains("E"))
            {
                d = double.Parse(d.ToString().Substring(0, precisão));
            }
        }
        else
        {
            d = Math.Round(d);
        }
        return d;
    }

    /// <summary>
    /// Static, so the flags passed to the most recent criaDicionarios call are shared by every
    /// instance.
    /// </summary>
    public static Dictionary<string, bool> dict_estado = new Dictionary<string, bool>();

    /// <summary>
    /// Element 0 of the input holds force entries and element 1 holds moment entries. Each entry
    /// has the form "x=[a,b,c]", and entries are separated by newline or ';'. Returns the forces
    /// dictionary and then the moments dictionary, both keyed by position x. Entries at the same x
    /// are summed component by component.
    /// </summary>
    public Dictionary<double, Vector3D>[] criaDicionarios(string[] array_forca_momento, Dictionary<string, bool> dict_estado_entry)
    {
        dict_estado = dict_estado_entry;
        string[] quebra_linhas = new string[3] { "\n", "\r", ";" };
        Dictionary<double, Vector3D> forças_dicionario = new Dictionary<double, Vector3D>();
        Dictionary<double, Vector3D> momentos_dicionario = new Dictionary<double, Vector3D>();
        // Parsing uses the current culture, so the decimal separator in the input must match it; a
        // mismatch throws or misreads the value.
        string[] forças = array_forca_momento[0].Split(quebra_linhas, StringSplitOptions.RemoveEmptyEntries);
        string[] momentos = array_forca_momento[1].Split(quebra_linhas, StringSplitOptions.RemoveEmptyEntries);

        // percorre forças
        foreach (var f in forças)

        {
            // aguarda separativo de Int e Double nas seções
            double key_f = double.Parse(f.Split(new string[] { ("=") }, StringSplitOptions.RemoveEmptyEntries)[0]);

            string value_f = f.Split('=')[1];

            // aguarda separativo de vetores de força
            double[] array_f = new double[3] { double.Parse(value_f.Split(new string[] { ",", "(", "[", "]", ")" }, StringSplitOptions.RemoveEmptyEntries)[0]), double.Parse(value_f.Split(new string[] { ",", "(", "[", "]", ")" }, StringSplitOptions.RemoveEmptyEntries)[1]), double.Parse(value_f.Split(new string[] { ",", "(", "[", "]", ")" }, StringSplitOptions.RemoveEmptyEntries)[2]) };

            // Repeated positions are summed rather than replaced. When "sinalY" is set, the Y of
            // the new entry is negated before it is added, the same as in the first-occurrence
            // branch.
            if (forças_dicionario.ContainsKey(key_f) == true) //verifica se há chave duplicada -> realiza duplicidade
            {
                double v1_f = (array_f[0]) + (forças_dicionario[key_f].X);
                double aux_v2_f = 0.0;

                // verifica se o Entry estiver selecionado-> realiza troca de sinal
                if (dict_estado_entry.ContainsKey("sinalY") && dict_estado["sinalY"])
                {
                    aux_v2_f = -(array_f[1]) + (forças_dicionario[key_f].Y);
                }
                // realiza soma
                else
                {
                    aux_v2_f = (array_f[1]) + (forças_dicionario[key_f].Y);
                }
                double v3_f = (array_f[2]) + (forças_dicionario[key_f].Z);
                forças_dicionario[key_f] = new Vector3D(v1_f, aux_v2_f, v3_f);
            }
            else
            {
                double v1_f = array_f[0];
                double v2_f;

                // verifica se o Entry estiver selecionado
                if (dict_estado_entry.ContainsKey("sinalY") && dict_estado_entry["sinalY"])
                {
                    // realiza troca de sinal
                    v2_f = -(array_f[1]);
                }
                // não faz nada
                else
                {
                    v2_f = (array_f[1]);
                }
                double v3_f = (array_f[2]);
                forças_dicionario[key_f] = new Vector3D(v1_f, v2_f, v3_f);
            }
        }

        // percorre momentos
        foreach (var m in momentos)
        {
            // aguarda separativo de Int e Double nas seções
            double key_m = double.Parse(m.Split(new string[] { ("=") }, StringSplitOptions.RemoveEmptyEntries)[0]);

            // aguarda separativo de vetores de força
            string value_m = m.Split('=')[1];

            double[] array_m = new double[3] { double.Parse(value_m.Split(new string[] { ",", "(", "[", "]", ")" }, StringSplitOptions.RemoveEmptyEntries)[0]), double.Parse(value_m.Split(new string[] { ",", "(", "[", "]", ")" }, StringSplitOptions.RemoveEmptyEntries)[1]), double.Parse(value_m.Split(new string[] { ",", "(", "[", "]", ")" }, StringSplitOptions.RemoveEmptyEntries)[2]) };

            if (momentos_dicionario.ContainsKey(key_m) == true) //verifica se há chave duplicada -> realiza duplicidade
            {
                double v1_m = (array_m[0]) + (momentos_dicionario[key_m].X);
                double v2_m = (array_m[1]) + (momentos_dicionario[key_m].Y);
                double v3_m = (array_m[2]) + (momentos_dicionario[key_m].Z);
                momentos_dicionario[key_m] = new Vector3D(v1_m, v2_m, v3_m);
            }
            else
            {
                double v1_m = (array_m[0]);
                double v2_m = (array_m[1]);
                double v3_m = (array_m[2]);
                momentos_dicionario[key_m] = new Vector3D(v1_m, v2_m, v3_m);
            }
        }
        return new Dictionary<double, Vector3D>[2] { forças_dicionario, momentos_dicionario };
    }

    /// <summary>
    /// Number of point loads each distributed load is split into.
    /// </summary>
    int tamanho_discretização = 250;

    /// <summary>
    /// Each input line containing "W" is replaced by 250 point-load lines "F(x) = [..];". Each
    /// point sits at the midpoint of a sub-interval and carries intensity times the sub-interval
    /// width. For example W(0,10)=[0,-2,0] gives width 0.04, points at 0.02, 0.06, … 9.98, each
    /// [0,-0.08,0], for a total of -20. All other lines pass through unchanged.
    /// </summary>
    public string ForçasDistribuidas(string richtext, double comprimento)
    {
        string[] lista = richtext.Split(new string[2] { "\n", "\r" }, StringSplitOptions.RemoveEmptyEntries);
        string adesivo = "";
        int i = 0;
        foreach (var l in lista)
        {
            if (l.Contains("W"))
            {
                /* Muda a interpretação da força distribuída para puntual em diversos intervalos 
                regularmente distribuidos;*/
                string[] array_auxiliar = new string[tamanho_discretização];
                string linha = string.Join("", l.Split(new string[2] { "\n", "\r" }, StringSplitOptions.RemoveEmptyEntries));
                // The text between the first "(" and ")" holds "start,end". A reversed range gives
                // a negative width, and that flips the sign of every generated load.
                string Distribuidas_str = linha.Split(new string[2] { "(", ")" }, StringSplitOptions.RemoveEmptyEntries)[1];
                double x_inicial = double.Parse(Distribuidas_str.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries)[0]);

                double x_final = double.Parse(Distribuidas_str.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries)[1]);

                double módulo = x_final - x_inicial;

                // delta
                double modulo_reduzido = módulo / tamanho_discretização;

                string vetorial = linha.Split(new string[] { "=" }, StringSplitOptions.RemoveEmptyEntries)[1];
                string[] vetorial_reduzido = vetorial.Split(new string[] { ",", "[", "]", " ", ";" }, StringSplitOptions.RemoveEmptyEntries);
                vetorial_reduzido[0] = (modulo_reduzido * double.Parse(vetorial_reduzido[0])).ToString();
                vetorial_reduzido[1] = (modulo_reduzido * double.Parse(vetorial_reduzido[1])).ToString();
                vetorial_reduzido[2] = (modulo_reduzido * double.Parse(vetorial_reduzido[2])).ToString();
                // The closing ';' keeps the generated lines separable by the ';' splitter used
                // later in parsing.
                vetorial = "[" + string.Join(",", vetorial_reduzido) + "];";

                int j = 0;
                foreach (var aux in array_auxiliar)
                {
                    string adesivo_aux = "F(" + (x_inicial + (j + 0.500000) * modulo_reduzido).ToString() + ") = " + vetorial;

                    array_auxiliar[j] = adesivo_aux;

                    j++;
                }
                // Replaces the element of the array being enumerated. This is allowed for arrays,
                // and the foreach keeps reading the original values by index.
                lista[i] = string.Join("\n", array_auxiliar);
            }
            i++;
        }
        adesivo = string.Join("\n", lista);
        return adesivo;
    }
}
