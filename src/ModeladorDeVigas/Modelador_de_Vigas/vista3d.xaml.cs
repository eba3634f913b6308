using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Media3D;
using OxyPlot;
using OxyPlot.Series;
using OxyPlot.Wpf;


namespace Modelador_de_Vigas
{
    /// <summary>
    /// Interaction logic for Vista3D.xaml
    /// </summary>
    /// 
    public partial class Vista3D : Page
    {
        public Vista3D()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Each handler sets both rotations, about X from the vertical bar and then about Y from the
        /// horizontal bar, so moving one bar keeps the other's angle.
        /// </summary>
        private void BarraVertical_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // The vertical bar turns the beam about the X axis, so it updates the x label. The
            // label shows the floored angle, while the rotation uses the exact value.
            anguloContent_x.Content = "x.Axis: " + Math.Floor(barraVertical.Value) + "°";
            // Rotate the top object.
            AxisAngleRotation3D axis_angle = new AxisAngleRotation3D(new Vector3D(1, 0, 0), barraVertical.Value);

            Viga.Transform = new Transform3DGroup { Children = { new RotateTransform3D(axis_angle), new RotateTransform3D(new AxisAngleRotation3D(new Vector3D(0, 1, 0), barraHorizontal.Value)) } };
        }

        /// <summary>
        /// The horizontal bar turns the beam about the Y axis, so it updates the y label.
        /// </summary>
        private void BarraHorizontal_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            anguloContent_y.Content = "y.Axis: " + Math.Floor(barraHorizontal.Value) + "°";
            // Rotate the top object.
            AxisAngleRotation3D axis_angle = new AxisAngleRotation3D(new Vector3D(0, 1, 0), barraHorizontal.Value);

            Viga.Transform = new Transform3DGroup { Children = { new RotateTransform3D(new AxisAngleRotation3D(new Vector3D(1, 0, 0), barraVertical.Value)), new RotateTransform3D(axis_angle) } };
        }



    }
}
