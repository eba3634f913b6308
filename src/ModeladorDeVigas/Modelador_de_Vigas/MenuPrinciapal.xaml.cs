using System.Windows;
using Modelador_de_Vigas.BancosDeDados;

namespace Modelador_de_Vigas
{
    /// <summary>
    /// Main menu that App_Startup opens: it opens the beam window and the AISC table.
    /// </summary>
    public partial class MenuPrinciapal : Window
    {
        public MenuPrinciapal()
        {
            InitializeComponent();
        }

        private void vigas_button_Click(object sender, RoutedEventArgs e)
        {
            new Vigas().Show();
        }

        private void tabela_AISC_button_Click(object sender, RoutedEventArgs e)
        {
            new JanelaDataSet().Show();
        }
    }
}
