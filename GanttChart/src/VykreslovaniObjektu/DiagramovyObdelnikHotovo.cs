/*
 * Progress-strip variant of the chart bar: it keeps the base drawing steps but reports a height of
 * 2, no border, and a width scaled by the completion percentage.
 */
using System;
using System.Windows.Controls;

namespace GanttChart.VykreslovaniObjektu
{
    class DiagramovyObdelnikHotovo : DiagramovyObdelnikZakladni
    {
        private int hotovo;
        public DiagramovyObdelnikHotovo(DateTime Zacatek, DateTime Konec, int Y, int velikostMrizkyX, int velikostMrizkyY, DateTime nejmladsiPolozka, bool zobrazeni, Canvas canvas, int hotovo) : base(Zacatek, Konec, Y, velikostMrizkyX, velikostMrizkyY, nejmladsiPolozka, zobrazeni, canvas)
        {
            this.hotovo = hotovo;
        }

        /// <summary>
        /// Takes the full bar width as the base class computes it and scales it by hotovo percent
        /// with integer division. For example, a 121-pixel bar at hotovo 50 gives 50*121/100 = 60
        /// pixels.
        /// </summary>
        public override int SirkaObdelniku(TimeSpan novyKonec, TimeSpan novyZacatek)
        {
            return hotovo * (Convert.ToInt32(Math.Round(Math.Abs((novyKonec.TotalSeconds / 60 / 60) / 3 * velikostMrizkyX)) + 1 - Math.Round(Math.Abs((novyZacatek.TotalSeconds / 60 / 60) / 3 * velikostMrizkyX)))) / 100;
        }

        public override int VyskaObdelniku()
        {
            return 2;
        }

        public override bool VykresleniOkraje()
        {
            return false;
        }
    }
}
