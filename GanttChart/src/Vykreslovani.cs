/*
 * Draws a Gantt chart onto a WPF Canvas: header grids, bars for each item, a summary bar for each
 * order, connectors between items, and a marker for the current time. Horizontal positions come
 * from hours after nejmladsiPolozka, divided by 3 and multiplied by velikostMrizkyX, so
 * velikostMrizkyX pixels stand for three hours. The shared plocha.Y sets where each row goes, and
 * the drawing loops advance it in place, so the caller's Plocha ends up below the last row drawn.
 * Each shape is built by a single-use helper object whose ProcesKresleni adds it to the canvas.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using System.Windows.Shapes;
using GanttChart.VykreslovaniObjektu;

namespace GanttChart
{
    public class Vykreslovani
    {
        /// <summary>
        /// Helper whose NalezniSpojeni, ZpusobSpojeni and NalezeniMezikonce results decide
        /// connector endpoints and routing.
        /// </summary>
        OperacesPolozkami Operace = new OperacesPolozkami();
        /// <summary>
        /// Lays orders out one under another. Each order gets a summary row, then one row for each
        /// item that has both Zobrazeni and Zobrazeni2 set, and hidden items take no row. Example
        /// with velikostMrizkyY 30 and plocha.Y 60: an order of three items with the middle one
        /// hidden uses rows 60 (summary), 90 and 120, and leaves plocha.Y at 150.
        /// </summary>
        public void VykresleniZakazky(List<Zakazka> zakazky, Plocha plocha, DateTime nejmladsiPolozka)
        {
            // Sorting builds a new list, so the caller's list keeps its order. The sorted list is
            // the one handed to VykresleniSpojnice, so index q refers to it.
            zakazky = zakazky.OrderBy(o => o.Zacatek).ToList();
            for (int q = 0; q < zakazky.Count; q++)
            {
                VykresleniTrvaniZakazky(Operace, zakazky[q].Nazev, plocha.Y, plocha.velikostMrizkyX, plocha.velikostMrizkyY, nejmladsiPolozka, zakazky[q].Zacatek, zakazky[q].Konec, plocha.main_canvas);
                // The summary bar has its own row, and items start one row below it.
                plocha.Y += plocha.velikostMrizkyY;
                for (int j = 0; j < zakazky[q].Polozky.Count; j++)
                {
                    Polozka item = zakazky[q].Polozky[j];
                    if (item.Zobrazeni && item.Zobrazeni2)
                    {
                        // A connector is drawn only for the second and later items, and only when
                        // the item just before is flagged Zobrazeni2. VykresleniSpojnice still
                        // checks Zobrazeni on both ends that NalezniSpojeni returns.
                        if (j > 0 && zakazky[q].Polozky[j - 1].Zobrazeni2)
                        {
                            VykresleniSpojnice(Operace.NalezniSpojeni(j, j, zakazky, q), plocha.velikostMrizkyX, plocha.velikostMrizkyY, plocha.Y, zakazky, q, nejmladsiPolozka, plocha.main_canvas);
                        }
                        VykresleniTrvani(item.Zacatek, item.Konec, plocha.Y, item.BarvaA, item.BarvaR, item.BarvaG, item.BarvaB, plocha.velikostMrizkyX, plocha.velikostMrizkyY, nejmladsiPolozka, item.Zobrazeni, plocha.main_canvas);
                        // The actual dates go 7 pixels lower in the same row with two thirds of
                        // the alpha. For example, 255 becomes 170 here and about 142 after
                        // DiagramovyObdelnikZakladni divides it by 1.2.
                        VykresleniTrvani(item.ZacatekSkutecny, item.KonecSkutecny, plocha.Y + 7, Convert.ToByte(item.BarvaA * 2 / 3), item.BarvaR, item.BarvaG, item.BarvaB, plocha.velikostMrizkyX, plocha.velikostMrizkyY, nejmladsiPolozka, item.Zobrazeni, plocha.main_canvas);
                        // The progress strip is measured against the planned dates, not the actual
                        // ones. It is added last, so it lies over the planned bar.
                        VykresleniHotovo(item.Zacatek, item.Konec, plocha.Y, plocha.velikostMrizkyX, plocha.velikostMrizkyY, nejmladsiPolozka, item.Zobrazeni, plocha.main_canvas, item.Hotovo);
                        // The row advances only after a visible item has been drawn.
                        plocha.Y += plocha.velikostMrizkyY;
                    }
                }
            }
        }

        /// <summary>
        /// Workplace view: every visible item of one workplace is drawn in the same row. The row
        /// advances once per workplace even when none of its items is visible, so each workplace
        /// keeps its slot. Unlike VykresleniZakazky, there is no summary bar and no connector, and
        /// Zobrazeni2 is not checked.
        /// </summary>
        public void VykresleniPracoviste(List<Pracoviste> pracoviste, Plocha plocha, DateTime nejmladsiPolozka)
        {
            // Works on a sorted copy, so the caller's list order is left unchanged.
            pracoviste = pracoviste.OrderBy(o => o.Zacatek).ToList();
            for (int q = 0; q < pracoviste.Count; q++)
            {
                for (int j = 0; j < pracoviste[q].Polozky.Count; j++)
                {
                    Polozka item = pracoviste[q].Polozky[j];
                    if (item.Zobrazeni)
                    {
                        VykresleniTrvani(item.Zacatek, item.Konec, plocha.Y, item.BarvaA, item.BarvaR, item.BarvaG, item.BarvaB, plocha.velikostMrizkyX, plocha.velikostMrizkyY, nejmladsiPolozka, item.Zobrazeni, plocha.main_canvas);
                        VykresleniTrvani(item.ZacatekSkutecny, item.KonecSkutecny, plocha.Y + 7, Convert.ToByte(item.BarvaA * 2 / 3), item.BarvaR, item.BarvaG, item.BarvaB, plocha.velikostMrizkyX, plocha.velikostMrizkyY, nejmladsiPolozka, item.Zobrazeni, plocha.main_canvas);
                        VykresleniHotovo(item.Zacatek, item.Konec, plocha.Y, plocha.velikostMrizkyX, plocha.velikostMrizkyY, nejmladsiPolozka, item.Zobrazeni, plocha.main_canvas, item.Hotovo);
                    }
                }
                plocha.Y += plocha.velikostMrizkyY;
            }
        }

        /// <summary>
        /// Picks the header-grid variant by velikostMrizkyX: above 100 the enlarged one, 30 to 100
        /// the basic one, 18 up to but not including 30 the middle one, and below 18 the reduced
        /// one. The ranges do not overlap and cover every non-NaN value, so exactly one variant
        /// draws; for example, 24.5 goes to VykresleniMaleMrizkyStredni.
        /// </summary>
        public void VykresleniMrizky(int delkaosyX, double velikostMrizkyX, int velikostMrizkyY, DateTime NejmladsiPolozka, System.Windows.Controls.Canvas canvas)
        {            
            if (velikostMrizkyX <= 100 && velikostMrizkyX >= 30)
            {
                VykresleniMaleMrizkyZakladni c = new VykresleniMaleMrizkyZakladni(delkaosyX, velikostMrizkyX, velikostMrizkyY, NejmladsiPolozka, canvas);
                c.ProcesKresleni();
            }
            if (velikostMrizkyX > 100)
            {
                VykresleniMaleMrizkyZvetsena c = new VykresleniMaleMrizkyZvetsena(delkaosyX, velikostMrizkyX, velikostMrizkyY, NejmladsiPolozka, canvas);
                c.ProcesKresleni();
            }
            if (velikostMrizkyX < 30 && velikostMrizkyX >= 18)
            {
                VykresleniMaleMrizkyStredni c = new VykresleniMaleMrizkyStredni(delkaosyX, velikostMrizkyX, velikostMrizkyY, NejmladsiPolozka, canvas);
                c.ProcesKresleni();
            }
            if (velikostMrizkyX < 18)
            {
                VykresleniMaleMrizkyZmensena c = new VykresleniMaleMrizkyZmensena(delkaosyX, velikostMrizkyX, velikostMrizkyY, NejmladsiPolozka, canvas);
                c.ProcesKresleni();
            }
        }

        /// <summary>
        /// Uses the same thresholds as the overload above, but with the Velke variants, which also
        /// take the vertical extent delkaosyY.
        /// </summary>
        public void VykresleniMrizky(int delkaosyX, double velikostMrizkyX, int velikostMrizkyY, DateTime NejmladsiPolozka, System.Windows.Controls.Canvas canvas, int delkaosyY)
        {
            if (velikostMrizkyX <= 100 && velikostMrizkyX >= 30)
            {
                VykresleniVelkeMrizkyZakladni c = new VykresleniVelkeMrizkyZakladni(delkaosyX, velikostMrizkyX, velikostMrizkyY, NejmladsiPolozka, canvas, delkaosyY);
                c.ProcesKresleni();
            }
            if (velikostMrizkyX > 100)
            {
                VykresleniVelkeMrizkyZvetsena c = new VykresleniVelkeMrizkyZvetsena(delkaosyX, velikostMrizkyX, velikostMrizkyY, NejmladsiPolozka, canvas, delkaosyY);
                c.ProcesKresleni();
            }
            if (velikostMrizkyX < 30 && velikostMrizkyX >= 18)
            {
                VykresleniVelkeMrizkyStredni c = new VykresleniVelkeMrizkyStredni(delkaosyX, velikostMrizkyX, velikostMrizkyY, NejmladsiPolozka, canvas, delkaosyY);
                c.ProcesKresleni();
            }
            if (velikostMrizkyX < 18)
            {
                VykresleniVelkeMrizkyZmensena c = new VykresleniVelkeMrizkyZmensena(delkaosyX, velikostMrizkyX, velikostMrizkyY, NejmladsiPolozka, canvas, delkaosyY);
                c.ProcesKresleni();
            }
        }

        /// <summary>
        /// Draws one bar with a border, and adds nothing when zobrazeni is false.
        /// </summary>
        public void VykresleniTrvani(DateTime Zacatek, DateTime Konec, int Y, byte BarvaA, byte BarvaR, byte BarvaG, byte BarvaB, int velikostMrizkyX, int velikostMrizkyY, DateTime nejmladsiPolozka, bool zobrazeni, System.Windows.Controls.Canvas canvas)
        {
            DiagramovyObdelnikZakladni c = new DiagramovyObdelnikZakladni(Zacatek, Konec, Y, velikostMrizkyX, velikostMrizkyY, nejmladsiPolozka, zobrazeni, canvas);
            c.ProcesKresleni(BarvaA, BarvaR, BarvaG, BarvaB);
        }

        /// <summary>
        /// Draws a borderless strip 2 pixels high whose width is hotovo percent of the
        /// Zacatek–Konec bar. Its ARGB is (255,0,0,0), whose alpha the base drawing lowers to 212.
        /// </summary>
        public void VykresleniHotovo(DateTime Zacatek, DateTime Konec, int Y, int velikostMrizkyX, int velikostMrizkyY, DateTime nejmladsiPolozka, bool zobrazeni, System.Windows.Controls.Canvas canvas, int hotovo)
        {
            DiagramovyObdelnikHotovo c = new DiagramovyObdelnikHotovo (Zacatek, Konec, Y, velikostMrizkyX, velikostMrizkyY, nejmladsiPolozka, zobrazeni, canvas, hotovo);
            c.ProcesKresleni(255,0,0,0);
        }

        /// <summary>
        /// The marker is added only when the current local time lies between nejmladsiPolozka and
        /// nejstarsiPolozka inclusive, and it is passed ARGB (100,255,0,0).
        /// </summary>
        public void VykresleniDneska(int delkaosyY, int velikostMrizkyX, int velikostMrizkyY, DateTime nejmladsiPolozka, DateTime nejstarsiPolozka, System.Windows.Controls.Canvas canvas)
        {
            if (DateTime.Now >= nejmladsiPolozka && DateTime.Now <= nejstarsiPolozka)
            {
                DiagramovyObdelnikDneska c = new DiagramovyObdelnikDneska(delkaosyY, velikostMrizkyX, velikostMrizkyY, nejmladsiPolozka, canvas);
                c.ProcesKresleni(100, 255, 0, 0);
            }
        }

        /// <summary>
        /// spoj[0] is the item whose Konec the line leaves and spoj[1] the item whose Zacatek it
        /// reaches; the target's row counts as spoj[1]-spoj[0] rows below the source's row. Y -
        /// velikostMrizkyY/2 - 4 is the bar-centre height one row above Y for an even
        /// velikostMrizkyY, because bars are centred at row top + velikostMrizkyY/2 - 4.
        /// </summary>
        public void VykresleniSpojnice(int[] spoj, int velikostMrizkyX, int velikostMrizkyY, int Y, List<Zakazka> zakazka, int cisloZakazky, DateTime nejmladsiPolozka, System.Windows.Controls.Canvas canvas)
        {
            SolidColorBrush spojnice_barva = new SolidColorBrush();
            spojnice_barva.Color = System.Windows.Media.Colors.Black;
            int pozice1, pozice2;
            pozice1 = spoj[0];
            pozice2 = spoj[1];
            // Nothing is added unless both ends are visible.
            if (zakazka[cisloZakazky].Polozky[pozice1].Zobrazeni && zakazka[cisloZakazky].Polozky[pozice2].Zobrazeni)
            {
                TimeSpan maxKonec = zakazka[cisloZakazky].Polozky[pozice1].Konec - nejmladsiPolozka;
                TimeSpan minZacatek = zakazka[cisloZakazky].Polozky[pozice2].Zacatek - nejmladsiPolozka;
                Path spojnice = new Path();
                spojnice.StrokeThickness = 1;
                spojnice.Stroke = spojnice_barva;
                // Pixel snapping and aliased edges keep the 1-pixel line sharp.
                spojnice.SnapsToDevicePixels = true;
                spojnice.SetValue(RenderOptions.EdgeModeProperty, EdgeMode.Aliased);
                // The straight route is used when ZpusobSpojeni returns true and the target's bar
                // is wider than 10 pixels (duration hours / 3 * velikostMrizkyX). For example, a
                // 1-hour item at velikostMrizkyX 24 gives 8 pixels, so it takes the elbow route.
                if (Operace.ZpusobSpojeni(pozice1,pozice2,cisloZakazky,zakazka) && (zakazka[cisloZakazky].Polozky[pozice2].Konec - zakazka[cisloZakazky].Polozky[pozice2].Zacatek).TotalHours / 3 * velikostMrizkyX > 10)
                {
                    // Goes across from one pixel past the source's end to 5 pixels into the
                    // target's start, then down to Y + 5 plus one row for each item between them.
                    // Example with velikostMrizkyX 40, velikostMrizkyY 30 and Y 200, where the
                    // source ends 9 h and the target starts 12 h after the origin, one row apart:
                    // points (121,181), (165,181), (165,205).
                    spojnice.Data = Geometry.Parse("M " + Convert.ToInt32((maxKonec.TotalSeconds / 60 / 60) / 3 * velikostMrizkyX + 1) + "," + (Y - velikostMrizkyY / 2 - 4) + " " + Convert.ToInt32((minZacatek.TotalSeconds / 60 / 60) / 3 * velikostMrizkyX + 5) + "," + (Y - velikostMrizkyY / 2 - 4) + " " + Convert.ToInt32((minZacatek.TotalSeconds / 60 / 60) / 3 * velikostMrizkyX + 5) + "," + (Y + 5 + (velikostMrizkyY) * (pozice2 - pozice1 - 1)));
                }
                else
                {
                    // Elbow route: from the source's end across to 5 pixels past the time
                    // NalezeniMezikonce returns, down to the top edge of the target's row, back to
                    // 12 pixels before the target's start, down to the target's bar centre, then
                    // right into the bar's start.
                    spojnice.Data = Geometry.Parse("M " + Convert.ToInt32((maxKonec.TotalSeconds / 60 / 60) / 3 * velikostMrizkyX + 1) + "," + (Y - velikostMrizkyY / 2 - 4) + " " + Convert.ToInt32((Operace.NalezeniMezikonce(pozice1, pozice2, cisloZakazky, zakazka) - nejmladsiPolozka).TotalSeconds / 60 / 60 / 3 * velikostMrizkyX + 5) + ","
                    + (Y - velikostMrizkyY / 2 - 4) + " " + Convert.ToInt32((Operace.NalezeniMezikonce(pozice1, pozice2, cisloZakazky, zakazka) - nejmladsiPolozka).TotalSeconds / 60 / 60 / 3 * velikostMrizkyX + 5) + "," + (Y + (velikostMrizkyY) * (pozice2 - pozice1) - velikostMrizkyY)
                    + " " + Convert.ToInt32((minZacatek.TotalSeconds / 60 / 60) / 3 * velikostMrizkyX - 12) + "," + (Y + (velikostMrizkyY) * (pozice2 - pozice1) - velikostMrizkyY) + " " + Convert.ToInt32((minZacatek.TotalSeconds / 60 / 60) / 3 * velikostMrizkyX - 12) + "," + (Y - velikostMrizkyY / 2 + (velikostMrizkyY) * (pozice2 - pozice1) - 4) + " " + Convert.ToInt32((minZacatek.TotalSeconds / 60 / 60) / 3 * velikostMrizkyX) + "," + (Y - velikostMrizkyY / 2 + (velikostMrizkyY) * (pozice2 - pozice1) - 4));
                }
                canvas.Children.Add(spojnice);
            }
        }
        
        /// <summary>
        /// Summary bar from nejmladsiProces to nejstarsiProces: a flat top at centre -
        /// velikostMrizkyY/3 with a short downward point at each end. It is filled YellowGreen and
        /// then outlined in black. Example with velikostMrizkyY 30 and row top 100: centre 115, top
        /// edge 105, points reaching 122.
        /// </summary>
        public void VykresleniTrvaniZakazky(OperacesPolozkami Operace,string nazev, int Y, int velikostMrizkyX, int velikostMrizkyY, DateTime nejmladsiPolozka, DateTime nejmladsiProces, DateTime nejstarsiProces, System.Windows.Controls.Canvas canvas)
        {
            SolidColorBrush barvaa = new SolidColorBrush();
            SolidColorBrush barvac = new SolidColorBrush();
            barvaa.Color = System.Windows.Media.Colors.YellowGreen;
            barvac.Color = System.Windows.Media.Colors.Black;
            // Moves Y to the row's centre; integer division drops any remainder.
            Y += velikostMrizkyY / 2;
            // Spans are origin minus date, so a date after the origin gives a negative span, and
            // Math.Abs below turns it into a positive pixel offset.
            TimeSpan Minimalni = nejmladsiPolozka - nejmladsiProces;
            TimeSpan Maximalni = nejmladsiPolozka - nejstarsiProces;

            Path pathBackTemplate = new Path();
            pathBackTemplate.Fill = barvaa;
            pathBackTemplate.SnapsToDevicePixels = true;
            pathBackTemplate.SetValue(RenderOptions.EdgeModeProperty, EdgeMode.Aliased);
            // Point order: top-left, top-right, down the right side, 3 pixels in at the centre
            // line, across to 3 pixels in from the left, down to the left point, and back up to
            // one pixel above the top edge.
            pathBackTemplate.Data = Geometry.Parse("M " + Convert.ToInt32(Math.Round(Math.Abs((Minimalni.TotalSeconds / 60 / 60) / 3 * velikostMrizkyX))) + "," + (Y - velikostMrizkyY / 3) + " " + Convert.ToInt32(Math.Round(Math.Abs((Maximalni.TotalSeconds / 60 / 60) / 3 * velikostMrizkyX))) + "," + (Y - velikostMrizkyY / 3) + " " + Convert.ToInt32(Math.Round(Math.Abs((Maximalni.TotalSeconds / 60 / 60) / 3 * velikostMrizkyX))) + "," + (Y + velikostMrizkyY / 4) + " " + (Convert.ToInt32(Math.Round(Math.Abs((Maximalni.TotalSeconds / 60 / 60) / 3 * velikostMrizkyX))) - 3 + "," + Y + " " + (Convert.ToInt32(Math.Round(Math.Abs((Minimalni.TotalSeconds / 60 / 60) / 3 * velikostMrizkyX))) + 3 + "," + Y) + " " + Convert.ToInt32(Math.Round(Math.Abs((Minimalni.TotalSeconds / 60 / 60) / 3 * velikostMrizkyX))) + "," + (Y + velikostMrizkyY / 4 - 1) + " " + Convert.ToInt32(Math.Round(Math.Abs((Minimalni.TotalSeconds / 60 / 60) / 3 * velikostMrizkyX))) + "," + (Y - velikostMrizkyY / 3 - 1)));
            canvas.Children.Add(pathBackTemplate);
            
            Path obrys = new Path();
            obrys.StrokeThickness = 1;
            obrys.Stroke = barvac;
            obrys.SnapsToDevicePixels = true;
            obrys.SetValue(RenderOptions.EdgeModeProperty, EdgeMode.Aliased);
            // The outline reuses the fill's Geometry so the two line up exactly. It is added
            // second, so it is drawn over the fill.
            obrys.Data = pathBackTemplate.Data;
            canvas.Children.Add(obrys);
        }
    }
}
