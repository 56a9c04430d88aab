/*
 * Draws the silver background grid on a canvas: ProcesKresleni adds vertical lines for grouped
 * columns, then horizontal lines for rows, all aliased and snapped to device pixels so thin lines
 * stay sharp. Subclasses override only PrevodoveCislo, which sets how the axis length and cell
 * width are rescaled; here it is 3.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace GanttChart.VykreslovaniObjektu
{
    class VykresleniVelkeMrizkyZakladni
    {
        protected SolidColorBrush barvaMrizky = new SolidColorBrush();
        protected int delkaosyX;
        protected int delkaosyY;
        protected double velikostMrizkyX;
        protected int velikostMrizkyY;
        protected DateTime NejmladsiPolozka;
        protected Canvas canvas;

        public VykresleniVelkeMrizkyZakladni(int delkaosyX, double velikostMrizkyX, int velikostMrizkyY, DateTime NejmladsiPolozka, Canvas canvas, int delkaosyY)
        {
            this.delkaosyX = delkaosyX;
            this.delkaosyY = delkaosyY;
            this.velikostMrizkyX = velikostMrizkyX;
            this.velikostMrizkyY = velikostMrizkyY;
            this.NejmladsiPolozka = NejmladsiPolozka;
            this.canvas = canvas;
        }

        public void ProcesKresleni()
        {
            barvaMrizky.Color = Colors.Silver;
            // Rescales the fields in place, so each call of ProcesKresleni divides and widens
            // again; integer division drops leftover units, e.g. 50 with PrevodoveCislo 24 gives 2
            // columns.
            delkaosyX /= PrevodoveCislo();
            // Double arithmetic: cell 20 with PrevodoveCislo 24 gives 160 per column, with 1 it
            // gives about 6.67.
            velikostMrizkyX = (velikostMrizkyX * PrevodoveCislo()) / 3;
            // Runs to delkaosyX inclusive, giving count + 1 lines so both outer edges are drawn.
            for (int i = 0; i <= delkaosyX; i++)
            {                
                Line myLine = new Line();
                myLine.Stroke = barvaMrizky;
                myLine.SnapsToDevicePixels = true;
                myLine.SetValue(RenderOptions.EdgeModeProperty, EdgeMode.Aliased);
                myLine.X1 = (i) * velikostMrizkyX;
                myLine.Y1 = 0;
                myLine.X2 = (i) * velikostMrizkyX;
                myLine.Y2 = (delkaosyY * velikostMrizkyY);
                canvas.Children.Add(myLine);
            }
            for (int i = 0; i <= delkaosyY; i++)
            {
                Line myLine = new Line();
                myLine.Stroke = barvaMrizky;
                myLine.SnapsToDevicePixels = true;
                myLine.SetValue(RenderOptions.EdgeModeProperty, EdgeMode.Aliased);
                myLine.X1 = 0;
                myLine.Y1 = i * velikostMrizkyY;
                // Horizontal lines end at the last vertical line, delkaosyX columns of the
                // rescaled width.
                myLine.X2 = delkaosyX * velikostMrizkyX;
                myLine.Y2 = i * velikostMrizkyY;
                canvas.Children.Add(myLine);
            }
        }
        public virtual int PrevodoveCislo() { return 3; }
    }
}
