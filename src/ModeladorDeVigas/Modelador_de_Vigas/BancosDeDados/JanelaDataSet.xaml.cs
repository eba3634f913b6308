/*
 * Loads a table of steel section profiles from an XML file into a WPF data grid and lets the user
 * filter its rows by section type. The constructor shows the whole table. The filter button builds
 * one row-filter clause for each checked box and passes them to filtroLetras, which reads the file
 * again and shows only rows matching any clause. No data set is kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.IO;
using System.Reflection;
using System.Data;

namespace Modelador_de_Vigas.BancosDeDados
{
    /// <summary>
    /// Interaction logic for JanelaDataSet.xaml
    /// </summary>
    public partial class JanelaDataSet : Window
    {
        public JanelaDataSet()
        {
            InitializeComponent();

            DataSet dataSet = new DataSet();

            // Finds the folder of the running assembly, cuts its last folder off, and appends the
            // table's relative path, so C:\App\bin becomes C:\App\Tabelas\AISC\AISC_metrico.xml.
            var caminho = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            int LastOccurence = caminho.LastIndexOf('\\');
            caminho = caminho.Substring(0, LastOccurence) + @"\Tabelas\AISC\AISC_metrico.xml";
            dataSet.ReadXml(caminho);

            // Only the table named "Table1" from the read data set is shown.
            DataTable dataTable = dataSet.Tables["Table1"];
            dataGrid.ItemsSource = new DataView(dataTable);
        }

        public void filtroLetras(string[] filtros)
        {
            DataSet dataSet = new DataSet();

            // The file is read again on every call, so the filter always runs on a freshly loaded
            // table.
            var caminho = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            int LastOccurence = caminho.LastIndexOf('\\');
            caminho = caminho.Substring(0, LastOccurence) + @"\Tabelas\AISC\AISC_metrico.xml";
            dataSet.ReadXml(caminho);

            DataTable dataTable = dataSet.Tables["Table1"];
            dataGrid.ItemsSource = new DataView(dataTable);

            string primarykey = "EDI_Std_Nomenclature (métrico)";
            // The key is set only when the column exists; setting it throws if that column holds
            // duplicate or null values.
            if(dataTable.Columns[primarykey] != null)
            {
                dataTable.PrimaryKey = new DataColumn[] { dataTable.Columns[primarykey] };
            }

            dataGrid.ItemsSource = new DataView(dataTable);

            DataView dataView = new DataView(dataTable);
            // The clauses are combined with "or", so a row shows if its Type matches any checked
            // box; for example, W and HP give "Type = 'W' or Type = 'HP'".
            dataView.RowFilter = String.Join(" or ", filtros);
            dataGrid.ItemsSource = dataView;
        }

        private void filtrar_button_Click(object sender, RoutedEventArgs e)
        {
            // Each clause compares the Type column with a quoted literal in DataView row-filter
            // syntax.
            List<string> filtrosString = new List<string>();
            if (W_checkBox1.IsChecked == true)
            {
                filtrosString.Add("Type = 'W'");
            }
            if (M_checkBox1.IsChecked == true)
            {
                filtrosString.Add("Type = 'M'");
            }
            if (S_checkBox1.IsChecked == true)
            {
                filtrosString.Add("Type = 'S'");
            }
            if (HP_checkBox1.IsChecked == true)
            {
                filtrosString.Add("Type = 'HP'");
            }
            if (C_checkBox1.IsChecked == true)
            {
                filtrosString.Add("Type = 'C'");
            }
            if (MC_checkBox1.IsChecked == true)
            {
                filtrosString.Add("Type = 'MC'");
            }
            if (L_checkBox1.IsChecked == true)
            {
                filtrosString.Add("Type = 'L'");
            }
            if (WT_checkBox1.IsChecked == true)
            {
                filtrosString.Add("Type = 'WT'");
            }
            if (MT_checkBox1.IsChecked == true)
            {
                filtrosString.Add("Type = 'MT'");
            }
            if (ST_checkBox1.IsChecked == true)
            {
                filtrosString.Add("Type = 'ST'");
            }
            if (_2L_checkBox1.IsChecked == true)
            {
                filtrosString.Add("Type = '2L'");
            }
            if (HSS_checkBox1.IsChecked == true)
            {
                filtrosString.Add("Type = 'HSS'");
            }
            if (Pipe_checkBox1.IsChecked == true)
            {
                filtrosString.Add("Type = 'PIPE'");
            }

            string[] caixaFiltro = filtrosString.ToArray();

            // The checked types are sent as an array; filtroLetras does the reload and the
            // filtering.
            filtroLetras(caixaFiltro);
        }
    }
}
