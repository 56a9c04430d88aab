/*
 * Draws the two-row time header: three horizontal lines, column dividers, a date label in the
 * upper row and a time label under each column in the lower row. PrevodoveCislo sets how many
 * hours one column covers, and the other virtual methods choose the label text and its placement,
 * so subclasses change the scale without changing ProcesKresleni. ProcesKresleni rescales and
 * advances its fields in place, so one instance draws only once.
 */
using System;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace GanttChart.VykreslovaniObjektu
{
    class VykresleniMaleMrizkyZakladni
    {
        protected int delkaosyX;
        protected double velikostMrizkyX;
        protected int velikostMrizkyY;
        protected DateTime NejmladsiPolozka; 
        protected System.Windows.Controls.Canvas canvas;

            protected SolidColorBrush barvaMrizky = new SolidColorBrush();
            protected System.Windows.Media.Color barvaTextu = Colors.Silver;
            protected OperacesPolozkami Operace = new OperacesPolozkami();

            public VykresleniMaleMrizkyZakladni(int delkaosyX, double velikostMrizkyX, int velikostMrizkyY, DateTime NejmladsiPolozka, System.Windows.Controls.Canvas canvas)
            {
                this.delkaosyX = delkaosyX;
                this.velikostMrizkyX = velikostMrizkyX;
                this.velikostMrizkyY = velikostMrizkyY;
                this.NejmladsiPolozka = NejmladsiPolozka;
                this.canvas = canvas;
            }

            public void ProcesKresleni()
            {
                barvaMrizky.Color = Colors.Silver;

                // Column count and column width are scaled together, so the total width stays
                // delkaosyX * velikostMrizkyX / 3 of the inputs. At PrevodoveCislo 3, delkaosyX 72
                // and velikostMrizkyX 60 give 24 columns of 60 pixels; integer division drops a
                // remainder, so 73 also gives 24.
                delkaosyX /= PrevodoveCislo();
                velikostMrizkyX = velikostMrizkyX * PrevodoveCislo() / 3;

                //horizontalni
                for (int i = 0; i <= 2; i++)
                {
                    // Lines at 0, velikostMrizkyY and 2 * velikostMrizkyY bound the upper and
                    // lower header rows.
                    Line axisLine = new Line();
                    axisLine.Stroke = barvaMrizky;
                    axisLine.SnapsToDevicePixels = true;
                    axisLine.SetValue(RenderOptions.EdgeModeProperty, EdgeMode.Aliased);
                    axisLine.X1 = 0;
                    axisLine.X2 = delkaosyX * velikostMrizkyX;
                    axisLine.Y1 = i * velikostMrizkyY;
                    axisLine.Y2 = i * velikostMrizkyY;
                    canvas.Children.Add(axisLine);
                }
                //vertikalni
                for (int i = 0; i <= delkaosyX; i++)
                {
                    // Upper-row dividers come every 24 hours: every 8th column at PrevodoveCislo 3
                    // and every 24th at 1. The lower-row dividers below mark every column
                    // boundary, both ends included.
                    if (i % (24 / PrevodoveCislo()) == 0)
                    {
                        Line axis1Line = new Line();
                        axis1Line.Stroke = barvaMrizky;
                        axis1Line.SnapsToDevicePixels = true;
                        axis1Line.SetValue(RenderOptions.EdgeModeProperty, EdgeMode.Aliased);
                        axis1Line.X1 = i * velikostMrizkyX;
                        axis1Line.Y1 = 0;
                        axis1Line.X2 = i * velikostMrizkyX;
                        axis1Line.Y2 = velikostMrizkyY;
                        canvas.Children.Add(axis1Line);
                    }
                    
                    Line axis2Line = new Line();
                    axis2Line.Stroke = barvaMrizky;
                    axis2Line.SnapsToDevicePixels = true;
                    axis2Line.SetValue(RenderOptions.EdgeModeProperty, EdgeMode.Aliased);
                    axis2Line.X1 = i * velikostMrizkyX;
                    axis2Line.X2 = i * velikostMrizkyX;
                    axis2Line.Y1 = velikostMrizkyY;
                    axis2Line.Y2 = velikostMrizkyY * 2;
                    canvas.Children.Add(axis2Line);
                }
                for (int i = 0; i < delkaosyX; i++)
                {
                    // A date label appears only where a column starts at hour 12. With 3-hour
                    // columns this happens only if the origin's hour is a multiple of 3; an origin
                    // at 01:00 gives hours 1, 4, ..., 22 and no date labels.
                    if (PodminkaVypsaniDatumu(NejmladsiPolozka))
                    {
                        TextBlock textBlock1 = new TextBlock();
                        textBlock1.Text = TextHornihoRadku(NejmladsiPolozka);

                        textBlock1.Foreground = new SolidColorBrush(barvaTextu);
                        // PoziceHornihoRadku centres the label on the column's left edge; the
                        // vertical offset is a quarter of the text height.
                        Canvas.SetLeft(textBlock1, PoziceHornihoRadku(i, NejmladsiPolozka, textBlock1.Text));
                        Canvas.SetTop(textBlock1, Operace.VratVyskuTextu(textBlock1.Text, 12) / 4);
                        canvas.Children.Add(textBlock1);
                    }

                    TextBlock textBlock2 = new TextBlock();
                    textBlock2.Text = TextDolnihoRadku(NejmladsiPolozka);

                    textBlock2.Foreground = new SolidColorBrush(barvaTextu);
                    // Centres the time label inside its column, using the width
                    // Operace.VratSirkuTextu gives for size 12.
                    Canvas.SetLeft(textBlock2, i * velikostMrizkyX + (velikostMrizkyX - Operace.VratSirkuTextu(textBlock2.Text, 12)) / 2);
                    Canvas.SetTop(textBlock2, velikostMrizkyY + Operace.VratVyskuTextu(textBlock2.Text, 12) / 4);
                    canvas.Children.Add(textBlock2);
                    // Moves the field to the next column's start time, which the next pass labels.
                    NejmladsiPolozka = NejmladsiPolozka.AddHours(PrevodoveCislo());
                }
            }
            /// <summary>
            /// Hours per column; the base scale is 3.
            /// </summary>
            public virtual int PrevodoveCislo()
            {
                return 3;
            }
            public virtual bool PodminkaVypsaniDatumu(System.DateTime NejmladsiPolozka)
            {
                if (NejmladsiPolozka.Hour == 12)
                    return true;
                else
                    return false;
            }

            public virtual string TextHornihoRadku(DateTime NejmladsiPolozka)
            {
                // Long date followed by the weekday name in brackets, both in the current culture.
                return NejmladsiPolozka.ToString("D") + " (" + NejmladsiPolozka.ToString("dddd") + ")";
            }

            public virtual string TextDolnihoRadku(DateTime NejmladsiPolozka)
            {
                // Short time pattern of the current culture.
                return NejmladsiPolozka.ToString("t");
            }

            public virtual double PoziceHornihoRadku(int i, DateTime NejmladsiPolozka, string text)
            {
                return i * velikostMrizkyX - Operace.VratSirkuTextu(text, 12) / 2;
            }
    }
}
