using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using OxyPlot;
using OxyPlot.Axes;
using OxyPlot.Series;
using OxyPlot.Wpf;
using OxyPlot.Annotations;
using System.Reflection;
using LineSeries = OxyPlot.Series.LineSeries;
using LinearAxis = OxyPlot.Axes.LinearAxis;
using LineAnnotation = OxyPlot.Annotations.LineAnnotation;

namespace Modelador_de_Vigas {
    /// <summary>
    /// Interaction logic for GraficosFletores.xaml
    /// </summary>
    public partial class GraficosFletores : Page {

        public LineSeries areaSeriesModulo;
        public LineSeries lineSeriesZ;
        public LineSeries lineSeriesY;

        public GraficosFletores() {
            //Grafico Modulo do Momento Fletor
            GraficoModuloFletor = new PlotModel { Title = "Módulo Momento Fletor" };
            // The magnitude is drawn in black and its title is replaced with the maximum value
            // once the data is loaded.
            areaSeriesModulo = new LineSeries {
                StrokeThickness = 2,
                Color = OxyColor.FromRgb(000, 000, 000), // linha entre os pontos
                LineStyle = LineStyle.Solid,

                MarkerFill = OxyColors.Black // cor dos pontos nos nos
            };
            // The series must exist before Timer_Elapsed runs at the end of the constructor,
            // because that method fills these fields.
            GraficoModuloFletor.Series.Add(areaSeriesModulo);
            GraficoModuloFletor.Axes.Add(new LinearAxis {
                Title = "Mf",
                Unit = "N.mm",
                Position = AxisPosition.Left
            });
            GraficoModuloFletor.Axes.Add(new LinearAxis {
                Title = "x",
                Unit = "mm",
                Position = AxisPosition.Bottom
            });

            //plota a linha no 0 na grafico de momento fletor
            GraficoModuloFletor.Annotations.Add(new LineAnnotation { MinimumY = 0, Color = OxyColors.Black, LineStyle = LineStyle.Solid });



            //grafico de momento fletor no eixo z e y
            GraficoFletorZY = new PlotModel { Title = "Momento Fletor nos eixos X, Y e Z" };
            // Z and Y share one plot and one pair of axes, so they are told apart only by colour
            // and title.
            lineSeriesZ = new LineSeries();
            lineSeriesZ.LineStyle = LineStyle.Solid;
            lineSeriesZ.StrokeThickness = 2;
            lineSeriesZ.Color = OxyColor.FromRgb(000, 000, 000);

            lineSeriesZ.Title = "Momento Z";
    
            GraficoFletorZY.Series.Add(lineSeriesZ);

            lineSeriesY = new LineSeries();
            lineSeriesY.LineStyle = LineStyle.Solid;
            lineSeriesY.StrokeThickness = 2;
            lineSeriesY.Color = OxyColor.FromRgb(000, 110, 241);
            lineSeriesY.Title = "Momento Y";
            GraficoFletorZY.Series.Add(lineSeriesY);

            GraficoFletorZY.Axes.Add(new LinearAxis {
                Title = "Mf",
                Unit = "N.mm",
                Position = AxisPosition.Left
            });
            GraficoFletorZY.Axes.Add(new LinearAxis {
                Title = "x",
                Unit = "mm",
                Position = AxisPosition.Bottom
            });
            //borda no 0 do grafico
            GraficoFletorZY.Annotations.Add(new LineAnnotation { MinimumY = 0, Color = OxyColors.Black, LineStyle = LineStyle.Solid });


            //método que pega os pontos dos txts e plota nos graficos .
            Timer_Elapsed();
        }


        //método que mexe nos graficos,e plota os dados .
        private void Timer_Elapsed() {
            //Limpa as respectivas Lineseries
            lineSeriesZ.Points.Clear();
            // Clearing first keeps repeated calls from appending a second copy of the data.
            lineSeriesY.Points.Clear();
            areaSeriesModulo.Points.Clear();

            //recebendo os dados dos txts
            List<DataPoint>[] plotagem = pontosTXT();
            // The points are copied into the series one by one instead of assigning the lists, so
            // the series objects bound to the views stay the same.
            List<DataPoint> Modulo = plotagem[0];
            List<DataPoint> Z = plotagem[1];
            List<DataPoint> Y = plotagem[2];

            double[] maxGrafico = new double[2];


            //grafico de Módulo Momento Fletor
            //plota e ve o valor maximo dos mf no modulo do mf
            foreach (var element in Modulo) {
                // The maximum starts at zero, so the value shown in the legend is never below
                // zero, even when every magnitude is negative.
                if (element.Y > maxGrafico[1]) {
                    maxGrafico[1] = element.Y;
                }
                areaSeriesModulo.Points.Add(new DataPoint(element.X, element.Y));

            }
            //Atualiza o gráfico 
            GraficoModuloFletor.InvalidatePlot(true);
            // The legend title is built by concatenating the double, so it uses the current
            // culture's default formatting.
            areaSeriesModulo.Title = "Mfmáx: " + maxGrafico[1] + "N.mm";
            //Redimensiona os eixos.
            GraficoModuloFletor.ResetAllAxes();

            //fim grafico módulo momento fletor



            //grafico Momento z
            foreach (var element in Z) {
                lineSeriesZ.Points.Add(new DataPoint(element.X, element.Y));
            }

            //grafico momento y
            foreach (var element in Y) {
                lineSeriesY.Points.Add(new DataPoint(element.X, element.Y));
            }
            //Atualiza o gráfico
            GraficoFletorZY.InvalidatePlot(true);
            //Redimensiona os eixos.
            GraficoFletorZY.ResetAllAxes();

        }


        //método que resgata os pontos/coordenadas dos txts
        public List<DataPoint>[] pontosTXT() {
            string path = "MF";

            //pegando os pontos para o grafico 
            List<string> inputparts = new List<string>();
            //splitando os numeros que iniciam com # .
            char[] split = new[] { '#', ' ' };
            // The file name is relative, so "MF" is looked up in the process's current working
            // directory, not beside the executable; a missing file throws out of the constructor
            // and the page is never built.
            using (StreamReader sr = new StreamReader(path)) {
                while (!sr.EndOfStream) {
                    string line = sr.ReadLine();
                    // Each tab-separated field becomes its own item, so one line can hold several
                    // records; blank fields are dropped.
                    inputparts.AddRange(line.Split(new[] { '\t', '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries));
                }
                sr.Close();

            }

            //lista que recebe os pontos dos txts --  usar no modulo do fletor e no eixos z e y 
            List<double> x = new List<double>();
            List<double> mf = new List<double>();
            List<double> mfZ = new List<double>();
            List<double> mfY = new List<double>();


            int count = 0;
            int count2 = 0;

            //ignora os dois primeiros itens e cria as listas
            foreach (string valor in inputparts) {
                // The first two fields in the whole file are skipped, counted across lines, not
                // the first two lines.
                if (count != 0 & count != 1) {
                    // A record split on '#' and space must yield at least six parts: [1] is x, [2]
                    // and [3] are comma-separated vectors, and [4] and [5] are magnitudes. Fewer
                    // parts throw IndexOutOfRangeException, and a non-numeric part throws
                    // FormatException.
                    string[] parts = valor.Split(split, StringSplitOptions.RemoveEmptyEntries);
                    // Each x is stored twice so that every record gives two points at the same x,
                    // one per end value, which draws a vertical step where the moment jumps. For
                    // example, a record with x 500, mf 120 and 80 gives points (500,120) and
                    // (500,80).
                    x.Add(double.Parse(parts[1], CultureInfo.InvariantCulture));
                    x.Add(double.Parse(parts[1], CultureInfo.InvariantCulture));
                    mf.Add(double.Parse(parts[4], CultureInfo.InvariantCulture));
                    mf.Add(double.Parse(parts[5], CultureInfo.InvariantCulture));

                    // Each vector needs at least three comma-separated entries; index 1 is read as
                    // Y and index 2 as Z, and index 0 is not used here.
                    string mf1 = parts[2];
                    string mf2 = parts[3];

                    //coordenadas do z
                    string CoordenadaZString = mf1.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)[2];
                    string CoordenadaZString2 = mf2.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)[2];
                    mfZ.Add(double.Parse(CoordenadaZString, CultureInfo.InvariantCulture));
                    mfZ.Add(double.Parse(CoordenadaZString2, CultureInfo.InvariantCulture));

                    //coordenadas do Y
                    string CoordenadaYString = mf1.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)[1];
                    string CoordenadaYString2 = mf2.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)[1];
                    mfY.Add(double.Parse(CoordenadaYString, CultureInfo.InvariantCulture));
                    mfY.Add(double.Parse(CoordenadaYString2, CultureInfo.InvariantCulture));
                }
                count++;
            }

            count2 = 0;
            //resgata o ponto em x e o momento fletor.
            List<DataPoint> list1 = new List<DataPoint>();
            //resgata o ponto em x e a coordenada do z.
            List<DataPoint> list2 = new List<DataPoint>();
            //resgata o ponto em x e a coordenada do y.
            List<DataPoint> list3 = new List<DataPoint>();

            // x, mf, mfZ and mfY always grow two entries at a time in the loop above, so they
            // share the same length and the same index refers to the same point in each.
            foreach (var valor in x) {
                DataPoint point = new DataPoint(valor, mf[count2]);
                list1.Add(point);

                DataPoint point2 = new DataPoint(valor, mfZ[count2]);
                list2.Add(point2);

                DataPoint point3 = new DataPoint(valor, mfY[count2]);
                list3.Add(point3);

                count2++;
            }

            //vetor de listas de pontos (mf, mz, my) -- para guardar os pontos
            List<DataPoint>[] plotagem = new List<DataPoint>[3];
            // The callers rely on this order: 0 is the magnitude, 1 is Z and 2 is Y.
            plotagem[0] = list1;    //guarda a primeira lista de pontos (mf)
            plotagem[1] = list2;    //guarda a segunda lista de pontos (mz)
            plotagem[2] = list3;    //guarda a terceira lista de pontos (my)

            return plotagem;
        }

        public PlotModel GraficoModuloFletor { get; private set; }
        public PlotModel GraficoFletorZY { get; private set; }



        // funçoes dos botões de imagens PNG, PDF e Ctrl+C
        private void PNG_button_Click(object sender, RoutedEventArgs e) {

            string output = "ModuloFletor.png";               
            // The relative file name is resolved against the current working directory at 1500 by
            // 750 pixels and 96 dpi, and an existing file is overwritten.
            PngExporter.Export(GraficoModuloFletor, output, 1500, 750, OxyColors.White, 96);


            MessageBox.Show("Salvo com sucesso na pasta data");

        }

        private void PDF_Modulo_button_Click(object sender, RoutedEventArgs e) {

            var exporter = new PdfExporter { Width = 1500, Height = 750 };
            // The PDF goes to the current working directory with the same 1500 by 750 size as the
            // PNG.
            exporter.ExportToFile(GraficoModuloFletor, "ModuloFletor.pdf");
            MessageBox.Show("Salvo com sucesso na pasta data");

        }

        private void ClipBoard_Modulo_button_Click(object sender, RoutedEventArgs e) {
            // A white background is set so the copied bitmap has an opaque fill when it is pasted.
            PngExporter exporter = new PngExporter { Width = 1500, Height = 750, Background = OxyColors.White };
            BitmapSource bitmap = exporter.ExportToBitmap(GraficoModuloFletor);
            // The clipboard gets the bitmap at full export size, independent of how big the view
            // is on screen.
            System.Windows.Clipboard.SetImage(bitmap);
        }

        private void ClipBoard_ZY_button_button_Click(object sender, RoutedEventArgs e) {
            PngExporter exporter = new PngExporter { Width = 1500, Height = 750, Background = OxyColors.White };
            BitmapSource bitmap = exporter.ExportToBitmap(GraficoFletorZY);
            System.Windows.Clipboard.SetImage(bitmap);
        }


        private void PNG_ZY_button_Click(object sender, RoutedEventArgs e) {
       
            string output = "ZYFletor.png";
            // The file name differs from the magnitude export, so the two charts do not overwrite
            // each other.
            PngExporter.Export(GraficoFletorZY, output, 1500, 750, OxyColors.White, 96);
            MessageBox.Show("Salvo com sucesso na pasta data");

        }

        private void PDF_ZY_button_Click(object sender, RoutedEventArgs e) {

            var exporter = new PdfExporter { Width = 1500, Height = 750 };
            exporter.ExportToFile(GraficoFletorZY, "ZYFletor.pdf");
            MessageBox.Show("Salvo com sucesso na pasta data");

        }


    }
}
