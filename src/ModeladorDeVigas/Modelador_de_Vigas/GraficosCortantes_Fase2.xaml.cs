/*
 * Plots shear results read from a text file named Q2 in the process's current directory and
 * redraws two OxyPlot charts every 1.5 seconds. The constructor builds both plot models around
 * three series that last as long as the page. A timer hands each tick to the UI thread. There
 * Timer_Elapsed empties the series, calls pontosTXT to parse the file into three point lists,
 * refills the series and asks both plots to redraw. One chart shows a magnitude curve and its
 * largest value, and the other shows Z and Y components at the same x positions; button handlers
 * export either chart to PNG, PDF or the clipboard at 1500 by 750.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

using OxyPlot;
using OxyPlot.Series;
using OxyPlot.Axes;
using OxyPlot.Annotations;
using OxyPlot.Wpf;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Timers;
using System.Globalization;

namespace Modelador_de_Vigas
{
    public partial class GraficosCortantes_Fase2 : Page
    {
        /// <summary>
        /// Incremented once per completed refresh and set to zero at the end of construction.
        /// </summary>
        private int count = 0;

        /// <summary>
        /// These three series are created once with the page and added to the plot models. Each
        /// refresh clears and refills their Points in place instead of replacing them, so the
        /// models and the views bound to them never need rewiring.
        /// </summary>
        public LineSeries areaSeriesModulo = new LineSeries
        {
            StrokeThickness = 2,
            Color = OxyColor.FromRgb(0, 0, 0),
            LineStyle = OxyPlot.LineStyle.Solid,
            MarkerFill = OxyColors.Black,
            MarkerType = MarkerType.Diamond
        };
        public LineSeries lineSeriesZ = new LineSeries
        {
            LineStyle = OxyPlot.LineStyle.Solid,
            StrokeThickness = 2,
            Color = OxyColor.FromRgb(0, 0, 0),
            Title = "Cortante Z"
        };
        public LineSeries lineSeriesY = new LineSeries
        {
            LineStyle = OxyPlot.LineStyle.Solid,
            StrokeThickness = 2,
            Color = OxyColor.FromRgb(0, 110, 241),
            Title = "Cortante Y"
        };

        public GraficosCortantes_Fase2()
        {
            this.GraficoModuloCortante = new PlotModel { Title = "Módulo Cortante"};
            this.GraficoModuloCortante.Series.Add(areaSeriesModulo);
            this.GraficoModuloCortante.Axes.Add(new LinearAxis { Title = "Q", Unit = "N", Position = AxisPosition.Left});
            this.GraficoModuloCortante.Axes.Add(new LinearAxis { Title = "x", Unit = "mm", Position = AxisPosition.Bottom});
            this.GraficoModuloCortante.Annotations.Add(new LineAnnotation { MinimumY = 0, Color = OxyColors.Black, LineStyle = OxyPlot.LineStyle.Solid }); //Barra Horizontal Preta

            this.GraficoCortanteZY = new PlotModel { Title = "Cortante nos eixos X, Y e Z"};
            this.GraficoCortanteZY.Series.Add(lineSeriesZ);
            this.GraficoCortanteZY.Series.Add(lineSeriesY);
            this.GraficoCortanteZY.Axes.Add(new LinearAxis { Title = "Q", Unit = "N", Position = AxisPosition.Left});
            this.GraficoCortanteZY.Axes.Add(new LinearAxis { Title = "x", Unit = "mm", Position = AxisPosition.Bottom });
            this.GraficoCortanteZY.Annotations.Add(new LineAnnotation { MinimumY = 0, Color = OxyColors.Black, LineStyle = OxyPlot.LineStyle.Solid }); //Barra Horizontal Preta

            // The markup binds the plot views to the two models, so it is loaded once they exist.
            InitializeComponent();

            // System.Timers.Timer raises Elapsed on a thread-pool thread, so each refresh is handed
            // to the UI thread, where the plot views render the same series. The first refresh
            // comes 1.5 s after construction; the timer stops while the page is unloaded.
            System.Timers.Timer timer = new System.Timers.Timer(1500);
            timer.Elapsed += (s, ev) => Dispatcher.Invoke(() => Timer_Elapsed(s, ev));
            timer.Start();
            Unloaded += (s, ev) => timer.Stop();
            Loaded += (s, ev) => timer.Start();
            
            count = 0;


        }
        /// <summary>
        /// Runs on the UI thread. The series are cleared before the file is read, so if reading or
        /// parsing throws, the charts stay empty until a later tick succeeds.
        /// </summary>
        private void Timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            lineSeriesZ.Points.Clear();
            lineSeriesY.Points.Clear();
            areaSeriesModulo.Points.Clear();


            var pontos = pontosTXT();
            var listaypoints = pontos[0];
            var linha_ZPoints = pontos[1];
            var linha_YPoints = pontos[2];

            Double[] Qmax = new Double[2];

            
            // Qmax starts at zero and only grows, so the title shows the largest Y above zero, or
            // 0 when every magnitude is zero or negative; for example, values -3, 7 and 9 give
            // Qmáx: 9N.
            foreach (DataPoint point in listaypoints ){ 
                if (point.Y > Qmax[1]) Qmax[1] = point.Y;

                areaSeriesModulo.Points.Add(new DataPoint(point.X, point.Y));

            }
            GraficoModuloCortante.InvalidatePlot(true);
            this.areaSeriesModulo.Title = "Qmáx: " + Qmax[1] + "N";
            // ResetAllAxes drops any zoom or pan so the axes refit the newly loaded range on every
            // tick.
            this.GraficoModuloCortante.ResetAllAxes();


           
           
            // pontosTXT builds the component lists in step with the magnitude list, so all three
            // curves share the same x positions and point count.
            foreach (DataPoint point in linha_ZPoints)
            {
                lineSeriesZ.Points.Add(new DataPoint(point.X, point.Y));
            }
            foreach (DataPoint point in linha_YPoints)
            {
                lineSeriesY.Points.Add(new DataPoint(point.X, point.Y));
            }
            GraficoCortanteZY.InvalidatePlot(true);
            this.GraficoCortanteZY.ResetAllAxes();

            count++;
        }

       

        /// <summary>
        /// Returns three lists in a fixed order: [0] magnitude, [1] Z, [2] Y. The whole file is
        /// read first and split on tab, CR and LF into tokens, so when a line contains tabs, each
        /// token rather than each line is treated as one record.
        /// </summary>
        public List<DataPoint>[] pontosTXT()
        {
            const string filePath = @"Q2";
            var text = new List<string>();
            char[] delimiters = new char[] { '#', ' ' };
            char[] delimiters2 = new char[] { '\t', '\n', '\r' };
            char[] delimiters3 = new char[] { ','};
            List<double> xCoords = new List<double>();
            List<double> yCoords = new List<double>();
            List<double> zCoords = new List<double>();
            List<double> xPontos = new List<double>();

            using (var reader = new StreamReader(filePath))
            {
                while (!reader.EndOfStream)
                {
                    var line = reader.ReadLine();
                    text.AddRange(line.Split(delimiters2, StringSplitOptions.RemoveEmptyEntries));
                }
                reader.Close();
            }
            int i = 0;
            int j = 0;
            foreach (var line in text)
            {
                // The first two tokens are skipped. Every later token must split on '#' and spaces
                // into at least six fields, or indexing throws.
                if (i != 0 & i != 1)
                {
                    var subline = line.Split(delimiters, StringSplitOptions.RemoveEmptyEntries);

                    // Each record yields two points at the same x, a start value and an end value,
                    // so the curves draw a vertical step at every x. For example, the record A 100
                    // s,3,-2 e,4,-5 7 9 gives magnitude points (100,7) and (100,9), Z points
                    // (100,-2) and (100,-5), and Y points (100,3) and (100,4).
                    xCoords.Add(Double.Parse(subline[1], CultureInfo.InvariantCulture));
                    xCoords.Add(Double.Parse(subline[1], CultureInfo.InvariantCulture));

                    yCoords.Add(Double.Parse(subline[4], CultureInfo.InvariantCulture));
                    yCoords.Add(Double.Parse(subline[5], CultureInfo.InvariantCulture));

                    var portion1 = subline[2];
                    var portion2 = subline[3];

                    // Fields 2 and 3 must be comma lists with at least three entries; entry 2
                    // feeds the Z series and entry 1 feeds xPontos, which becomes the Y series.
                    var subline2 = portion1.Split(delimiters3, StringSplitOptions.RemoveEmptyEntries);
                    var subline3 = portion2.Split(delimiters3, StringSplitOptions.RemoveEmptyEntries);

                    string numberString = subline2[2]; //Pegando o Z inicial
                    string numberString2 = subline3[2]; //Pegando o Z Final

                    zCoords.Add(Double.Parse(numberString, CultureInfo.InvariantCulture));
                    zCoords.Add(Double.Parse(numberString2, CultureInfo.InvariantCulture));

                    string numberString3 = subline2[1];
                    string numberString4 = subline3[1];

                    xPontos.Add(Double.Parse(numberString3, CultureInfo.InvariantCulture));
                    xPontos.Add(Double.Parse(numberString4, CultureInfo.InvariantCulture));
                }
                i++;
            }

            j = 0;
            List<DataPoint> lista = new List<DataPoint>();
            List<DataPoint> linha_z = new List<DataPoint>();
            List<DataPoint> linha_y = new List<DataPoint>();
            DataPoint point;
            // xCoords, yCoords, zCoords and xPontos each grow by two per record, so index j is
            // always valid in the other three lists.
            foreach (var line in xCoords)
            {
                point = new DataPoint(line, yCoords[j]);
                lista.Add(point);

                point = new DataPoint(line, zCoords[j]);
                linha_z.Add(point);

                point = new DataPoint(line, xPontos[j]);
                linha_y.Add(point);
                j++;
            }

            List<DataPoint>[] lista3 = new List<DataPoint>[3];
            lista3[0] = lista;
            lista3[1] = linha_z;
            lista3[2] = linha_y;

            return lista3;

        }

        /// <summary>
        /// Set only in the constructor, while the series inside them are refilled on each tick.
        /// </summary>
        public PlotModel GraficoModuloCortante { get; private set; }
        public PlotModel GraficoCortanteZY { get; private set; }

        /// <summary>
        /// Writes the magnitude chart as a 1500 by 750 pixel PNG at 96 dpi with a white background,
        /// using a fixed file name relative to the current directory.
        /// </summary>
        private void PNG_button_Click(object sender, RoutedEventArgs e)
        {
            var filePath1 = "ModuloCortante.png";

            PngExporter.Export(GraficoModuloCortante, filePath1, 1500, 750, OxyColors.White, 96);



        }

        private void PDF_Modulo_button_Click(object sender, RoutedEventArgs e)
        {
            // Uses the same size as the PNG export but sets no background.
            var exporter = new PdfExporter { Width = 1500, Height = 750 };
            exporter.ExportToFile(GraficoModuloCortante, "ModuloCortante.pdf");
        }

        private void ClipBoard_Modulo_button_Click(object sender, RoutedEventArgs e)
        {
            // Renders into an in-memory bitmap instead of a file and puts it on the clipboard; the
            // click handler runs on the UI thread, where clipboard access is allowed.
            var exporter = new OxyPlot.Wpf.PngExporter { Width = 1500, Height = 750, Background = OxyColors.White };

            var image = exporter.ExportToBitmap(GraficoModuloCortante);
            Clipboard.SetImage(image);
        }

        private void ClipBoard_ZY_button_button_Click(object sender, RoutedEventArgs e)
        {
            var exporter = new OxyPlot.Wpf.PngExporter { Width = 1500, Height = 750, Background = OxyColors.White };

            var image = exporter.ExportToBitmap(GraficoCortanteZY);
            Clipboard.SetImage(image);
        }

        /// <summary>
        /// Same export as the magnitude PNG, for the Z and Y chart under its own file name.
        /// </summary>
        private void PNG_ZY_button_Click(object sender, RoutedEventArgs e)
        {
            var filePath1 = "ZYCortante.png";


            PngExporter.Export(GraficoCortanteZY, filePath1, 1500, 750, OxyColors.White, 96);



        }

        private void PDF_ZY_button_Click(object sender, RoutedEventArgs e)
        {
            var exporter = new PdfExporter { Width = 1500, Height = 750 };
            exporter.ExportToFile(GraficoCortanteZY, "ZYCortante.pdf");
        }
    }
}
