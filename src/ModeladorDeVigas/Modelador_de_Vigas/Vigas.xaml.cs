/*
 * Window code for a beam modeler: the user builds a text list of point loads, distributed loads
 * and moments in a rich text box, and chooses a support type for end A and for end B. On
 * calculate, the pair of support labels picks one of eight solver routines. Each routine computes
 * reactions, turns the load text into force and moment maps keyed by position, and adds the
 * reactions at x = 0 and x = L. It then fills the bending-moment and shear grids and writes them
 * to the files "MF" and "Q" in the working directory. The moment grid rows are parsed back into
 * numbers and turned into a chart point list stored in the static Globals. Number parsing and
 * formatting depend on the "." decimal separator the constructor sets on the UI thread.
 */
using Modelador_de_Vigas;
using Modelador_de_Vigas.Viga_Horizontal;
using OxyPlot;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Media3D;
using TiposDeDados;

namespace Modelador_de_Vigas
{
    /// <summary>
    /// Interação lógica para Vigas.xam
    /// </summary>
    public partial class Vigas : System.Windows.Window
    {
        #region Propriedades


        const int MAX_RECURSIVE_CALLS = 100;
        /// <summary>
        /// Static, so it is shared by every Vigas window in the process; each constructor run adds
        /// one.
        /// </summary>
        static int ctr = 0;

        #endregion

        #region Construtor
        public Vigas()
        {
            InitializeComponent();
            ctr++;

            // CurrentCulture is cloned because the thread's culture object may be read-only, and a
            // clone can be changed. Only the decimal separator is replaced. This makes
            // Double.Parse and ToString on this thread use ".", so a length typed as "2.5" parses
            // as 2.5 under any regional setting. The grid-row parsing in pontos_grid_Fletor also
            // relies on this separator.
            System.Globalization.CultureInfo customCulture = (System.Globalization.CultureInfo)System.Threading.Thread.CurrentThread.CurrentCulture.Clone();
            customCulture.NumberFormat.NumberDecimalSeparator = ".";
            System.Threading.Thread.CurrentThread.CurrentCulture = customCulture;

            // A very small Block line height keeps the appended load lines tightly spaced in the
            // rich text box.
            richtext_forcas.SetValue(Block.LineHeightProperty, 0.1);
            // Creates or empties "MF" and "Q" at window start. A new window therefore also empties
            // the files that any other open window wrote, because the paths are relative to the
            // shared working directory.
            CriaArquivosTemporários();
        }


        /// <summary>
        /// Reads the file "updatelog" from the working directory and splits every line on tab, CR
        /// and LF, dropping empty pieces. It joins all pieces with no separator and compares the
        /// result to a fixed word, showing a message box on mismatch. Example: a file holding
        /// "upd&lt;tab&gt;ater" yields the pieces "upd" and "ater", which join to "updater" and
        /// match. A missing file makes the open throw FileNotFoundException, and this method does
        /// not catch it.
        /// </summary>
        public void ConfereCredenciais()
        {
            string path_log = @"updatelog";
            List<string> credencial_log = new List<string>();
            string[] delimiter_log = { "\t", "\n", "\r" };

            string credencial_true = "updater";
            string credencial_file = "N";

            IEnumerable<string> lines = File.ReadLines(path_log);
            using (StreamReader sr = new StreamReader(path_log))
            {
                while (!sr.EndOfStream)
                {
                    string line = sr.ReadLine();
                    // RemoveEmptyEntries lets blank lines and repeated tabs contribute nothing to
                    // the joined string.
                    credencial_log.AddRange(line.Split(delimiter_log, StringSplitOptions.RemoveEmptyEntries));
                }
                sr.Close();
            }

            credencial_file = string.Join("", credencial_log);

            if (credencial_true != credencial_file)
            {
                MessageBox.Show("FASF");
            }
            else
            {

            }
        }
        #endregion

        #region Classes

        /// <summary>
        /// Takes a fresh snapshot of the end-B restraint boxes, the material radio buttons and the
        /// y-sign box, and stores them under fixed keys that the solvers and criaDicionarios look
        /// up. Each calculation path calls it again, so it always reflects the current UI. The
        /// (bool) cast throws InvalidOperationException if any control reports a null
        /// (indeterminate) IsChecked.
        /// </summary>
        Dictionary<string, bool> controle_estado()
        {

            bool bool_Rx = (bool)B_Rx_checkBox1.IsChecked;
            bool bool_Ry = (bool)B_Ry_checkBox1.IsChecked;
            bool bool_Rz = (bool)B_Rz_checkBox1.IsChecked;
            bool bool_Mx = (bool)B_Mx_checkBox1.IsChecked;
            bool bool_My = (bool)B_My_checkBox1.IsChecked;
            bool bool_Mz = (bool)B_Mz_checkBox1.IsChecked;
            bool bool_ductil_radioButton = (bool)ductil_radioButton1.IsChecked;
            bool bool_fragil = (bool)fragil_radioButton1.IsChecked;
            bool bool_sinal_desenho = (bool)sinal_força_y_checkbox1.IsChecked;
            Dictionary<string, bool> checkbox = new Dictionary<string, bool>();
            // Dictionary.Add throws on a duplicate key, so each of these nine keys must stay
            // distinct.
            checkbox.Add("B_Rx", bool_Rx);
            checkbox.Add("B_Ry", bool_Ry);
            checkbox.Add("B_Rz", bool_Rz);
            checkbox.Add("B_Mx", bool_Mx);
            checkbox.Add("B_My", bool_My);
            checkbox.Add("B_Mz", bool_Mz);
            checkbox.Add("ductil", bool_ductil_radioButton);
            checkbox.Add("fragil", bool_fragil);
            checkbox.Add("sinalY", bool_sinal_desenho);

            return checkbox;
        }

        /// <summary>
        /// Builds one point-load line "F(position) = [x, y, z]; " with the typed value in the
        /// component matching the combo text and zeros elsewhere. Example: position 250, force 100
        /// and direction "y" give "F(250) = [0,100, 0]; ". Only an exact match to one of the three
        /// labels produces text; any other combo text appends an empty string. The values are
        /// inserted unchecked, so a bad number only surfaces later, when the text is parsed during
        /// calculation.
        /// </summary>
        private void adicionar_forca_button_Click(object sender, RoutedEventArgs e)
        {

            string texto_add = "";

            if (direcao_forca_comboBox1.Text == "x [normal]")
            {
                texto_add = "F(" + ponto_forca_Copy2.Text + ") = [" + forca_textBox1.Text + ", 0, 0]; \n";
            }

            if (direcao_forca_comboBox1.Text == "y")
            {
                texto_add = "F(" + ponto_forca_Copy2.Text + ") = [0," + forca_textBox1.Text + ", 0]; \n";
            }

            if (direcao_forca_comboBox1.Text == "z")
            {
                texto_add = "F(" + ponto_forca_Copy2.Text + ") = [0, 0, " + forca_textBox1.Text + "]; \n";
            }

            richtext_forcas.AppendText(texto_add);
        }

        /// <summary>
        /// Appends one distributed load as "W(start, end) = [x, y, z]; ", in the direction chosen in
        /// the distributed-load combo box.
        /// </summary>
        private void adicionar_forcaDistribuida_button_Click(object sender, RoutedEventArgs e)
        {
            string texto_add = "";

            if (direcao_forcaDistribuida_comboBox1.Text == "x [normal]")
            {
                texto_add = "W(" + pontoA_forcaDistribuida_Copy2.Text + ", " + pontoB_forcaDistribuida_Copy2.Text + ") = [" + forca_Distribuida_textBox1.Text + ", 0, 0]; \n";
            }

            if (direcao_forcaDistribuida_comboBox1.Text == "y")
            {
                texto_add = "W(" + pontoA_forcaDistribuida_Copy2.Text + ", " + pontoB_forcaDistribuida_Copy2.Text + ") = [0," + forca_Distribuida_textBox1.Text + ", 0]; \n";
            }

            if (direcao_forcaDistribuida_comboBox1.Text == "z")
            {
                texto_add = "W(" + pontoA_forcaDistribuida_Copy2.Text + ", " + pontoB_forcaDistribuida_Copy2.Text + ") = [0, 0, " + forca_Distribuida_textBox1.Text + "]; \n";
            }

            richtext_forcas.AppendText(texto_add);
        }

        /// <summary>
        /// Builds one moment line "M(position) = [x, y, z]; ". Only the y component reacts to the
        /// sign box: when it is checked, a "-" is put before the typed value, so 50 becomes
        /// "[0,-50, 0]". The x label here is "x [torção]", not the "x [normal]" used for forces.
        /// </summary>
        private void adicionar_momemento_button_Click(object sender, RoutedEventArgs e)
        {
            string texto_add = "";

            if (direcao_momento_comboBox1.Text == "x [torção]")
            {
                texto_add = "M(" + ponto_momento_textBox1.Text + ") = [" + momento_textBox1.Text + ", 0, 0]; \n";
            }

            if (direcao_momento_comboBox1.Text == "y")
            {
                // The sign is applied to the text itself, so the stored line already carries the
                // flipped value.
                texto_add = (sinal_força_y_checkbox1.IsChecked == true) ? "M(" + ponto_momento_textBox1.Text + ") = [0,-" + momento_textBox1.Text + ", 0]; \n" : "M(" + ponto_momento_textBox1.Text + ") = [0," + momento_textBox1.Text + ", 0]; \n";
            }

            if (direcao_momento_comboBox1.Text == "z")
            {
                texto_add = "M(" + ponto_momento_textBox1.Text + ") = [0, 0, " + momento_textBox1.Text + "]; \n";
            }

            richtext_forcas.AppendText(texto_add);
        }

        /// <summary>
        /// Reads the whole FlowDocument text between ContentStart and ContentEnd. It hands that
        /// text and the beam length to Métodos_Comuns.ForçasDistribuidas and returns the result.
        /// Every solver routine gets its loads only through this method, so the rich text box is
        /// the single source of loads.
        /// </summary>
        private string get_texto_força_momento(double L_parcial)
        {
            Métodos_Comuns metodos_comuns = new Métodos_Comuns();
            TextRange text_range = new TextRange(richtext_forcas.Document.ContentStart, richtext_forcas.Document.ContentEnd);
            string texto_força_momento = text_range.Text;
            texto_força_momento = metodos_comuns.ForçasDistribuidas(texto_força_momento, L_parcial);

            return texto_força_momento;
        }

        /// <summary>
        /// Runs the full calculation and refreshes both chart frames. Any exception, including a
        /// length that does not parse, is shown in a message box.
        /// </summary>
        private void calcular_button_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Any exception from parsing or from the solvers skips both Refresh calls, so the
                // chart frames keep their previous content.
                calcular_tensões_button_Click(sender, e);
                // The refreshes come after the calculation has rewritten "MF" and "Q" and set
                // Globals.Points.
                PaginaGraficosCortantes.Refresh();
                PaginaGraficosFletores.Refresh();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }


        /// <summary>
        /// Simply supported case. The solver result is rounded per component; index 0 and 2 hold
        /// the reactions at A and B, 1 the torsion at A and 3 is zero. The reactions from
        /// calcula_reacao are then added to the load maps at x = 0 and x = L before the shear and
        /// moment tables are built.
        /// </summary>
        private Vector3D[] calculaReaçõesBiApoio(double L_parcial)
        {
            BiApoiado biApoiado = new BiApoiado();
            Métodos_Comuns metodos_comuns = new Métodos_Comuns();
            string texto_força_momento = get_texto_força_momento(L_parcial);
            Vector3D[] reacoes_testes = biApoiado.calcula_A_B(L_parcial, texto_força_momento, controle_estado());
            // The text-based solver must return at least four vectors. Each is rounded, and this
            // array is what ends up in the reaction grid.
            reacoes_testes = new Vector3D[] { metodos_comuns.Arredonda_Vector3D(reacoes_testes[0]), metodos_comuns.Arredonda_Vector3D(reacoes_testes[1]), metodos_comuns.Arredonda_Vector3D(reacoes_testes[2]), metodos_comuns.Arredonda_Vector3D(reacoes_testes[3]) };
            string[] lista_forcas_e_momentos = biApoiado.separa_forca_momento(texto_força_momento);
            // criaDicionarios returns two maps: index 0 holds forces by position and index 1 holds
            // moments by position. Both are rebuilt from the same text the solver used.
            Dictionary<double, Vector3D>[] ditz = metodos_comuns.criaDicionarios(lista_forcas_e_momentos, controle_estado());

            Dictionary<double, Vector3D> dicForças = ditz[0];
            Dictionary<double, Vector3D> dicMomentos = ditz[1];

            // A second reaction solve works on the maps. Its result is added to the diagrams,
            // while the rounded text-based result above is only displayed.
            Vector3D[] reacoes = biApoiado.calcula_reacao(L_parcial, dicForças, dicMomentos);

            // soma adds to a point load already entered at exactly 0 or at L.
            VigaHiperestatica.soma(dicForças, 0, reacoes[0]);
            VigaHiperestatica.soma(dicForças, L_parcial, reacoes[2]);
            // The only moment reaction of a simply supported beam is the torsion at A.
            VigaHiperestatica.soma(dicMomentos, 0, reacoes[1]);

            // The reactions must already be in the maps at this point, otherwise the shear and
            // moment tables would not close at the supports.
            FletoresCortates_Listagem_e_TXT(dicForças, dicMomentos);

            // Must run after the grids are filled, because it parses momentos_dataGrid rows.
            GraficoFletores();

            return reacoes_testes;
        }

        /// <summary>
        /// Builds the bending-moment and shear tables from the load maps. Each table is keyed by
        /// position and holds two vectors, index 0 for just before the point and index 1 for just
        /// after. Magnitudes for both tables come from the same modulo method. It fills the two
        /// grids and writes the same rows to "MF" and "Q" with " # " between fields. The grid ID
        /// starts at 0, but the text ID is taken after the increment, so the first grid row 0
        /// appears as ID 1 in the file.
        /// </summary>
        private void FletoresCortates_Listagem_e_TXT(Dictionary<double, Vector3D> dicForças, Dictionary<double, Vector3D> dicMomentos)
        {
            Critérios_de_Falhas falhas = new Critérios_de_Falhas();
            Métodos_Comuns metodos_comuns = new Métodos_Comuns();
            Dictionary<double, Vector3D[]> momentos_fletores = falhas.MomentosFletores(dicForças, dicMomentos);
            Dictionary<double, Vector3D[]> cortantes_fletores = falhas.Cortantes(dicForças, dicMomentos);


            Dictionary<double, double[]> momentos_fletores_modulo = falhas.modulo_dos_momentos_fletores(momentos_fletores);
            Dictionary<double, double[]> cortantes_fletores_modulo = falhas.modulo_dos_momentos_fletores(cortantes_fletores);


            // Clearing first makes a new calculation replace the rows instead of appending to the
            // previous ones.
            momentos_dataGrid.Items.Clear();
            cortantes_dataGrid.Items.Clear();

            List<string> txt_MF = new List<string>();
            // The embedded "\n" makes the header take two physical lines in the file.
            txt_MF.Add("Momentos fletores" + "\n" + "ID, m_antes, m_depois, modulo_antes, modulo_depois");
            int id = 0;

            foreach (KeyValuePair<double, Vector3D[]> keyValue in momentos_fletores)
            {
                // The order and names of these anonymous-type properties set the text of its
                // ToString, which pontos_grid_Fletor splits by these exact names. Renaming or
                // reordering them changes which token is read as which value.
                momentos_dataGrid.Items.Add(new { ID = id, pos = keyValue.Key, M_antes = metodos_comuns.Arredonda_Vector3D( keyValue.Value[0]), M_Depois = metodos_comuns.Arredonda_Vector3D(keyValue.Value[1]), modulo_antes = metodos_comuns.Arredonda_Double(momentos_fletores_modulo[keyValue.Key][0]), modulo_depois = metodos_comuns.Arredonda_Double(momentos_fletores_modulo[keyValue.Key][1]) });
                id++;

                var pos = keyValue.Key;
                var M_antes = metodos_comuns.Arredonda_Vector3D(keyValue.Value[0]);
                var M_Depois = metodos_comuns.Arredonda_Vector3D(keyValue.Value[1]);
                var modulo_antes = metodos_comuns.Arredonda_Double(momentos_fletores_modulo[keyValue.Key][0]);
                var modulo_depois = metodos_comuns.Arredonda_Double(momentos_fletores_modulo[keyValue.Key][1]);

                // The vectors are formatted with the current culture, which uses "," between
                // components once the decimal separator is ".".
                txt_MF.Add(string.Format("{0} # {1} # {2} # {3} # {4} # {5}", id, pos, M_antes, M_Depois, modulo_antes, modulo_depois));
            }

            List<string> txt_Q = new List<string>();
            txt_Q.Add("Cortantes" + "\n" + "ID, q_antes, q_depois, modulo_antes, modulo_depois");
            id = 0;

            foreach (KeyValuePair<double, Vector3D[]> keyValue in cortantes_fletores)
            {
                // pontos_grid_Cortante splits this row's ToString using the Q_antes and Q_Depois
                // names, so these names must match its split list.
                cortantes_dataGrid.Items.Add(new { ID = id, pos = keyValue.Key, Q_antes = metodos_comuns.Arredonda_Vector3D(keyValue.Value[0]), Q_Depois = metodos_comuns.Arredonda_Vector3D(keyValue.Value[1]), modulo_antes = metodos_comuns.Arredonda_Double(cortantes_fletores_modulo[keyValue.Key][0]), modulo_depois = metodos_comuns.Arredonda_Double(cortantes_fletores_modulo[keyValue.Key][1]) });
                id++;

                var pos = keyValue.Key;
                var Q_antes = metodos_comuns.Arredonda_Vector3D(keyValue.Value[0]);
                var Q_Depois = metodos_comuns.Arredonda_Vector3D(keyValue.Value[1]);
                var modulo_antes = metodos_comuns.Arredonda_Double(cortantes_fletores_modulo[keyValue.Key][0]);
                var modulo_depois = metodos_comuns.Arredonda_Double(cortantes_fletores_modulo[keyValue.Key][1]);

                txt_Q.Add(string.Format("{0} # {1} # {2} # {3} # {4} # {5}", id, pos, Q_antes, Q_Depois, modulo_antes, modulo_depois));
            }

            // The files are emptied and then written whole before this method returns, so the
            // chart pages refreshed next read the complete tables.
            CriaArquivosTemporários();

            string path_MF = @"MF";
            // WriteAllLines replaces the whole file content, writing each list entry as one line.
            File.WriteAllLines(path_MF, txt_MF);
            string path_Q = @"Q";
            File.WriteAllLines(path_Q, txt_Q);

        }

        /// <summary>
        /// Makes sure the files "MF" and "Q" exist and are empty. The paths are relative, so they
        /// land in the current working directory.
        /// </summary>
        public void CriaArquivosTemporários()
        {
            // Both paths are relative, so every window in the same working directory shares these
            // files.
            string path_MF = @"MF";
            string path_Q = @"Q";

            // WriteAllText with an empty string creates the file or truncates it to zero length.
            File.WriteAllText(path_MF, String.Empty);
            // File.Create truncates again and returns an open stream. Closing it at once releases
            // the handle so the later WriteAllLines calls can open the file.
            File.Create(path_MF).Close();

            File.WriteAllText(path_Q, String.Empty);
            File.Create(path_Q).Close();
        }

        /// <summary>
        /// Copies the checkbox state into the static Globals.eixoY_sinal, so code outside this
        /// window sees the same sign choice. controle_estado reads the checkbox directly instead of
        /// this flag.
        /// </summary>
        private void sinal_força_y_checkbox_Checked(object sender, RoutedEventArgs e)
        {
            (Globals.eixoY_sinal) = (sinal_força_y_checkbox1.IsChecked == true) ? Globals.eixoY_sinal = true : Globals.eixoY_sinal = false;

        }

        /// <summary>
        /// UseShellExecute hands the address to the operating system shell, which opens it in the
        /// default browser; without it, Process.Start would try to run the address as a program.
        /// </summary>
        private void abre_pagina(object sender, RoutedEventArgs e)
        {
            Process.Start(new ProcessStartInfo("https://www.facebook.com/ExampleBeamStudio") { UseShellExecute = true });
        }

        /// <summary>
        /// Fixed at A, free at B. The reactions at A are added at x = 0 and the (zero) one at L is
        /// added at L, each to any load already there.
        /// </summary>
        private Vector3D[] calculaReações_AEngaste_BLivre(double L_parcial)
        {
            // Same pipeline as the simply supported case, with calcula_A as the text-based solver.
            AEngaste_BLivre aEngaste_BLivre = new AEngaste_BLivre();
            Métodos_Comuns metodos_comuns = new Métodos_Comuns();
            string texto_força_momento = get_texto_força_momento(L_parcial);
            Vector3D[] reacoes_testes = aEngaste_BLivre.calcula_A(L_parcial, texto_força_momento, controle_estado());
            reacoes_testes = new Vector3D[] { metodos_comuns.Arredonda_Vector3D(reacoes_testes[0]), metodos_comuns.Arredonda_Vector3D(reacoes_testes[1]), metodos_comuns.Arredonda_Vector3D(reacoes_testes[2]), metodos_comuns.Arredonda_Vector3D(reacoes_testes[3]) };
            string[] lista_forcas_e_momentos = aEngaste_BLivre.separa_forca_momento(texto_força_momento);
            Dictionary<double, Vector3D>[] ditz = metodos_comuns.criaDicionarios(lista_forcas_e_momentos, controle_estado());

            Dictionary<double, Vector3D> dicForças = ditz[0];
            Dictionary<double, Vector3D> dicMomentos = ditz[1];
            Vector3D[] reacoes = aEngaste_BLivre.calcula_reacao(L_parcial, dicForças, dicMomentos);

            VigaHiperestatica.soma(dicForças, 0, reacoes[0]);
            VigaHiperestatica.soma(dicForças, L_parcial, reacoes[2]);
            // The moment at A is taken from the rounded text-based result (reacoes_testes[1]), not
            // from the map-based calcula_reacao.
            VigaHiperestatica.soma(dicMomentos, 0, reacoes_testes[1]);
            FletoresCortates_Listagem_e_TXT(dicForças, dicMomentos);
            GraficoFletores();
            return reacoes_testes;
        }

        /// <summary>
        /// Free at A, fixed at B, the mirror of the cantilever fixed at A: the force and moment
        /// reactions (indexes 2 and 3) go in at x = L.
        /// </summary>
        private Vector3D[] calculaReações_ALivre_BEngaste(double L_parcial)
        {
            // calcula_B is the text-based solver for this case, and it must return at least four
            // vectors.
            ALivre_BEngaste aLivre_BEngaste = new ALivre_BEngaste();
            Métodos_Comuns metodos_comuns = new Métodos_Comuns();

            string texto_força_momento = get_texto_força_momento(L_parcial);
            Vector3D[] reacoes_testes = aLivre_BEngaste.calcula_B(L_parcial, texto_força_momento, controle_estado());
            reacoes_testes = new Vector3D[] { metodos_comuns.Arredonda_Vector3D(reacoes_testes[0]), metodos_comuns.Arredonda_Vector3D(reacoes_testes[1]), metodos_comuns.Arredonda_Vector3D(reacoes_testes[2]), metodos_comuns.Arredonda_Vector3D(reacoes_testes[3]) };

            string[] lista_forcas_e_momentos = aLivre_BEngaste.separa_forca_momento(texto_força_momento);
            Dictionary<double, Vector3D>[] ditz = metodos_comuns.criaDicionarios(lista_forcas_e_momentos, controle_estado());

            Dictionary<double, Vector3D> dicForças = ditz[0];
            Dictionary<double, Vector3D> dicMomentos = ditz[1];
            Vector3D[] reacoes = aLivre_BEngaste.calcula_reacao(L_parcial, dicForças, dicMomentos);

            // The free end at 0 can carry a user load, so the (zero) reaction is added to it.
            VigaHiperestatica.soma(dicForças, 0, reacoes[0]);
            VigaHiperestatica.soma(dicForças, L_parcial, reacoes[2]);
            // Index 3 holds the fixed-end moment at B and is placed at x = L; no moment is added
            // at the free end A.
            VigaHiperestatica.soma(dicMomentos, L_parcial, reacoes[3]);
            FletoresCortates_Listagem_e_TXT(dicForças, dicMomentos);
            GraficoFletores();
            return reacoes_testes;
        }

        /// <summary>
        /// Both ends are fixed. começa must return at least five vectors; all five are rounded, but
        /// only indexes 0 to 3 appear in the reaction grid. The diagram reactions come from
        /// calcula_sobreposição on the maps, with forces at indexes 0 and 2 and moments at 1 and 3.
        /// </summary>
        private Vector3D[] calculaReações_BiEngaste(double L_parcial)
        {
            BiEngastado biEngastado = new BiEngastado();
            Métodos_Comuns metodos_comuns = new Métodos_Comuns();

            string texto_força_momento = get_texto_força_momento(L_parcial);
            Vector3D[] reacoes_testes = biEngastado.começa(L_parcial, texto_força_momento, controle_estado());
            reacoes_testes = new Vector3D[] { metodos_comuns.Arredonda_Vector3D(reacoes_testes[0]), metodos_comuns.Arredonda_Vector3D(reacoes_testes[1]), metodos_comuns.Arredonda_Vector3D(reacoes_testes[2]), metodos_comuns.Arredonda_Vector3D(reacoes_testes[3]), metodos_comuns.Arredonda_Vector3D(reacoes_testes[4]) };

            string[] lista_forcas_e_momentos = biEngastado.separa_forca_momento(texto_força_momento);
            Dictionary<double, Vector3D>[] ditz = metodos_comuns.criaDicionarios(lista_forcas_e_momentos, controle_estado());

            Dictionary<double, Vector3D> dicForças = ditz[0];
            Dictionary<double, Vector3D> dicMomentos = ditz[1];
            // The result is indexed up to 3 below, so calcula_sobreposição must return at least
            // four vectors.
            var reacoes = biEngastado.calcula_sobreposição(L_parcial, dicForças, dicMomentos);

            // soma adds to a force or moment the user already placed at exactly 0 or L.
            VigaHiperestatica.soma(dicForças, 0, reacoes[0]);
            VigaHiperestatica.soma(dicForças, L_parcial, reacoes[2]);

            // Unlike the simply supported and cantilever cases, moments are added at both x = 0
            // and x = L.
            VigaHiperestatica.soma(dicMomentos, 0, reacoes[1]);
            VigaHiperestatica.soma(dicMomentos, L_parcial, reacoes[3]);

            FletoresCortates_Listagem_e_TXT(dicForças, dicMomentos);
            GraficoFletores();
            return reacoes_testes;
        }

        /// <summary>
        /// Fixed at A, roller at B. Same five-vector text solve and superposition solve as the
        /// doubly fixed case, with moments added at both ends as returned by the solver.
        /// </summary>
        private Vector3D[] calculaReações_AEngaste_BRolete(double L_parcial)
        {
            AEngaste_BRolete aEngaste_BRolete = new AEngaste_BRolete();
            Métodos_Comuns metodos_comuns = new Métodos_Comuns();

            string texto_força_momento = get_texto_força_momento(L_parcial);
            Vector3D[] reacoes_testes = aEngaste_BRolete.começa(L_parcial, texto_força_momento, controle_estado());
            reacoes_testes = new Vector3D[] { metodos_comuns.Arredonda_Vector3D(reacoes_testes[0]), metodos_comuns.Arredonda_Vector3D(reacoes_testes[1]), metodos_comuns.Arredonda_Vector3D(reacoes_testes[2]), metodos_comuns.Arredonda_Vector3D(reacoes_testes[3]), metodos_comuns.Arredonda_Vector3D(reacoes_testes[4]) };

            string[] lista_forcas_e_momentos = aEngaste_BRolete.separa_forca_momento(texto_força_momento);
            Dictionary<double, Vector3D>[] ditz = metodos_comuns.criaDicionarios(lista_forcas_e_momentos, controle_estado());

            Dictionary<double, Vector3D> dicForças = ditz[0];
            Dictionary<double, Vector3D> dicMomentos = ditz[1];
            var reacoes = aEngaste_BRolete.calcula_sobreposição(L_parcial, dicForças, dicMomentos);

            // Forces at 0 and L and moments at 0 and L use the same index layout as BiEngastado: 0
            // and 2 for forces, 1 and 3 for moments.
            VigaHiperestatica.soma(dicForças, 0, reacoes[0]);
            VigaHiperestatica.soma(dicForças, L_parcial, reacoes[2]);

            VigaHiperestatica.soma(dicMomentos, 0, reacoes[1]);
            VigaHiperestatica.soma(dicMomentos, L_parcial, reacoes[3]);

            FletoresCortates_Listagem_e_TXT(dicForças, dicMomentos);
            GraficoFletores();
            return reacoes_testes;
        }

        /// <summary>
        /// Fixed at A, roller at B with x left free, which matches the B checkbox preset that
        /// clears B_Rx. The pipeline matches calculaReações_AEngaste_BRolete apart from the solver
        /// class.
        /// </summary>
        private Vector3D[] calculaReações_AEngaste_BRolMovel(double L_parcial)
        {
            AEngaste_BRolMovel aEngaste_BRolMovel = new AEngaste_BRolMovel();
            Métodos_Comuns metodos_comuns = new Métodos_Comuns();
            string texto_força_momento = get_texto_força_momento(L_parcial);
            Vector3D[] reacoes_testes = aEngaste_BRolMovel.começa(L_parcial, texto_força_momento, controle_estado());
            reacoes_testes = new Vector3D[] { metodos_comuns.Arredonda_Vector3D(reacoes_testes[0]), metodos_comuns.Arredonda_Vector3D(reacoes_testes[1]), metodos_comuns.Arredonda_Vector3D(reacoes_testes[2]), metodos_comuns.Arredonda_Vector3D(reacoes_testes[3]), metodos_comuns.Arredonda_Vector3D(reacoes_testes[4]) };
            string[] lista_forcas_e_momentos = aEngaste_BRolMovel.separa_forca_momento(texto_força_momento);
            Dictionary<double, Vector3D>[] ditz = metodos_comuns.criaDicionarios(lista_forcas_e_momentos, controle_estado());
            Dictionary<double, Vector3D> dicForças = ditz[0];
            Dictionary<double, Vector3D> dicMomentos = ditz[1];
            // controle_estado is passed to the text solver but not to calcula_sobreposição, so the
            // map-based reactions get no checkbox state.
            var reacoes = aEngaste_BRolMovel.calcula_sobreposição(L_parcial, dicForças, dicMomentos);

            VigaHiperestatica.soma(dicForças, 0, reacoes[0]);
            VigaHiperestatica.soma(dicForças, L_parcial, reacoes[2]);

            VigaHiperestatica.soma(dicMomentos, 0, reacoes[1]);
            VigaHiperestatica.soma(dicMomentos, L_parcial, reacoes[3]);

            FletoresCortates_Listagem_e_TXT(dicForças, dicMomentos);
            GraficoFletores();
            return reacoes_testes;
        }

        /// <summary>
        /// Roller fixed in x at A, fixed at B. Same pipeline as the other statically indeterminate
        /// cases, with ARolete_BEngaste as the solver.
        /// </summary>
        private Vector3D[] calculaReações_ARolete_BEngaste(double L_parcial)
        {
            ARolete_BEngaste aRolete_BEngaste = new ARolete_BEngaste();
            Métodos_Comuns metodos_comuns = new Métodos_Comuns();

            string texto_força_momento = get_texto_força_momento(L_parcial);
            Vector3D[] reacoes_testes = aRolete_BEngaste.começa(L_parcial, texto_força_momento, controle_estado());
            reacoes_testes = new Vector3D[] { metodos_comuns.Arredonda_Vector3D(reacoes_testes[0]), metodos_comuns.Arredonda_Vector3D(reacoes_testes[1]), metodos_comuns.Arredonda_Vector3D(reacoes_testes[2]), metodos_comuns.Arredonda_Vector3D(reacoes_testes[3]), metodos_comuns.Arredonda_Vector3D(reacoes_testes[4]) };

            string[] lista_forcas_e_momentos = aRolete_BEngaste.separa_forca_momento(texto_força_momento);
            Dictionary<double, Vector3D>[] ditz = metodos_comuns.criaDicionarios(lista_forcas_e_momentos, controle_estado());

            Dictionary<double, Vector3D> dicForças = ditz[0];
            Dictionary<double, Vector3D> dicMomentos = ditz[1];
            var reacoes = aRolete_BEngaste.calcula_sobreposição(L_parcial, dicForças, dicMomentos);

            // A moment is still added at x = 0 with whatever the solver returns at index 1 for the
            // roller end.
            VigaHiperestatica.soma(dicForças, 0, reacoes[0]);
            VigaHiperestatica.soma(dicForças, L_parcial, reacoes[2]);

            VigaHiperestatica.soma(dicMomentos, 0, reacoes[1]);
            VigaHiperestatica.soma(dicMomentos, L_parcial, reacoes[3]);

            FletoresCortates_Listagem_e_TXT(dicForças, dicMomentos);
            GraficoFletores();
            return reacoes_testes;
        }

        /// <summary>
        /// Roller free in x at A, fixed at B. Same pipeline as calculaReações_ARolete_BEngaste with
        /// ARolMovel_BEngaste as the solver.
        /// </summary>
        private Vector3D[] calculaReações_ARolMovel_BEngaste(double L_parcial)
        {
            ARolMovel_BEngaste aRolMovel_BEngaste = new ARolMovel_BEngaste();
            Métodos_Comuns metodos_comuns = new Métodos_Comuns();

            string texto_força_momento = get_texto_força_momento(L_parcial);
            Vector3D[] reacoes_testes = aRolMovel_BEngaste.começa(L_parcial, texto_força_momento, controle_estado());
            reacoes_testes = new Vector3D[] { metodos_comuns.Arredonda_Vector3D(reacoes_testes[0]), metodos_comuns.Arredonda_Vector3D(reacoes_testes[1]), metodos_comuns.Arredonda_Vector3D(reacoes_testes[2]), metodos_comuns.Arredonda_Vector3D(reacoes_testes[3]), metodos_comuns.Arredonda_Vector3D(reacoes_testes[4]) };

            string[] lista_forcas_e_momentos = aRolMovel_BEngaste.separa_forca_momento(texto_força_momento);
            Dictionary<double, Vector3D>[] ditz = metodos_comuns.criaDicionarios(lista_forcas_e_momentos, controle_estado());
            Dictionary<double, Vector3D> dicForças = ditz[0];
            Dictionary<double, Vector3D> dicMomentos = ditz[1];
            var reacoes = aRolMovel_BEngaste.calcula_sobreposição(L_parcial, dicForças, dicMomentos);

            // soma merges each reaction into any user load placed at exactly 0 or L, so a load at
            // the support is not lost.
            VigaHiperestatica.soma(dicForças, 0, reacoes[0]);
            VigaHiperestatica.soma(dicForças, L_parcial, reacoes[2]);

            VigaHiperestatica.soma(dicMomentos, 0, reacoes[1]);
            VigaHiperestatica.soma(dicMomentos, L_parcial, reacoes[3]);

            FletoresCortates_Listagem_e_TXT(dicForças, dicMomentos);
            GraficoFletores();
            return reacoes_testes;
        }

        /// <summary>
        /// Parses the beam length and picks a solver by the exact Text of both support combo boxes,
        /// accents included. It then formats the first four result vectors into the reaction grid
        /// rows for A and B. If no branch matches, testes stays empty and testes[0] throws
        /// IndexOutOfRangeException, which calcular_button_Click shows in a message box. For
        /// example, "Rolete (fixo em x)" at A with "Livre" at B reaches no branch.
        /// </summary>
        private void calcular_tensões_button_Click(object sender, RoutedEventArgs e)
        {
            Métodos_Comuns metodos_comuns = new Métodos_Comuns();
            Critérios_de_Falhas falhas = new Critérios_de_Falhas();

            Vector3D[] testes = new Vector3D[0];
            // Parsed with the thread culture set in the constructor; text that is not a number
            // throws FormatException before any file or grid is touched.
            double L_parcial = Double.Parse(Comprimento_text_box1.Text);

            if (comboBox_vinculo_A.Text == "Rolete (fixo em x)" && comboBox_vinculo_B.Text == "Rolete (móvel em x)")
            {
                testes = calculaReaçõesBiApoio(L_parcial);
            }

            else if (comboBox_vinculo_A.Text == "Rolete (fixo em x)" && comboBox_vinculo_B.Text == "Engaste")
            {
                testes = calculaReações_ARolete_BEngaste(L_parcial);
            }

            // This "if" starts a second chain, so the first pair of tests and the rest are checked
            // independently. The pairs are disjoint, so at most one branch runs.
            if (comboBox_vinculo_A.Text == "Rolete (móvel em x)" && comboBox_vinculo_B.Text == "Engaste")
            {
                testes = calculaReações_ARolMovel_BEngaste(L_parcial);
            }

            else if (comboBox_vinculo_A.Text == "Engaste" && comboBox_vinculo_B.Text == "Livre")
            {
                testes = calculaReações_AEngaste_BLivre(L_parcial);
            }

            else if (comboBox_vinculo_A.Text == "Engaste" && comboBox_vinculo_B.Text == "Rolete (fixo em x)")
            {
                testes = calculaReações_AEngaste_BRolete(L_parcial);
            }

            else if (comboBox_vinculo_A.Text == "Engaste" && comboBox_vinculo_B.Text == "Engaste")
            {
                testes = calculaReações_BiEngaste(L_parcial);
            }

            else if (comboBox_vinculo_A.Text == "Engaste" && comboBox_vinculo_B.Text == "Rolete (móvel em x)")
            {

                testes = calculaReações_AEngaste_BRolMovel(L_parcial);
            }

            else if (comboBox_vinculo_A.Text == "Livre" && comboBox_vinculo_B.Text == "Engaste")
            {
                testes = calculaReações_ALivre_BEngaste(L_parcial);
            }

            // Each component gets its own line with an i, j or k suffix. Forces are labelled N and
            // moments N.mm. The fifth vector from the five-result solvers is not shown.
            string RA = testes[0].X.ToString() + "i N\n" + testes[0].Y.ToString() + "j N\n" + testes[0].Z.ToString() + "k N\n";
            string MA = testes[1].X.ToString() + "i N.mm\n" + testes[1].Y.ToString() + "j N.mm\n" + testes[1].Z.ToString() + "k N.mm\n";

            string RB = testes[2].X.ToString() + "i N\n" + testes[2].Y.ToString() + "j N\n" + testes[2].Z.ToString() + "k N\n";
            string MB = testes[3].X.ToString() + "i N.mm\n" + testes[3].Y.ToString() + "j N.mm\n" + testes[3].Z.ToString() + "k N.mm\n";

            Forças_E_Reações_dataGrid.Items.Clear();

            Forças_E_Reações_dataGrid.Items.Add(new
            {
                Ponto = "A",
                Vínculo = comboBox_vinculo_A.Text,
                Posição = 0,
                Reação_N = RA,
                Estado_Reação_Nmm = MA
            });

            // A's position is the literal 0, while B's position is the raw length text, so B shows
            // exactly what was typed.
            Forças_E_Reações_dataGrid.Items.Add(new
            {
                Ponto = "B",
                Vínculo = comboBox_vinculo_B.Text,
                Posição = Comprimento_text_box1.Text,
                Reação_N = RB,
                Estado_Reação_Nmm = MB,
            });
            #endregion
        }

        /// <summary>
        /// Rebuilds numbers from momentos_dataGrid by splitting each row's anonymous-object
        /// ToString. Example: "{ ID = 0, pos = 250, M_antes = 1,2,3, M_Depois = 4,5,6, modulo_antes
        /// = 3.74, modulo_depois = 8.77 }" splits into "0,", "250,", "1,2,3,", "4,5,6,", "3.74,"
        /// and "8.77". The trailing comma is then cut, giving key 0 and the vector (250, 3.74,
        /// 8.77), that is position, magnitude before and magnitude after. Each vector must stay a
        /// single token with no spaces for the indexes 4 and 5 to hold.
        /// </summary>
        private Dictionary<double, Vector3D> pontos_grid_Fletor()
        {

            Dictionary<double, Vector3D> dict_Forca_pontos = new Dictionary<double, Vector3D>();
            string[] split = { " ", "=", "ID", "pos", "M_antes", "M_Depois", "modulo_antes", "modulo_depois", "{", "}" };
            int atualiza = 0;


            // The first pass only counts the rows, so that the string array can be sized exactly.
            foreach (var item in momentos_dataGrid.Items)
            {
                atualiza++;
            }

            string[] values_calc = new string[atualiza];
            string[] values;
            int i = 0;
            double ID;
            double Pos;
            double y;
            double z;

            foreach (var item in momentos_dataGrid.Items)
            {
                values_calc[i] = item.ToString();
                i++;
            }

            i = 0;
            foreach (string items in values_calc)
            {
                values = items.Split(split, StringSplitOptions.RemoveEmptyEntries);
                // Cutting the last character removes the comma that follows each value except the
                // final one; values[5] has none, so it is parsed whole.
                ID = Double.Parse(values[0].Substring(0, values[0].Length - 1));
                Pos = Double.Parse(values[1].Substring(0, values[1].Length - 1));
                y = Double.Parse(values[4].Substring(0, values[4].Length - 1));

                z = Double.Parse(values[5]);

                Vector3D forca_componente = new Vector3D(Pos, y, z);
                // Keys are grid IDs, which rise by one per row, so Add does not meet a duplicate.
                dict_Forca_pontos.Add(ID, forca_componente);

            }

            return dict_Forca_pontos;
        }

        /// <summary>
        /// Turns the parsed moment grid into chart data. Positions come from X, the magnitude
        /// before each point from Y, and the magnitude after from Z. coordenadas_fletor_max
        /// receives all three lists, while GerarListaPontos receives only the positions and the
        /// before-magnitudes. The resulting points are stored as OxyPlot DataPoints in the static
        /// Globals together with a title, and the same points are also returned.
        /// </summary>
        private List<Ponto2D> GraficoFletores()
        {

            InitializeComponent();

            Critérios_de_Falhas falhas = new Critérios_de_Falhas();

            Dictionary<double, Vector3D> dict = pontos_grid_Fletor();
            // Pontos has a fixed size of 10000, so a grid with more rows would throw
            // IndexOutOfRangeException in the loop below.
            double[] Pontos = new double[10000];

            List<double> Fletor_X = new List<double>();
            List<double> Fletor_Z = new List<double>();
            List<double> positionsX = new List<double>();
            int i = 0;

            foreach (KeyValuePair<double, Vector3D> k_dict in dict)
            {
                Pontos[i] = k_dict.Key;
                positionsX.Add(k_dict.Value.X);
                Fletor_X.Add((k_dict.Value.Y));
                Fletor_Z.Add(k_dict.Value.Z);
                i++;
            }
            List<double> cordenadas_fletor_maximo_num = falhas.coordenadas_fletor_max(positionsX, Fletor_X, Fletor_Z)[0];

            // coordenadas_fletor_max is evaluated a second time to take element 1, the list of
            // positions.
            List<double> positionX = falhas.coordenadas_fletor_max(positionsX, Fletor_X, Fletor_Z)[1];
            List<Ponto2D> pontos = falhas.GerarListaPontos(positionsX, Fletor_X);

            i = 0;
            List<OxyPlot.DataPoint> points = new List<OxyPlot.DataPoint>();
            foreach (Ponto2D item in pontos)
            {

                DataPoint point = new DataPoint(item.X, item.Y);
                points.Add(point);
                i++;
            }

            // Globals is static, so the points stay there for other code to read until the next
            // calculation replaces them.
            Globals.Points = points;
            Globals.Title = "Funciona";

            return pontos;
        }

        /// <summary>
        /// Parses cortantes_dataGrid exactly as pontos_grid_Fletor parses the moment grid,
        /// splitting on the Q_antes and Q_Depois names. The result maps each row ID to (position,
        /// magnitude before, magnitude after).
        /// </summary>
        Dictionary<double, Vector3D> pontos_grid_Cortante()
        {
            Dictionary<double, Vector3D> dict_Forca_pontos = new Dictionary<double, Vector3D>();
            string[] split = { " ", "=", "ID", "pos", "Q_antes", "Q_Depois", "modulo_antes", "modulo_depois", "{", "}" };
            int atualiza = 0;


            foreach (var item in cortantes_dataGrid.Items)
            {
                atualiza++;
            }

            string[] values_calc = new string[atualiza];
            string[] values;
            int i = 0;
            double ID;
            double Pos;
            double y;
            double z;

            foreach (var item in cortantes_dataGrid.Items)
            {
                values_calc[i] = item.ToString();
                i++;
            }

            i = 0;
            foreach (string items in values_calc)
            {
                values = items.Split(split, StringSplitOptions.RemoveEmptyEntries);
                ID = Double.Parse(values[0].Substring(0, values[0].Length - 1));
                Pos = Double.Parse(values[1].Substring(0, values[1].Length - 1));
                // The index layout matches the moment parser: 0 is the ID, 1 the position, 4 the
                // magnitude before and 5 the magnitude after.
                y = Double.Parse(values[4].Substring(0, values[4].Length - 1));

                z = Double.Parse(values[5]);

                Vector3D forca_componente = new Vector3D(Pos, y, z);
                dict_Forca_pontos.Add(ID, forca_componente);

            }

            return dict_Forca_pontos;
        }



        private void FS_textBox_TextChanged(object sender, TextChangedEventArgs e)
        {

        }

        #region Eventos
        private void momentos_dataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }

        private void MainFrame_ContentRendered(object sender, EventArgs e)
        {
            // "as" yields null when the frame holds no Page, instead of throwing.
            Page currentPage = vista2Dframe.Content as Page;
        }


        #region ComboBox_Vinculos

        /// <summary>
        /// Reads the selected item of both support combo boxes and redraws the 2D beam. A
        /// ComboBoxItem's ToString gives "System.Windows.Controls.ComboBoxItem: " followed by its
        /// content, so that prefix is stripped for the four known labels, and any other item keeps
        /// the full string. It throws NullReferenceException if either box has no selection or if
        /// the frame does not hold a VigaImagem2D.
        /// </summary>
        private void AtualizaDesenho2D()
        {

            Modelador_de_Vigas.Interface.VigaImagem2D testes = vista2Dframe.Content as Modelador_de_Vigas.Interface.VigaImagem2D;
            string v_colocado = comboBox_vinculo_A.SelectedItem.ToString();
            string v2_colocado = comboBox_vinculo_B.SelectedItem.ToString();


            if (v_colocado == "System.Windows.Controls.ComboBoxItem: Rolete (fixo em x)")
            {
                v_colocado = "Rolete (fixo em x)";
            }

            if (v_colocado == "System.Windows.Controls.ComboBoxItem: Rolete (móvel em x)")
            {
                v_colocado = "Rolete (móvel em x)";
            }

            if (v_colocado == "System.Windows.Controls.ComboBoxItem: Engaste")
            {
                v_colocado = "Engaste";
            }

            if (v_colocado == "System.Windows.Controls.ComboBoxItem: Livre")
            {
                v_colocado = "Livre";
            }

            if (v2_colocado == "System.Windows.Controls.ComboBoxItem: Rolete (móvel em x)")
            {
                v2_colocado = "Rolete (móvel em x)";
            }
            if (v2_colocado == "System.Windows.Controls.ComboBoxItem: Rolete (fixo em x)")
            {
                v2_colocado = "Rolete (fixo em x)";
            }

            if (v2_colocado == "System.Windows.Controls.ComboBoxItem: Engaste")
            {
                v2_colocado = "Engaste";
            }

            if (v2_colocado == "System.Windows.Controls.ComboBoxItem: Livre")
            {
                v2_colocado = "Livre";
            }

            // Receives the A label first and the B label second.
            testes.constroiDesenho(v_colocado, v2_colocado);
        }


        /// <summary>
        /// The IsLoaded check skips selection events raised while the window is still being built,
        /// when the other controls may not be ready. The null check covers a cleared selection.
        /// </summary>
        private void comboBox_vinculo_A_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (comboBox_vinculo_A.IsLoaded)
            {
                if (comboBox_vinculo_A.SelectedItem != null)
                {

                    string v_colocado = comboBox_vinculo_A.SelectedItem.ToString();

                    // The fixed roller restrains all three force directions and no moments.
                    if (v_colocado == "System.Windows.Controls.ComboBoxItem: Rolete (fixo em x)")
                    {
                        A_Rx_checkBox1.IsChecked = true;
                        A_Ry_checkBox1.IsChecked = true;
                        A_Rz_checkBox1.IsChecked = true;
                        A_Mx_checkBox1.IsChecked = false;
                        A_My_checkBox1.IsChecked = false;
                        A_Mz_checkBox1.IsChecked = false;
                    }

                    // A fixed end restrains every force and moment component.
                    if (v_colocado == "System.Windows.Controls.ComboBoxItem: Engaste")
                    {
                        A_Rx_checkBox1.IsChecked = true;
                        A_Ry_checkBox1.IsChecked = true;
                        A_Rz_checkBox1.IsChecked = true;
                        A_Mx_checkBox1.IsChecked = true;
                        A_My_checkBox1.IsChecked = true;
                        A_Mz_checkBox1.IsChecked = true;
                    }

                    // No branch handles "Rolete (móvel em x)" on side A, so picking it leaves the
                    // A boxes as they were.
                    if (v_colocado == "System.Windows.Controls.ComboBoxItem: Livre")
                    {
                        A_Rx_checkBox1.IsChecked = false;
                        A_Ry_checkBox1.IsChecked = false;
                        A_Rz_checkBox1.IsChecked = false;
                        A_Mx_checkBox1.IsChecked = false;
                        A_My_checkBox1.IsChecked = false;
                        A_Mz_checkBox1.IsChecked = false;
                    }


                    AtualizaDesenho2D();
                }


            }
        }

        /// <summary>
        /// Same checkbox presets for end B, plus the sliding roller. These B boxes are the ones
        /// controle_estado reads for the solvers.
        /// </summary>
        private void comboBox_vinculo_B_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (comboBox_vinculo_B.IsLoaded)
            {
                if (comboBox_vinculo_B.SelectedItem != null)
                {

                    string v_colocado = comboBox_vinculo_B.SelectedItem.ToString();

                    if (v_colocado == "System.Windows.Controls.ComboBoxItem: Rolete (fixo em x)")
                    {
                        B_Rx_checkBox1.IsChecked = true;
                        B_Ry_checkBox1.IsChecked = true;
                        B_Rz_checkBox1.IsChecked = true;
                        B_Mx_checkBox1.IsChecked = false;
                        B_My_checkBox1.IsChecked = false;
                        B_Mz_checkBox1.IsChecked = false;
                    }

                    if (v_colocado == "System.Windows.Controls.ComboBoxItem: Engaste")
                    {
                        B_Rx_checkBox1.IsChecked = true;
                        B_Ry_checkBox1.IsChecked = true;
                        B_Rz_checkBox1.IsChecked = true;
                        B_Mx_checkBox1.IsChecked = true;
                        B_My_checkBox1.IsChecked = true;
                        B_Mz_checkBox1.IsChecked = true;
                    }

                    if (v_colocado == "System.Windows.Controls.ComboBoxItem: Livre")
                    {
                        B_Rx_checkBox1.IsChecked = false;
                        B_Ry_checkBox1.IsChecked = false;
                        B_Rz_checkBox1.IsChecked = false;
                        B_Mx_checkBox1.IsChecked = false;
                        B_My_checkBox1.IsChecked = false;
                        B_Mz_checkBox1.IsChecked = false;
                    }

                    // The sliding roller releases only the x force, leaving y and z forces
                    // restrained.
                    if (v_colocado == "System.Windows.Controls.ComboBoxItem: Rolete (móvel em x)")
                    {
                        B_Rx_checkBox1.IsChecked = false;
                        B_Ry_checkBox1.IsChecked = true;
                        B_Rz_checkBox1.IsChecked = true;
                        B_Mx_checkBox1.IsChecked = false;
                        B_My_checkBox1.IsChecked = false;
                        B_Mz_checkBox1.IsChecked = false;
                    }

                    // Runs last, so the drawing follows the already-updated restraint boxes.
                    AtualizaDesenho2D();
                }

            }

        }
        #endregion
        #region Eventos




        #region TextBox e ComboBox - Lista forças e momentos
        /// <summary>
        /// These text and selection handlers have empty bodies; the values they watch are read only
        /// when a button is clicked.
        /// </summary>
        private void textBox_TextChanged_1(object sender, TextChangedEventArgs e)
        {


        }

        public void comprimento_TextChanged_1(object sender, TextChangedEventArgs e)
        {

        }

        private void forca_TextChanged_1(object sender, TextChangedEventArgs e)
        {

        }

        private void forca_comboBox_SelectionChanged_1(object sender, SelectionChangedEventArgs e)
        {

        }


        private void momento_comboBox_SelectionChanged_1(object sender, SelectionChangedEventArgs e)
        {

        }

        private void ponto_forca_TextChanged_1(object sender, TextChangedEventArgs e)
        {

        }
        #endregion

        #region Eventos

        /// <summary>
        /// Typing in the load list has no immediate effect; the text is read as a whole by
        /// get_texto_força_momento.
        /// </summary>
        private void lista_forcas_TextChanged(object sender, TextChangedEventArgs e)
        {
        }

        private void cortantes_dataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }

        private void W_textBox1_TextChanged(object sender, TextChangedEventArgs e)
        {

        }

        /// <summary>
        /// The checked state of this box is not read by any calculation in this class.
        /// </summary>
        private void DuasVigas_checkbox_Checked(object sender, RoutedEventArgs e)
        {

        }

        private void Perfil_comboBox_SelectionChanged_1(object sender, SelectionChangedEventArgs e)
        {

        }

        private void Perfis_comboBox_SelectionChanged_1(object sender, SelectionChangedEventArgs e)
        {

        }



        #endregion

        #endregion



        private void AssociaçãoPerfis_comboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }

        private void MenuArquivo_Click(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Opens an independent second window with its own controls. Its constructor empties the
        /// shared "MF" and "Q" files and increments the static counter, while this window stays
        /// open.
        /// </summary>
        private void NovoDocumento_Click(object sender, RoutedEventArgs e)
        {
            new Vigas().Show();
        }
        #endregion
    }
}
