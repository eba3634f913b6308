using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media.Media3D;

namespace Modelador_de_Vigas.Viga_Horizontal
{
    /// <summary>
    /// Statically indeterminate beam with support A at x = 0 and support B at x = L, solved by
    /// superposition: the compatibility of deflection and rotation at the supports, EI constant.
    /// The subclasses say which end holds the axial force (x) and which end is fixed; the y and z
    /// forces are held at both ends.
    /// </summary>
    abstract class VigaHiperestatica
    {
        protected abstract bool A_Engaste { get; }
        protected abstract bool B_Engaste { get; }
        protected abstract bool A_FixoEmX { get; }
        protected abstract bool B_FixoEmX { get; }

        /// <summary>
        /// Returns the force and moment reactions at A, the force and moment reactions at B, then
        /// (position, value, 0) of the largest bending moment of the loads with the reactions.
        /// </summary>
        public Vector3D[] começa(double L, string texto, Dictionary<string, bool> estados)
        {
            Métodos_Comuns métodos = new Métodos_Comuns();
            Dictionary<double, Vector3D>[] pacote_dicionario = métodos.criaDicionarios(separa_forca_momento(texto), estados);
            Dictionary<double, Vector3D> dicForças = pacote_dicionario[0];
            Dictionary<double, Vector3D> dicMomentos = pacote_dicionario[1];

            // The reactions are computed before they are merged into the loads.
            Vector3D[] reações = calcula_sobreposição(L, dicForças, dicMomentos);
            soma(dicForças, 0, reações[0]);
            soma(dicMomentos, 0, reações[1]);
            soma(dicForças, L, reações[2]);
            soma(dicMomentos, L, reações[3]);

            double[] fletor_max = new Critérios_de_Falhas().maxTensãoFletora(dicForças, dicMomentos);
            return new Vector3D[] { reações[0], reações[1], reações[2], reações[3], new Vector3D(fletor_max[0], fletor_max[1], 0) };
        }

        /// <summary>
        /// The same split as AEngaste_BLivre.separa_forca_momento: { forces, moments }.
        /// </summary>
        public string[] separa_forca_momento(string texto)
        {
            return new AEngaste_BLivre().separa_forca_momento(texto);
        }

        /// <summary>
        /// Returns { force at A, moment at A, force at B, moment at B }, in the convention of the
        /// loads: with them added at x = 0 and x = L, forces and moments sum to zero.
        /// </summary>
        public Vector3D[] calcula_sobreposição(double L, Dictionary<double, Vector3D> dicForças, Dictionary<double, Vector3D> dicMomentos)
        {
            Vector3D força_A = new Vector3D(0, 0, 0);
            Vector3D momento_A = new Vector3D(0, 0, 0);
            Vector3D força_B = new Vector3D(0, 0, 0);
            Vector3D momento_B = new Vector3D(0, 0, 0);

            // esforço normal: P·b/L em A e P·a/L em B quando as duas extremidades prendem x
            foreach (var f in dicForças)
            {
                double[] parte = reparte(L, f.Key, f.Value.X, A_FixoEmX, B_FixoEmX);
                força_A.X -= parte[0];
                força_B.X -= parte[1];
            }
            // torção: do mesmo modo entre as extremidades engastadas
            foreach (var m in dicMomentos)
            {
                double[] parte = reparte(L, m.Key, m.Value.X, A_Engaste, B_Engaste);
                momento_A.X -= parte[0];
                momento_B.X -= parte[1];
            }

            // flexão no plano xy (Fy com Mz); no plano xz (Fz com My) r × F dá -x·Fz em y, por
            // isso My entra e sai com o sinal trocado
            double[] xy = flexão(L, dicForças.Select(f => (f.Key, f.Value.Y)), dicMomentos.Select(m => (m.Key, m.Value.Z)));
            double[] xz = flexão(L, dicForças.Select(f => (f.Key, f.Value.Z)), dicMomentos.Select(m => (m.Key, -m.Value.Y)));
            força_A.Y = xy[0];
            momento_A.Z = xy[1];
            força_B.Y = xy[2];
            momento_B.Z = xy[3];
            força_A.Z = xz[0];
            momento_A.Y = -xz[1];
            força_B.Z = xz[2];
            momento_B.Y = -xz[3];

            return new Vector3D[] { força_A, momento_A, força_B, momento_B };
        }

        // Share of a load at x = a taken by A and by B: by the lever rule when both ends hold it,
        // else whole by the one end that does.
        static double[] reparte(double L, double a, double valor, bool prendeA, bool prendeB)
        {
            if (prendeA && prendeB)
                return new double[] { valor * (L - a) / L, valor * a / L };
            return prendeA ? new double[] { valor, 0 } : new double[] { 0, valor };
        }

        /// <summary>
        /// One bending plane: transverse loads P at a and couples C at c, where the moment of P
        /// about x = 0 is +a·P. Returns { V_A, K_A, V_B, K_B } (forces and couples at A and B).
        /// With the bending moment M(x) = V_A·x - K_A + Σ P·(x - a) - Σ C of the loads left of x,
        /// EI·v'' = M, v(0) = 0 and EI·v'(0) = θ: v(L) = 0, v'(L) = 0 at a fixed B or M(L) = 0 at
        /// a pinned B, and θ = 0 at a fixed A or K_A = 0 at a pinned A.
        /// </summary>
        double[] flexão(double L, IEnumerable<(double x, double valor)> cargas, IEnumerable<(double x, double valor)> binários)
        {
            // integrais até L do momento das cargas: I1 = ∫M, I2 = ∫(L - s)·M, e M(L)
            double I1 = 0, I2 = 0, M_L = 0, soma_cargas = 0;
            foreach (var p in cargas)
            {
                double d = L - p.x;
                I1 += p.valor * d * d / 2;
                I2 += p.valor * d * d * d / 6;
                M_L += p.valor * d;
                soma_cargas += p.valor;
            }
            foreach (var c in binários)
            {
                double d = L - c.x;
                I1 -= c.valor * d;
                I2 -= c.valor * d * d / 2;
                M_L -= c.valor;
            }

            // linhas [V_A, K_A, θ | lado direito] de v(L) = 0 e da condição em B; resolve-se V_A
            // com K_A (coluna 1) em A engastado, onde θ = 0, ou com θ (coluna 2) em A rotulado
            double[] flecha_L = { L * L * L / 6, -L * L / 2, L, -I2 };
            double[] condição_B = B_Engaste ? new double[] { L * L / 2, -L, 1, -I1 } : new double[] { L, -1, 0, -M_L };
            int j = A_Engaste ? 1 : 2;
            double det = flecha_L[0] * condição_B[j] - flecha_L[j] * condição_B[0];
            double V_A = (flecha_L[3] * condição_B[j] - flecha_L[j] * condição_B[3]) / det;
            double K_A = A_Engaste ? (flecha_L[0] * condição_B[3] - flecha_L[3] * condição_B[0]) / det : 0;

            double V_B = -(V_A + soma_cargas);
            double K_B = M_L + V_A * L - K_A;
            return new double[] { V_A, K_A, V_B, K_B };
        }

        internal static void soma(Dictionary<double, Vector3D> dicionario, double x, Vector3D valor)
        {
            if (dicionario.ContainsKey(x))
                dicionario[x] = dicionario[x] + valor;
            else
                dicionario.Add(x, valor);
        }
    }
}
