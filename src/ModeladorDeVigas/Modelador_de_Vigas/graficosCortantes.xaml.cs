/*
 * Plots Q-over-x curves read from a text file named "Q" in the working directory. The constructor
 * builds two OxyPlot models, one for the modulus and one holding the Z and Y series, then calls
 * Timer_Elapsed once. Timer_Elapsed asks pontosTXT for three point lists and copies them into the
 * series. pontosTXT turns each data field into two points at the same x, so a curve can jump at a
 * single position. The button handlers export either model to a PNG file, a PDF file or the
 * clipboard.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;

using OxyPlot;
using OxyPlot.Annotations;
using OxyPlot.Axes;
using OxyPlot.Wpf;
using System.Globalization;
using System.Threading;

namespace Modelador_de_Vigas
{
    public partial class GraficosCortantes : Page
    {
        /// <summary>
        /// Incremented by each Timer_Elapsed call but reset to 0 right after the constructor's
        /// call, so it stays 0 unless Timer_Elapsed runs again.
        /// </summary>
        private int count;
        /// <summary>
        /// Timer_Elapsed clears and refills all three series on each call.
        /// </summary>
        public OxyPlot.Series.LineSeries areaSeriesModulo;
        public OxyPlot.Series.LineSeries lineSeriesZ;
        public OxyPlot.Series.LineSeries lineSeriesY;
        public GraficosCortantes()
        {
            #region

            /*Parte do  modulo cortante*/
            #region
            this.GraficoModuloCortante = new OxyPlot.PlotModel { Title = "Módulo Cortante" };
            areaSeriesModulo = new OxyPlot.Series.LineSeries
            {
                StrokeThickness = 2,
                Color = OxyPlot.OxyColor.FromRgb(0, 0, 0),
                LineStyle = LineStyle.Solid,
                MarkerFill = OxyPlot.OxyColors.Black,
            };
            
            this.GraficoModuloCortante.Series.Add(areaSeriesModulo);
            this.GraficoModuloCortante.Axes.Add(new OxyPlot.Axes.LinearAxis { Title = "Q", Unit = "N", Position = AxisPosition.Left });

            this.GraficoModuloCortante.Axes.Add(new OxyPlot.Axes.LinearAxis { Title = "x", Unit = "mm", Position = AxisPosition.Bottom });

            // With its default zero slope and intercept, this annotation draws the horizontal line
            // Q = 0 as a reference for the curve.
            this.GraficoModuloCortante.Annotations.Add(new OxyPlot.Annotations.LineAnnotation() { MinimumY = 0, Color = OxyColors.Black, LineStyle = LineStyle.Solid });
            #endregion

            #region
            this.GraficoCortanteZY = new OxyPlot.PlotModel { Title = "Cortante nos eixos X, Y e Z" };

            lineSeriesZ = new OxyPlot.Series.LineSeries();
            lineSeriesZ.LineStyle = LineStyle.Solid;
            lineSeriesZ.StrokeThickness = 2;
            lineSeriesZ.Color = OxyPlot.OxyColor.FromRgb(0, 0, 0);
            lineSeriesZ.Title = "Cortante Z";
            this.GraficoCortanteZY.Series.Add(lineSeriesZ);

            lineSeriesY = new OxyPlot.Series.LineSeries();
            lineSeriesY.LineStyle = LineStyle.Solid;
            lineSeriesY.StrokeThickness = 2;
            lineSeriesY.Color = OxyPlot.OxyColor.FromRgb(0, 110, 241);
            lineSeriesY.Title = "Cortante Y";
            this.GraficoCortanteZY.Series.Add(lineSeriesY);

            this.GraficoCortanteZY.Axes.Add(new OxyPlot.Axes.LinearAxis { Title = "Q", Unit = "N", Position = AxisPosition.Left });

            this.GraficoCortanteZY.Axes.Add(new OxyPlot.Axes.LinearAxis { Title = "x", Unit = "mm", Position = AxisPosition.Bottom });

            this.GraficoCortanteZY.Annotations.Add(new OxyPlot.Annotations.LineAnnotation() { MinimumY = 0, Color = OxyColors.Black, LineStyle = LineStyle.Solid });

            
            // Data is loaded once here; any exception from reading or parsing the "Q" file
            // propagates out of the constructor, so the page is not created.
            Timer_Elapsed();
            count = 0;

            #endregion

            #endregion
        }

        /// <summary>
        /// Clears the series first so repeated calls don't append duplicate points, then
        /// invalidates each model with updateData true and resets the axes so the view fits the new
        /// data.
        /// </summary>
        private void Timer_Elapsed()
        {
            lineSeriesZ.Points.Clear();
            lineSeriesY.Points.Clear();
            areaSeriesModulo.Points.Clear();
            List<DataPoint>[] dataPoints = pontosTXT();

            List<DataPoint> pointsMod = dataPoints[0];
            List<DataPoint> pointsZ = dataPoints[1];
            List<DataPoint> pointsY = dataPoints[2];

            // The running maximum starts at 0, so if every modulus value is zero or negative the
            // legend shows 0.
            double[] qMaximos = new double[2];
            /*Construção do grafico do modulo da cortante*/
            foreach (DataPoint p in pointsMod)
            {
                if (p.Y > qMaximos[1])
                    qMaximos[1] = p.Y;
                areaSeriesModulo.Points.Add(new DataPoint(p.X, p.Y));
            }

            this.GraficoModuloCortante.InvalidatePlot(true);
            // Example: modulus values 5.8 and 7.6 give the legend entry "Qmáx: 7.6N", formatted
            // with the current culture.
            areaSeriesModulo.Title = "Qmáx: " + qMaximos[1].ToString() + "N";
            this.GraficoModuloCortante.ResetAllAxes();

            /*Construção do grafico da cortante nas em Z e Y*/
            foreach (DataPoint p in pointsZ)
            {
                lineSeriesZ.Points.Add(new DataPoint(p.X, p.Y));
            }

            foreach (DataPoint p in pointsY)
            {
                lineSeriesY.Points.Add(new DataPoint(p.X, p.Y));
            }

            this.GraficoCortanteZY.InvalidatePlot(true);
            this.GraficoCortanteZY.ResetAllAxes();
            count++;
        }

        /// <summary>
        /// Returns three lists in a fixed order: index 0 holds the modulus points, index 1 the
        /// third comma field of each pair (fed to lineSeriesZ) and index 2 the second comma field
        /// (fed to lineSeriesY).
        /// </summary>
        public List<DataPoint>[] pontosTXT()
        {
            string key = "Q";
            List<string> tokens = new List<string>();

            char[] defaultSeparator1 = { '#', ' ' };
            char[] defaultSeparator2 = { '\t', '\n', '\r' };
            char[] defaultSeparator3 = { ',' };
            List<double> x = new List<double>();
            List<double> yQZ = new List<double>();
            List<double> zQY = new List<double>();
            List<double> yQXY = new List<double>();

            // The relative path "Q" resolves against the current working directory; a missing file
            // throws and is not caught here.
            using (StreamReader reader = new StreamReader(key))
            {
                while (!reader.EndOfStream)
                {
                    var line = reader.ReadLine();
                    // Tabs split a line too, so a token is one tab-separated field rather than one
                    // line, and the tokens of all lines are joined into one list.
                    tokens.AddRange(line.Split(defaultSeparator2, StringSplitOptions.RemoveEmptyEntries));
                }
                reader.Close();
            }
            var count_lines = 0;

            foreach (var token in tokens)
            {
                // Skips the first two tokens of the whole file, not the first two lines; every
                // later token must have the full layout below, or the indexing throws.
                if (count_lines != 0 & count_lines != 1)
                {
                    // Example: "P 100 0,5,-3 0,7,-3 5.8 7.6" gives subtokens[1] = "100", two comma
                    // triples at [2] and [3], and 5.8 and 7.6 at [4] and [5]; x is added twice, so
                    // the two modulus values at x = 100 draw a vertical step.
                    var subtokens = token.Split(defaultSeparator1, StringSplitOptions.RemoveEmptyEntries);
                    // Invariant culture makes '.' the decimal separator whatever the system
                    // locale.
                    x.Add(Double.Parse(subtokens[1], CultureInfo.InvariantCulture));
                    x.Add(Double.Parse(subtokens[1], CultureInfo.InvariantCulture));

                    yQZ.Add(Double.Parse(subtokens[4], CultureInfo.InvariantCulture));
                    yQZ.Add(Double.Parse(subtokens[5], CultureInfo.InvariantCulture));

                    // In the example, the triples "0,5,-3" and "0,7,-3" yield Z values -3 and -3
                    // (comma index 2) and Y values 5 and 7 (comma index 1), again paired at x =
                    // 100.
                    var ZyQs = subtokens[2];
                    var _ZyQs = subtokens[3];

                    var ZQ = ZyQs.Split(defaultSeparator3, StringSplitOptions.RemoveEmptyEntries)[2];
                    var _ZQ = _ZyQs.Split(defaultSeparator3, StringSplitOptions.RemoveEmptyEntries)[2];

                    zQY.Add(Double.Parse(ZQ, CultureInfo.InvariantCulture));
                    zQY.Add(Double.Parse(_ZQ, CultureInfo.InvariantCulture));

                    var yQs = ZyQs.Split(defaultSeparator3, StringSplitOptions.RemoveEmptyEntries)[1];
                    var _yQs = _ZyQs.Split(defaultSeparator3, StringSplitOptions.RemoveEmptyEntries)[1];

                    yQXY.Add(Double.Parse(yQs, CultureInfo.InvariantCulture));
                    yQXY.Add(Double.Parse(_yQs, CultureInfo.InvariantCulture));

                }
                count_lines++;
            }

            int count = 0;

            List<DataPoint> pontosQyZ = new List<DataPoint>();
            List<DataPoint> pontosQz = new List<DataPoint>();
            List<DataPoint> pontosQy = new List<DataPoint>();



            // Zips the lists by index with x driving the loop, which works because all four lists
            // grow two values at a time in the loop above.
            foreach (var xx in x)
            {
                var pontoQyz = new DataPoint(xx, yQZ[count]);
                pontosQyZ.Add(pontoQyz);

                var pontoQz = new DataPoint(xx, zQY[count]);
                pontosQz.Add(pontoQz);

                var pontoQy = new DataPoint(xx, yQXY[count]);
                pontosQy.Add(pontoQy);
                count++;
            }

            List<DataPoint>[] data = new List<DataPoint>[3];
            data[0] = pontosQyZ;
            data[1] = pontosQz;
            data[2] = pontosQy;
            return data;
        }

        public PlotModel GraficoModuloCortante { get; private set; }
        public PlotModel GraficoCortanteZY { get; private set; }

        private void PNG_button_Click(object sender, RoutedEventArgs e)
        {
            // The file goes to the current directory.
            string path_new_file = "ModuloCortante.png";
            // Writes 1500 × 750 pixels on a white background at 96 dpi.
            OxyPlot.Wpf.PngExporter.Export(GraficoModuloCortante, path_new_file, 1500, 750, OxyColors.White, 96);
            MessageBox.Show("Salvo com sucesso na pasta data");
        }

        private void PDF_Modulo_button_Click(object sender, RoutedEventArgs e)
        {
            // The file name is relative, so the PDF is written to the current working directory,
            // as with the PNG export.
            var pdf_exporter = new OxyPlot.PdfExporter { Width = 1500, Height = 750 };
            pdf_exporter.ExportToFile(GraficoModuloCortante, "ModuloCortante.pdf");
            MessageBox.Show("Salvo com sucesso na pasta data");
        }

        private void ClipBoard_Modulo_button_Click(object sender, RoutedEventArgs e)
        {
            // Renders to an in-memory bitmap instead of a file and puts it on the clipboard in
            // place of its current contents.
            var pngExporter = new OxyPlot.Wpf.PngExporter { Width = 1500, Height = 750, Background = OxyColors.White };
            var bitmap = pngExporter.ExportToBitmap(GraficoModuloCortante);
            Clipboard.SetImage(bitmap);
        }

        private void ClipBoard_ZY_button_button_Click(object sender, RoutedEventArgs e)
        {
            var pngExporter = new OxyPlot.Wpf.PngExporter { Width = 1500, Height = 750, Background = OxyColors.White };
            var bitmap = pngExporter.ExportToBitmap(GraficoCortanteZY);
            Clipboard.SetImage(bitmap);
        }

        private void PNG_ZY_button_Click(object sender, RoutedEventArgs e)
        {
            string path_new_file = "ZYCortante.png";
            OxyPlot.Wpf.PngExporter.Export(GraficoCortanteZY, path_new_file, 1500, 750, OxyColors.White, 96);
            MessageBox.Show("Salvo com sucesso na pasta data");
        }

        private void PDF_ZY_button_Click(object sender, RoutedEventArgs e)
        {
            var pdf_exporter = new OxyPlot.PdfExporter { Width = 1500, Height = 750 };
            pdf_exporter.ExportToFile(GraficoCortanteZY, "ZYCortante.pdf");
            MessageBox.Show("Salvo com sucesso na pasta data");
        }
    }
}
