/*
 * Startup gate: the process exits with code 1 unless the first command-line argument is "updater"
 * (with no arguments it also exits); otherwise it opens the main menu window.
 */
using System;
using System.Windows;

namespace Modelador_de_Vigas
{
    public partial class App : Application
    {
    	private void App_Startup(object sender, StartupEventArgs e)
        {
            bool byPassOtherCommands = false;

            for (int i = 0; i < e.Args.Length; i++)
            {
                if (e.Args[0] == "updater")
                {
                    byPassOtherCommands = true;
                }
            }

            if (!byPassOtherCommands)
            {
                Environment.Exit(1);
            }

            var mainWindow = new MenuPrinciapal();
            mainWindow.Show();
        }
    }
}
