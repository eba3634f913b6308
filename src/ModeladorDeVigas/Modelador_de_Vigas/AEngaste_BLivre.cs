using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media.Media3D;

namespace Modelador_de_Vigas
{
    class AEngaste_BLivre
    {
        public static Dictionary<string, bool> dict_estado = new Dictionary<string, bool>();
        /// <summary>
        /// Splits the text into forces and moments, adds the support reactions at x = 0 and x = L
        /// into the load dictionaries, and then finds the maximum bending moment. The returned
        /// array holds the four reaction vectors, then (position, largest bending moment, 0).
        /// </summary>
        public Vector3D[] calcula_A(double L, string texto, Dictionary<string, bool> dict_estados)
        {
            // The static field is overwritten on every call, so it holds the state dictionary from
            // the most recent call across all instances.
            dict_estado = dict_estados;
            Métodos_Comuns métodos = new Métodos_Comuns();
            string[] pacote_separado = separa_forca_momento(texto);
            Dictionary<double, Vector3D>[] pacote_dicionario = métodos.criaDicionarios(pacote_separado, dict_estado);
            Dictionary<double, Vector3D> dicForcas = pacote_dicionario[0];
            Dictionary<double, Vector3D> dicMomentos = pacote_dicionario[1];


            // The reactions must be computed before they are merged into dicForcas and
            // dicMomentos. Otherwise they would be summed into their own equilibrium.
            Vector3D[] reações = calcula_reacao(L, dicForcas, dicMomentos);

            // Adds to an existing load at the same position instead of calling Add, which would
            // throw on a duplicate key.
            if (dicForcas.ContainsKey(0))
                dicForcas[0] = dicForcas[0] + reações[0];
            else
                dicForcas.Add(0, reações[0]);

            if (dicForcas.ContainsKey(L))
                dicForcas[L] = dicForcas[L] + reações[2];
            else
                dicForcas.Add(L, reações[2]);

            // The moment reaction at the fixed end is summed into any moment already at x = 0.
            if (dicMomentos.ContainsKey(0))
            {
                dicMomentos[0] += reações[1];
            }
            else
                dicMomentos.Add(0, reações[1]);
            Critérios_de_Falhas C = new Critérios_de_Falhas();
            double[] retorno = C.maxTensãoFletora(dicForcas,dicMomentos);
            Vector3D maxTensãoFlexão_E_posição = new Vector3D(retorno[0],retorno[1],0);
            Vector3D[] retorno_total = { reações[0] , reações[1] , reações[2], reações[3], maxTensãoFlexão_E_posição };
            return retorno_total;
        }

        /// <summary>
        /// Returns { forces, moments }, each one "args;args;..." with "F(" / "M(" and the first ')'
        /// removed. Example: "F(2, -10) ; M(3, 5)" becomes { "2,-10;", "3,5;" }.
        /// </summary>
        public string[] separa_forca_momento(string texto)
        {
            // Removes all spaces first, so the "F(" and "M(" markers match even when spaces are
            // typed inside them.
            texto = string.Join("", texto.Split(' '));


            string[] separador_Momento = { "M(" };// Vetor com as diferentes variáveis presente no texto
            string[] separador_Força = { "F(" };
            string[] separadors_texto = { ";", "\n","\r"};

            // Splitting on "F(" leaves chunks that may still run on into a following "M(...)". The
            // loop below cuts each chunk at "M(", then at ';' or a line break.
            string[] pacote_forca = texto.Split(separador_Força, StringSplitOptions.RemoveEmptyEntries);
            string[] pacote_momento = texto.Split(separador_Momento, StringSplitOptions.RemoveEmptyEntries);
            int i = 0;

            if(texto.Contains("F("))
            {
                foreach (string var in pacote_forca)
                {
                    string head = var.Split(separador_Momento, StringSplitOptions.RemoveEmptyEntries)[0];
                    // Verifica se esse pedaçõ de texto é referente a essa variável
                    if (!head.Contains("M(") & !var.StartsWith("M(") & head.Trim(';', '\n', '\r') != "")
                    {
                        string pertencente = head.Split(separadors_texto, StringSplitOptions.RemoveEmptyEntries)[0];
                        int j = 1;
                        foreach (char c in pertencente)
                        {
                            // j is 1-based, so Substring(0, j - 1) + Substring(j) removes only the
                            // first ')'.
                            if (c == ')')
                            {
                                // Recorta essa parte da variável.
                                pertencente = pertencente.Substring(0, j - 1) + pertencente.Substring(j);
                                break;
                            }
                            j++;
                        }

                        pacote_forca[i] = pertencente;
                    }
                    else
                    {
                        pacote_forca[i] = "APAGAR!";
                    }
                    i++;
                }
            }

            else if (pacote_forca.Length > 0)
            {
                pacote_forca[0] = "APAGAR!";
            }
                

            int k = 0;
            if(texto.Contains("M("))
            {
                foreach (string var in pacote_momento)
                {
                    string head = var.Split(separador_Força, StringSplitOptions.RemoveEmptyEntries)[0];
                    // Verifica se esse pedaçõ de texto é referente a essa variável
                    if (!head.Contains("F(") & !var.StartsWith("F(") & head.Trim(';', '\n', '\r') != "")
                    {
                        string pertencente = head.Split(separadors_texto, StringSplitOptions.RemoveEmptyEntries)[0];
                        int j = 1;
                        foreach (char c in pertencente)
                        {
                            if (c == ')')
                            {
                                // Recorta essa parte da variável.
                                pertencente = pertencente.Substring(0, j - 1) + pertencente.Substring(j);
                                break;
                            }
                            j++;
                        }

                        pacote_momento[k] = pertencente;
                    }
                    else
                    {
                        pacote_momento[k] = "APAGAR!";
                    }
                    k++;
                }
            }

            else if (pacote_momento.Length > 0)
            {
                pacote_momento[0] = "APAGAR!";
            }
            

            // Every kept entry gets a trailing ';', so a non-empty result always ends with ';'.
            string[] pacote_retorno = { "", "" };

            foreach (string var in pacote_forca)
            {
                if (var != "APAGAR!")
                {
                    pacote_retorno[0] += var + ";";
                }
            }
            foreach (string var in pacote_momento)
            {
                if (var != "APAGAR!")
                {
                    pacote_retorno[1] += var + ";";
                }
            }
            return pacote_retorno;
        }

        /// <summary>
        /// The moment arm is measured from x = 0. Example: a force (0,-10,0) at x = 2 gives r×F =
        /// (2,0,0)×(0,-10,0) = (0,0,-20), so the moment reaction gains +20 on Z, and the force
        /// reaction gains (0,10,0).
        /// </summary>
        public Vector3D[] calcula_reacao(double L, Dictionary<double, Vector3D> dicForcas, Dictionary<double, Vector3D> dicMomentos)
        {
            Vector3D reação_força_A = new Vector3D(0, 0, 0);
            Vector3D reação_momento_A = new Vector3D(0, 0, 0);

            foreach (KeyValuePair<double, Vector3D> kvp in dicForcas)
            {
                // Distância em relação a origem X = 0 onde esta localizado o apoiado A.
                Vector3D local = new Vector3D(kvp.Key, 0, 0);
                Vector3D aplicação = kvp.Value;

                Vector3D momento = Vector3D.CrossProduct(local, aplicação);

                // Calculo das reações de apoio, a soma de todas as forças aplicadas com as reações de apoio precisam ser iguais a zero. 
                reação_força_A -= kvp.Value;
                reação_momento_A.X -= momento.X;
                reação_momento_A.Y -= momento.Y;
                reação_momento_A.Z -= momento.Z;
            }
            // Applied pure moments have no arm, so they are subtracted directly to keep the total
            // moment at zero.
            foreach (KeyValuePair<double, Vector3D> kvp in dicMomentos)
            {
                // Calculo as reações de apoio, soma de todos os momentos precisam resultar em zero.
                reação_momento_A.X -= kvp.Value.X;
                reação_momento_A.Y -= kvp.Value.Y;
                reação_momento_A.Z -= kvp.Value.Z;
            }

            // Slots 2 and 3 are always zero here. The caller reads slots 0 and 1 for this support
            // layout.
            Vector3D[] retorno = { reação_força_A, reação_momento_A , new Vector3D(0, 0, 0), new Vector3D(0, 0, 0) };
            return retorno;
        }
    }
}
