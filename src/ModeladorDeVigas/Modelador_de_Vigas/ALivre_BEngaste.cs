using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media.Media3D;

namespace Modelador_de_Vigas
{
    class ALivre_BEngaste
    {
        public static Dictionary<string, bool> dict_estado = new Dictionary<string, bool>();
        /// <summary>
        /// Same flow as calcula_A, but with the reactions taken about x = L. The returned array
        /// holds the four reaction vectors, then (position, largest bending moment, 0).
        /// </summary>
        public Vector3D[] calcula_B(double L, string texto, Dictionary<string, bool> dict_estados)
        {
            // The static field is replaced on every call and is shared by all instances.
            dict_estado = dict_estados;
            Métodos_Comuns métodos = new Métodos_Comuns();
            string[] pacote_separado = separa_forca_momento(texto);

            Dictionary<double, Vector3D>[] pacote_dicionario = métodos.criaDicionarios(pacote_separado, dict_estado);
            Dictionary<double, Vector3D> dicForcas = pacote_dicionario[0];
            Dictionary<double, Vector3D> dicMomentos = pacote_dicionario[1];

            // The reactions must be computed before they are merged into the load dictionaries, or
            // they would count toward their own balance.
            Vector3D[] reações = calcula_reacao(L, dicForcas, dicMomentos);
            // Adds to an existing entry at the same position, because Add would throw on a
            // duplicate key.
            if (dicForcas.ContainsKey(0))
                dicForcas[0] = dicForcas[0] + reações[0];
            else
                dicForcas.Add(0, reações[0]);
            if (dicForcas.ContainsKey(L))
                dicForcas[L] = dicForcas[L] + reações[2];
            else
                dicForcas.Add(L, reações[2]);

            // The moment reaction at the fixed end B is summed into any moment already at x = L.
            if (dicMomentos.ContainsKey(L))
            {
                dicMomentos[L] += reações[3];
            }
            else
                dicMomentos.Add(L, reações[3]);
            Critérios_de_Falhas C = new Critérios_de_Falhas();
            double[] retorno = C.maxTensãoFletora(dicForcas, dicMomentos);
            Vector3D maxTensãoFlexão_E_posição = new Vector3D(retorno[0], retorno[1], 0);
            Vector3D[] retorno_total = { reações[0], reações[1], reações[2], reações[3], maxTensãoFlexão_E_posição };
            return retorno_total;
        }

        /// <summary>
        /// Same parsing as AEngaste_BLivre.separa_forca_momento. Example: "F(2,-10);M(3,5)" gives {
        /// "2,-10;", "3,5;" }.
        /// </summary>
        public string[] separa_forca_momento(string texto)
        {
            texto = string.Join("", texto.Split(' '));


            string[] separador_Momento = { "M(" };// Vetor com as diferentes variáveis presente no texto
            string[] separador_Força = { "F(" };
            string[] separadors_texto = { ";", "\n", "\r" };

            // Each "F(" chunk may still contain a following "M(...)". It is cut at "M(", then at
            // ';' or a line break, before use.
            string[] pacote_forca = texto.Split(separador_Força, StringSplitOptions.RemoveEmptyEntries);
            string[] pacote_momento = texto.Split(separador_Momento, StringSplitOptions.RemoveEmptyEntries);
            int i = 0;

            if (texto.Contains("F("))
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
                            // j counts from 1, so the splice removes exactly the first ')'.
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
                // With no "F(" present, entry 0, if any, is the whole text, so it is marked to be dropped.
                pacote_forca[0] = "APAGAR!";
            }


            int k = 0;
            if (texto.Contains("M("))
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
        /// The arm is measured from x = L, where B sits. Example: L = 5 and a force (0,-10,0) at x
        /// = 3 give r = (-2,0,0), r×F = (0,0,20), so the moment reaction gets -20 on Z.
        /// </summary>
        public Vector3D[] calcula_reacao(double L, Dictionary<double, Vector3D> dicForcas, Dictionary<double, Vector3D> dicMomentos)
        {
            Vector3D reação_força_B = new Vector3D(0, 0, 0);
            Vector3D reação_momento_B = new Vector3D(0, 0, 0);

            foreach (KeyValuePair<double, Vector3D> kvp in dicForcas)
            {
                Vector3D local = new Vector3D(kvp.Key - L, 0, 0);
                Vector3D aplicação = kvp.Value;

                Vector3D momento = Vector3D.CrossProduct(local, aplicação);

                // Calculo das reações de apoio, a soma de todas as forças aplicadas com as reações de apoio precisam ser iguais a zero. 
                reação_força_B -= kvp.Value;
                reação_momento_B.X -= momento.X;
                reação_momento_B.Y -= momento.Y;
                reação_momento_B.Z -= momento.Z;
            }
            // Pure moments carry no arm and are subtracted directly so that the moments sum to
            // zero.
            foreach (KeyValuePair<double, Vector3D> kvp in dicMomentos)
            {
                // Calculo as reações de apoio, soma de todos os momentos precisam resultar em zero.
                reação_momento_B.X -= kvp.Value.X;
                reação_momento_B.Y -= kvp.Value.Y;
                reação_momento_B.Z -= kvp.Value.Z;
            }

            // Slots 0 and 1 are always zero. The caller reads slots 2 and 3 for this support
            // layout.
            Vector3D[] retorno = { new Vector3D(0, 0, 0), new Vector3D(0, 0, 0), reação_força_B, reação_momento_B };
            return retorno;
        }
    }
}
