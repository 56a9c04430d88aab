/*
 * Draws one timeline bar on a canvas: a filled rectangle placed by its dates, optionally with a
 * black border rectangle of the same size. Subclasses change the look by overriding
 * SirkaObdelniku, VyskaObdelniku and VykresleniOkraje, which ProcesKresleni calls while drawing.
 * ProcesKresleni shifts the Y field in place, so each bar needs a fresh instance.
 */
using System;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Controls;

namespace GanttChart.VykreslovaniObjektu
{
    class DiagramovyObdelnikZakladni
    {
        protected DateTime Zacatek;
        protected DateTime Konec;
        protected int Y;
        protected int velikostMrizkyX;
        protected int velikostMrizkyY;
        protected DateTime nejmladsiPolozka;
        protected bool zobrazeni;
        protected System.Windows.Controls.Canvas canvas;

        public DiagramovyObdelnikZakladni(DateTime Zacatek, DateTime Konec, int Y, int velikostMrizkyX, int velikostMrizkyY, DateTime nejmladsiPolozka, bool zobrazeni,  System.Windows.Controls.Canvas canvas)
        {
            this.Zacatek = Zacatek;
            this.Konec = Konec;
            this.Y = Y;
            this.velikostMrizkyX = velikostMrizkyX;
            this.velikostMrizkyY = velikostMrizkyY;
            this.nejmladsiPolozka = nejmladsiPolozka;
            this.zobrazeni = zobrazeni;
            this.canvas = canvas;
        }
        
        /// <summary>
        /// The scale is velikostMrizkyX pixels per 3 hours after nejmladsiPolozka. Example with
        /// Zacatek 6 h and Konec 12 h after the origin, velikostMrizkyX 40, Y 100 and
        /// velikostMrizkyY 30: left 80, width 160+1-80 = 81, centre 111, height 8, top 107.
        /// </summary>
        public void ProcesKresleni(byte BarvaA, byte BarvaR, byte BarvaG, byte BarvaB)
        {
            SolidColorBrush barva = new SolidColorBrush();
            SolidColorBrush barvac = new SolidColorBrush();
            barvac.Color = System.Windows.Media.Colors.Black;
            // When zobrazeni is false, nothing at all is added.
            if (zobrazeni)
            {
                // This changes the field, so a second call on the same instance would shift the
                // bar again.
                Y += velikostMrizkyY / 2 - 4;
                // Every bar's alpha is divided by 1.2 first; Convert.ToByte rounds half to even,
                // so 255 becomes 212.
                BarvaA = Convert.ToByte(BarvaA/1.2);
                barva.Color = Color.FromArgb(BarvaA, BarvaR, BarvaG, BarvaB);

                TimeSpan Minimalni = nejmladsiPolozka - Zacatek;
                TimeSpan Maximalni = nejmladsiPolozka - Konec;
                Rectangle rectangleb = new Rectangle();
                rectangleb.SnapsToDevicePixels = true;
                rectangleb.SetValue(RenderOptions.EdgeModeProperty, EdgeMode.Aliased);
                rectangleb.Fill = barva;
                rectangleb.Height = VyskaObdelniku();
                // The end span is passed first, matching SirkaObdelniku's novyKonec, novyZacatek
                // order.
                rectangleb.Width = SirkaObdelniku(Maximalni, Minimalni);
                Canvas.SetLeft(rectangleb, Convert.ToInt32(Math.Round(Math.Abs((Minimalni.TotalSeconds / 60 / 60) / 3 * velikostMrizkyX))));
                Canvas.SetTop(rectangleb, Y - rectangleb.Height / 2);
                canvas.Children.Add(rectangleb);
                if (VykresleniOkraje())
                {
                    Rectangle rectanglec = new Rectangle();
                    rectanglec.SnapsToDevicePixels = true;
                    rectanglec.SetValue(RenderOptions.EdgeModeProperty, EdgeMode.Aliased);
                    rectanglec.Stroke = barvac;
                    rectanglec.Height = rectangleb.Height;
                    rectanglec.Width = rectangleb.Width;
                    Canvas.SetLeft(rectanglec, Convert.ToInt32(Math.Round(Math.Abs((Minimalni.TotalSeconds / 60 / 60) / 3 * velikostMrizkyX))));
                    Canvas.SetTop(rectanglec, Y - rectanglec.Height / 2);
                    canvas.Children.Add(rectanglec);
                }
            }
        }

        /// <summary>
        /// Each end is rounded to whole pixels separately, and the +1 includes the end pixel, so an
        /// item with Zacatek equal to Konec still gets width 1.
        /// </summary>
        public virtual int SirkaObdelniku(TimeSpan novyKonec, TimeSpan novyZacatek)
        {
            return Convert.ToInt32(Math.Round(Math.Abs((novyKonec.TotalSeconds /60/60)/ 3 * velikostMrizkyX))) + 1 - Convert.ToInt32(Math.Round(Math.Abs((novyZacatek.TotalSeconds / 60 / 60) / 3 * velikostMrizkyX)));
        }

        public virtual int VyskaObdelniku()
        {
            return 8;
        }

        public virtual bool VykresleniOkraje()
        {
            return true;
        }

    }
}
