/*
 * Draws a 2D diagram of a beam and its end supports on the page's canvas. constroiDesenho clears
 * the canvas and has constroiBarra draw the beam as a filled rectangle. It then reads one text
 * label per end and calls the matching A method (left end, x = 0) or B method (right end, x =
 * comprimento). Each shape gets coordinates relative to the beam's top-left corner and is then
 * placed with Canvas.SetTop/SetLeft at posiçãoV/posiçãoH, so those two values move the whole
 * drawing together. Shapes stack in the order they are added, which the beam's outline depends on.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Modelador_de_Vigas.Interface
{
    /// <summary>
    /// Interaction logic for VigaImagem2D.xaml
    /// </summary>
    public partial class VigaImagem2D : Page
    {

        private int countCirculos;
        /// <summary>
        /// Draws the default diagram, a fixed roller at A and a movable roller at B, as soon as the
        /// page is built.
        /// </summary>
        public VigaImagem2D()
        {
            InitializeComponent();

            // Must come after InitializeComponent, which creates the canvas element declared in
            // the XAML; before that call the canvas field is not yet set.
            constroiDesenho();

            countCirculos = 0;



        }
        /// <summary>
        /// Rebuilds the whole drawing and can be called again with other labels to redraw it. Each
        /// end is matched by exact, case-sensitive string comparison, and "Livre" or any unknown
        /// label leaves that end without a symbol.
        /// </summary>
        public void constroiDesenho(string vinculoA = "Rolete (fixo em x)", string vinculoB = "Rolete (móvel em x)")
        {
            //Aqui vem o diagrama da viga, começando pela viga retangular
            double escala = 1.0;
            // With both offsets at zero the beam's top-left corner is the canvas origin, so the
            // A-end supports and the clamp strokes above the beam are drawn at negative
            // coordinates.
            double posiçãoV = 00;
            double posiçãoH = 0;
            // Used both as the stroke thickness of every shape and as the inset of the beam's
            // white fill.
            int grossura = 1;
            double altura = 20;
            double comprimento = 0;

            // Removes the previous drawing so that a redraw replaces the shapes instead of piling
            // new ones on top.
            canvas.Children.Clear();

            // Beam length in drawing units. The B-end symbols are centred on this x, so the A and
            // B symbols sit 800 apart.
            comprimento = 800;


            //Desenhar a barra em função dos parâmetros inseridos
            constroiBarra(escala, posiçãoV, posiçãoH, grossura, altura, comprimento);

            //Desenhar o vínculo nodal em A
            if (vinculoA == "Rolete (móvel em x)")
            {
                roleteMovelA_emX(escala, posiçãoV, posiçãoH, grossura, altura, comprimento);
            }
            if (vinculoA == "Rolete (fixo em x)")
            {
                roleteFixoA(escala, posiçãoV, posiçãoH, grossura, altura, comprimento);
            }
            if (vinculoA == "Engaste")
            {
                engasteFixoA(escala, posiçãoV, posiçãoH, grossura, altura, comprimento);
            }
            if (vinculoA == "Livre")
            {
            }
            //Desenhar o vínculo nodal em B
            if (vinculoB == "Rolete (móvel em x)")
            {
                // The B methods position their shapes from comprimento, so they must receive the
                // same length that was used for the beam.
                roleteMovelB_emX(escala, posiçãoV, posiçãoH, grossura, altura, comprimento);
            }
            if (vinculoB == "Rolete (fixo em x)")
            {
                roleteFixoB(escala, posiçãoV, posiçãoH, grossura, altura, comprimento);
            }
            if (vinculoB == "Engaste")
            {
                engasteFixoB(escala, posiçãoV, posiçãoH, grossura, altura, comprimento);
            }
            if (vinculoB == "Livre")
            {
            }

        }
        /// <summary>
        /// Draws the beam as a black rectangle with a white one on top, leaving a black border.
        /// Only this method multiplies by escala; the support methods take escala but place their
        /// shapes from altura and comprimento alone.
        /// </summary>
        public void constroiBarra(double escala, double posiçãoV, double posiçãoH, int grossura, double altura, double comprimento)
        {
            Rectangle barra0 = new Rectangle();

            barra0.Fill = System.Windows.Media.Brushes.Black;
            barra0.Width = comprimento * escala;
            barra0.Height = altura * escala;
            this.canvas.Children.Add(barra0);
            Canvas.SetTop(barra0, posiçãoV);
            Canvas.SetLeft(barra0, posiçãoH);



            // Added after barra0 so it is drawn above it. Its size shrinks by grossura on each
            // side while its offset is a fixed 1. With grossura 1, as constroiDesenho passes, an
            // 800×20 beam gets a 798×18 fill at (1,1), leaving an even 1-unit outline.
            Rectangle barra1 = new Rectangle();

            barra1.Fill = System.Windows.Media.Brushes.White;
            barra1.Width = comprimento * escala - grossura * 2;
            barra1.Height = altura * escala - grossura * 2;
            this.canvas.Children.Add(barra1);
            Canvas.SetTop(barra1, posiçãoV + 1);
            Canvas.SetLeft(barra1, posiçãoH + 1);

            countCirculos = 0;

        }
        /// <summary>
        /// Draws a clamp at the left end: a vertical wall line just inside x = 0 that reaches 50
        /// above and 50 below the beam, plus five short hatch strokes to its left.
        /// </summary>
        public void engasteFixoA(double escala, double posiçãoV, double posiçãoH, int grossura, double altura, double comprimento)
        {
            #region Barra vertical na esquerda do engaste

            Line linhaVertical = new Line();
            linhaVertical.Stroke = System.Windows.Media.Brushes.Black;
            linhaVertical.StrokeThickness = grossura;

            // With altura 20 the wall runs from y = -50 to y = 70, which makes it 120 tall, at x =
            // grossura.
            linhaVertical.X1 = 0 + grossura;
            linhaVertical.Y1 = -50;
            linhaVertical.X2 = 0 + grossura;
            linhaVertical.Y2 = 0 + altura + 50;

            this.canvas.Children.Add(linhaVertical);
            Canvas.SetTop(linhaVertical, posiçãoV);
            Canvas.SetLeft(linhaVertical, posiçãoH);


            // Each stroke spans 40 across and 10 down, from x = -(grossura+40) to x = -grossura.
            // Start heights step by 25, so i = 0 gives y -50 to -40 and i = 4 gives y 50 to 60,
            // all within the wall's span.
            for (int i = 0; i < 5; i++)
            {
                Line diagonal = new Line();
                diagonal.Stroke = System.Windows.Media.Brushes.Black;
                diagonal.StrokeThickness = grossura;

                diagonal.X1 = 0 - (grossura + 40);
                diagonal.Y1 = -0 - 50 + 25 * i;
                diagonal.X2 = 0 + 0 - grossura;
                diagonal.Y2 = -0 - 40 + 25 * i;

                this.canvas.Children.Add(diagonal);
                Canvas.SetTop(diagonal, posiçãoV);
                Canvas.SetLeft(diagonal, posiçãoH);
            }
            #endregion
            countCirculos = 0;
        }
        /// <summary>
        /// Mirror of engasteFixoA for the right end: the wall sits at comprimento - grossura and
        /// the hatch strokes lie to its right.
        /// </summary>
        public void engasteFixoB(double escala, double posiçãoV, double posiçãoH, int grossura, double altura, double comprimento)
        {
            #region Barra vertical na direita do engaste
            Line linhaVertical = new Line();
            linhaVertical.Stroke = System.Windows.Media.Brushes.Black;
            linhaVertical.StrokeThickness = grossura;

            linhaVertical.X1 = comprimento - grossura;
            linhaVertical.Y1 = -50;
            linhaVertical.X2 = comprimento - grossura;
            linhaVertical.Y2 = 0 + altura + 50;

            this.canvas.Children.Add(linhaVertical);
            Canvas.SetTop(linhaVertical, posiçãoV);
            Canvas.SetLeft(linhaVertical, posiçãoH);
            // Strokes run from x = comprimento+grossura+40 down and to the left to
            // comprimento+grossura, which is 841 to 801 for the default beam. They use the same
            // 25-unit vertical steps as the A side.
            for (int i = 0; i < 5; i++)
            {
                Line diagonal = new Line();
                diagonal.Stroke = System.Windows.Media.Brushes.Black;
                diagonal.StrokeThickness = grossura;

                diagonal.X1 = comprimento + grossura + 40;
                diagonal.Y1 = -0 - 50 + 25 * i;
                diagonal.X2 = comprimento + 0 + grossura;
                diagonal.Y2 = -0 - 40 + 25 * i;

                this.canvas.Children.Add(diagonal);
                Canvas.SetTop(diagonal, posiçãoV);
                Canvas.SetLeft(diagonal, posiçãoH);
            }
            #endregion
            countCirculos = 0;
        }
        /// <summary>
        /// Draws a pinned support under the left end: an outlined triangle whose apex touches the
        /// beam's bottom edge at x = 0, a ground line along its base, and six hatch strokes below
        /// that line.
        /// </summary>
        public void roleteFixoA(double escala, double posiçãoV, double posiçãoH, int grossura, double altura, double comprimento)
        {
            //Polígono maior para separar a rolete original da adição de Rolete em A.
            #region Poligono maior 
            double lado = 50;
            // 0.866 approximates √3/2, which gives the height of an equilateral triangle: 50 ×
            // 0.866 = 43.3.
            double altitude = lado * 0.866;

            //Linha da base
            Line linhaHorIn = new Line();
            linhaHorIn.Stroke = System.Windows.Media.Brushes.Black;
            linhaHorIn.StrokeThickness = grossura;

            linhaHorIn.X1 = 0 - 40;
            // The ground line lies at the triangle's base, y = altura + altitude (20 + 43.3 =
            // 63.3). It runs 80 wide, from x = -40 to 40, so it is wider than the 50-wide
            // triangle.
            linhaHorIn.Y1 = 0 + altura + altitude;
            linhaHorIn.X2 = 0 + 40;
            linhaHorIn.Y2 = 0 + altura + altitude;

            this.canvas.Children.Add(linhaHorIn);
            Canvas.SetTop(linhaHorIn, posiçãoV);
            Canvas.SetLeft(linhaHorIn, posiçãoH);

            //Linhas diagonais de aterramento
            for (int i = 0; i < 6; i++)
            {
                Line diagonal = new Line();
                diagonal.Stroke = System.Windows.Media.Brushes.Black;
                diagonal.StrokeThickness = grossura;

                // Strokes start 13 apart from the ground line's left end (x = -40, -27, …, 25).
                // Each one drops 20 while moving 20 to the right, so the last ends at x = 45.
                diagonal.X1 = linhaHorIn.X1 + (i * 13);
                diagonal.Y1 = 0 + altura + altitude;
                diagonal.X2 = linhaHorIn.X1 + 20 + (i * 13);
                diagonal.Y2 = 0 + altura + altitude + 20;

                this.canvas.Children.Add(diagonal);
                Canvas.SetTop(diagonal, posiçãoV);
                Canvas.SetLeft(diagonal, posiçãoH);
            }
            //Linhas do triângulo superior
            Polygon poliTri = new Polygon();
            poliTri.Stroke = System.Windows.Media.Brushes.Black;
            poliTri.StrokeThickness = grossura;

            PointCollection polyPoints = new PointCollection();
            // Vertices go base-left, apex, base-right and back to base-left. The apex (0, altura)
            // sits on the beam's lower-left corner.
            polyPoints.Add(new Point(0 - (lado / 2), 0 + altura + altitude));
            polyPoints.Add(new Point(0 + 0, 0 + altura));
            polyPoints.Add(new Point(0 + (lado / 2), 0 + altura + altitude));
            polyPoints.Add(new Point(0 - (lado / 2), 0 + altura + altitude));

            poliTri.Points = polyPoints;
            this.canvas.Children.Add(poliTri);
            Canvas.SetTop(poliTri, posiçãoV);
            Canvas.SetLeft(poliTri, posiçãoH);
            #endregion

            countCirculos = 0;
        }
        /// <summary>
        /// Same pinned support as roleteFixoA, shifted right by comprimento so that it sits under
        /// the B end.
        /// </summary>
        public void roleteFixoB(double escala, double posiçãoV, double posiçãoH, int grossura, double altura, double comprimento)
        {
            //Polígono maior para separar a rolete original da adição de Rolete em A.
            #region Poligono maior 
            double lado = 50;
            double altitude = lado * 0.866;

            //Linha da base
            Line linhaHorIn = new Line();
            linhaHorIn.Stroke = System.Windows.Media.Brushes.Black;
            linhaHorIn.StrokeThickness = grossura;

            linhaHorIn.X1 = 0 - 40 + comprimento;
            linhaHorIn.Y1 = 0 + altura + altitude;
            linhaHorIn.X2 = 0 + 40 + comprimento;
            linhaHorIn.Y2 = 0 + altura + altitude;

            this.canvas.Children.Add(linhaHorIn);
            Canvas.SetTop(linhaHorIn, posiçãoV);
            Canvas.SetLeft(linhaHorIn, posiçãoH);

            //Linhas diagonais de aterramento
            for (int i = 0; i < 6; i++)
            {
                Line diagonal = new Line();
                diagonal.Stroke = System.Windows.Media.Brushes.Black;
                diagonal.StrokeThickness = grossura;

                diagonal.X1 = linhaHorIn.X1 + (i * 13);
                diagonal.Y1 = 0 + altura + altitude;
                diagonal.X2 = linhaHorIn.X1 + 20 + (i * 13);
                diagonal.Y2 = 0 + altura + altitude + 20;

                this.canvas.Children.Add(diagonal);
                Canvas.SetTop(diagonal, posiçãoV);
                Canvas.SetLeft(diagonal, posiçãoH);
            }
            //Linhas do triângulo superior
            Polygon poliTri = new Polygon();
            poliTri.Stroke = System.Windows.Media.Brushes.Black;
            poliTri.StrokeThickness = grossura;

            PointCollection polyPoints = new PointCollection();
            // grossura / 2 is integer division, so the shift is 0 with grossura 1 and 1 with
            // grossura 3. The ground line and hatch strokes do not get this shift.
            polyPoints.Add(new Point(0 - (lado / 2) - grossura / 2 + comprimento, 0 + altura + altitude));
            polyPoints.Add(new Point(0 + comprimento - grossura / 2, 0 + altura));
            polyPoints.Add(new Point(0 + (lado / 2) + comprimento - grossura / 2, 0 + altura + altitude));
            polyPoints.Add(new Point(0 - (lado / 2) + comprimento - grossura / 2, 0 + altura + altitude));

            poliTri.Points = polyPoints;
            this.canvas.Children.Add(poliTri);
            Canvas.SetTop(poliTri, posiçãoV);
            Canvas.SetLeft(poliTri, posiçãoH);
            #endregion

            countCirculos = 0;
        }
        /// <summary>
        /// Draws a roller support under the left end: a smaller triangle, a row of circles under
        /// it, then the ground line and hatch strokes beneath the circles.
        /// </summary>
        public void roleteMovelA_emX(double escala, double posiçãoV, double posiçãoH, int grossura, double altura, double comprimento)
        {
            //Polígono maior para separar a rolete original da adição de Rolete em A.
            #region Poligono maior 
            double lado = 30;
            double altitude = lado * 0.866;
            // offsetAltura is the gap between the triangle's base and a ground line kept 50 below
            // the beam's bottom. With lado 30, altitude = 25.98 and offsetAltura = 24.02.
            double offsetAltura = 50 - altitude;

            //Linha da base
            Line linhaHorIn = new Line();
            linhaHorIn.Stroke = System.Windows.Media.Brushes.Black;
            linhaHorIn.StrokeThickness = grossura;

            linhaHorIn.X1 = 0 - 40;
            // altura + offsetAltura + altitude always equals altura + 50, so the ground line sits
            // at y = 70 for the default beam whatever lado is.
            linhaHorIn.Y1 = 0 + altura + offsetAltura + altitude;
            linhaHorIn.X2 = 0 + 40;
            linhaHorIn.Y2 = 0 + altura + offsetAltura + altitude;

            this.canvas.Children.Add(linhaHorIn);
            Canvas.SetTop(linhaHorIn, posiçãoV);
            Canvas.SetLeft(linhaHorIn, posiçãoH);

            //Linhas diagonais de aterramento
            for (int i = 0; i < 6; i++)
            {
                Line diagonal = new Line();
                diagonal.Stroke = System.Windows.Media.Brushes.Black;
                diagonal.StrokeThickness = grossura;

                diagonal.X1 = linhaHorIn.X1 + (i * 13);
                diagonal.Y1 = 0 + altura + offsetAltura + altitude;
                diagonal.X2 = linhaHorIn.X1 + 20 + (i * 13);
                diagonal.Y2 = 0 + altura + offsetAltura + altitude + 20;

                this.canvas.Children.Add(diagonal);
                Canvas.SetTop(diagonal, posiçãoV);
                Canvas.SetLeft(diagonal, posiçãoH);
            }
            //Linhas do triângulo superior
            Polygon poliTri = new Polygon();
            poliTri.Stroke = System.Windows.Media.Brushes.Black;
            poliTri.StrokeThickness = grossura;

            PointCollection polyPoints = new PointCollection();
            // Unlike the ground line, the triangle uses altitude alone. Its base, at y = 45.98 by
            // default, therefore ends offsetAltura above the ground line, and the circles fill
            // that gap.
            polyPoints.Add(new Point(0 - (lado / 2), 0 + altura + altitude));
            polyPoints.Add(new Point(0 + 0, 0 + altura));
            polyPoints.Add(new Point(0 + (lado / 2), 0 + altura + altitude));
            polyPoints.Add(new Point(0 - (lado / 2), 0 + altura + altitude));

            poliTri.Points = polyPoints;
            this.canvas.Children.Add(poliTri);
            Canvas.SetTop(poliTri, posiçãoV);
            Canvas.SetLeft(poliTri, posiçãoH);
            #endregion

            //Número de círculos em A
            for (int i = 0; i < 6; i++)
            {
                Ellipse circulos = new Ellipse();
                circulos.Stroke = System.Windows.Media.Brushes.Black;
                circulos.StrokeThickness = grossura;

                // The diameter equals the gap, so a circle whose top is at the triangle's base (y
                // = 45.98) has its bottom at 45.98 + 24.02 = 70, on the ground line. At 13 spacing
                // the 24-wide circles overlap their neighbours.
                circulos.Width = offsetAltura;
                circulos.Height = offsetAltura;

                this.canvas.Children.Add(circulos);
                // Circle tops line up with the triangle's base, so they rest on the ground line;
                // they are spaced 13 apart from its left end, like the hatch strokes.
                Canvas.SetTop(circulos, posiçãoV + altura + altitude);
                Canvas.SetLeft(circulos, posiçãoH + linhaHorIn.X1 + i * 13);
            }
        }
        /// <summary>
        /// Right-end roller support, built like roleteMovelA_emX but with lado 40 and only two
        /// circles.
        /// </summary>
        public void roleteMovelB_emX(double escala, double posiçãoV, double posiçãoH, int grossura, double altura, double comprimento)
        {
            //Polígono maior para separar a rolete original da adição de Rolete em A.
            #region Poligono maior 
            double lado = 40;
            double altitude = lado * 0.866;
            // With lado 40, altitude = 34.64 and offsetAltura = 15.36. The circles are smaller
            // than at A, while the ground line still lies at altura + 50.
            double offsetAltura = 50 - altitude;

            //Linha da base
            Line linhaHorIn = new Line();
            linhaHorIn.Stroke = System.Windows.Media.Brushes.Black;
            linhaHorIn.StrokeThickness = grossura;

            linhaHorIn.X1 = 0 - 40 + comprimento;
            linhaHorIn.Y1 = 0 + altura + offsetAltura + altitude;
            linhaHorIn.X2 = 0 + 40 + comprimento;
            linhaHorIn.Y2 = 0 + altura + offsetAltura + altitude;

            this.canvas.Children.Add(linhaHorIn);
            Canvas.SetTop(linhaHorIn, posiçãoV);
            Canvas.SetLeft(linhaHorIn, posiçãoH);

            //Linhas diagonais de aterramento
            for (int i = 0; i < 6; i++)
            {
                Line diagonal = new Line();
                diagonal.Stroke = System.Windows.Media.Brushes.Black;
                diagonal.StrokeThickness = grossura;

                diagonal.X1 = linhaHorIn.X1 + (i * 13);
                diagonal.Y1 = 0 + altura + offsetAltura + altitude;
                diagonal.X2 = linhaHorIn.X1 + 20 + (i * 13);
                diagonal.Y2 = 0 + altura + offsetAltura + altitude + 20;

                this.canvas.Children.Add(diagonal);
                Canvas.SetTop(diagonal, posiçãoV);
                Canvas.SetLeft(diagonal, posiçãoH);
            }
            //Linhas do triângulo superior
            Polygon poliTri = new Polygon();
            poliTri.Stroke = System.Windows.Media.Brushes.Black;
            poliTri.StrokeThickness = grossura;

            PointCollection polyPoints = new PointCollection();
            // Same grossura / 2 integer shift as in roleteFixoB. The triangle's base is at y =
            // altura + 34.64.
            polyPoints.Add(new Point(0 - (lado / 2) - grossura / 2 + comprimento, 0 + altura + altitude));
            polyPoints.Add(new Point(0 + comprimento - grossura / 2, 0 + altura));
            polyPoints.Add(new Point(0 + (lado / 2) + comprimento - grossura / 2, 0 + altura + altitude));
            polyPoints.Add(new Point(0 - (lado / 2) + comprimento - grossura / 2, 0 + altura + altitude));

            poliTri.Points = polyPoints;
            this.canvas.Children.Add(poliTri);
            Canvas.SetTop(poliTri, posiçãoV);
            Canvas.SetLeft(poliTri, posiçãoH);
            #endregion

            //Número de círculos em B
            for (int i = 0; i < 2; i++)
            {
                Ellipse circulos = new Ellipse();
                circulos.Stroke = System.Windows.Media.Brushes.Black;
                circulos.StrokeThickness = grossura;

                circulos.Width = offsetAltura;
                circulos.Height = offsetAltura;

                this.canvas.Children.Add(circulos);
                Canvas.SetTop(circulos, posiçãoV + altura + altitude);
                // Circles start half a side left of comprimento and are one diameter plus 5 apart.
                // For the default beam that gives x = 780 and about 800.36, leaving a 5-unit gap
                // between them.
                Canvas.SetLeft(circulos, posiçãoH + comprimento + i * (offsetAltura + 5) - lado / 2);
            }
        }

        private void menuBarraRetangular_Click(object sender, RoutedEventArgs e)
        {

        }
    }
}
