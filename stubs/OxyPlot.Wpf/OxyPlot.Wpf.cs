// Stand-in for OxyPlot.Wpf, which is not served here: only the members the chart pages of
// src/ModeladorDeVigas call. PlotView holds its Model but does not draw; the PNG exports are
// drawn by OxyPlot.SkiaSharp's PngExporter, and ExportToFile writes any exporter to a file.
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media.Imaging;

[assembly: XmlnsDefinition("http://oxyplot.org/wpf", "OxyPlot.Wpf")]

namespace OxyPlot.Wpf
{
    public class PlotView : Control
    {
        public static readonly DependencyProperty ModelProperty =
            DependencyProperty.Register(nameof(Model), typeof(PlotModel), typeof(PlotView));

        public PlotModel Model
        {
            get => (PlotModel)GetValue(ModelProperty);
            set => SetValue(ModelProperty, value);
        }
    }

    public class PngExporter
    {
        public int Width { get; set; } = 600;
        public int Height { get; set; } = 400;
        public OxyColor Background { get; set; } = OxyColors.White;

        public static void Export(PlotModel model, string fileName, int width, int height, OxyColor background, double resolution = 96)
        {
            using var arquivo = File.Create(fileName);
            new PngExporter { Width = width, Height = height, Background = background }.Export(model, arquivo, resolution);
        }

        public BitmapSource ExportToBitmap(PlotModel model)
        {
            var png = new MemoryStream();
            Export(model, png, 96);
            png.Position = 0;
            return BitmapFrame.Create(png, BitmapCreateOptions.None, BitmapCacheOption.OnLoad);
        }

        private void Export(PlotModel model, Stream stream, double resolution)
        {
            // the background is the model's while it is drawn
            OxyColor fundo = model.Background;
            model.Background = Background;
            try
            {
                new OxyPlot.SkiaSharp.PngExporter { Width = Width, Height = Height, Dpi = (float)resolution }.Export(model, stream);
            }
            finally
            {
                model.Background = fundo;
            }
        }
    }

    public static class ExporterExtensions
    {
        public static void ExportToFile(this IExporter exporter, IPlotModel model, string path)
        {
            using var arquivo = File.Create(path);
            exporter.Export(model, arquivo);
        }
    }
}
