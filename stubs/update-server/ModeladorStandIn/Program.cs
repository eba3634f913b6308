// Stand-in for the WPF program "Modelador de Vigas", which does not run on Linux.
// The Updater starts data\Modelador de Vigas.exe with "updater"; this plain console
// program only tells what it was started with, so the Updater's last step can be seen.
using System;

namespace ModeladorStandIn
{
    class Program
    {
        static void Main(string[] args)
        {
            Console.WriteLine("Modelador de Vigas (stand-in) iniciado com: " + string.Join(" ", args));
            Console.WriteLine("pasta: " + Environment.CurrentDirectory);
        }
    }
}
