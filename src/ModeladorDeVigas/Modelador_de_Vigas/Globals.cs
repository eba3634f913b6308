using System.Collections.Generic;
using OxyPlot;

namespace Modelador_de_Vigas
{
    /// <summary>
    /// Values Vigas shares with the chart pages: the bending curve, its title and the y-sign box.
    /// </summary>
    public static class Globals
    {
        public static List<DataPoint> Points { get; set; }
        public static string Title { get; set; }
        public static bool eixoY_sinal { get; set; }
    }
}
