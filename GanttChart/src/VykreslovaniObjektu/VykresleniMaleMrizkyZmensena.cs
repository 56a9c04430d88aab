/*
 * Small-grid variant with PrevodoveCislo 24 whose date condition always holds, so every column
 * gets labels: the upper line uses the pattern "ddddd", the lower the short date pattern "d", and
 * the upper text is centred in its cell.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace GanttChart.VykreslovaniObjektu
{
    class VykresleniMaleMrizkyZmensena : VykresleniMaleMrizkyZakladni
    {
        public VykresleniMaleMrizkyZmensena(int delkaosyX, double velikostMrizkyX, int velikostMrizkyY, DateTime NejmladsiPolozka, Canvas canvas) : base(delkaosyX, velikostMrizkyX, velikostMrizkyY, NejmladsiPolozka, canvas)
        {
        }
        public override int PrevodoveCislo()
        {
            return 24;
        }
        public override bool PodminkaVypsaniDatumu(DateTime NejmladsiPolozka)
        {
            return true;
        }
        public override String TextHornihoRadku(DateTime NejmladsiPolozka)
        {
            return NejmladsiPolozka.ToString("ddddd");
        }
        public override String TextDolnihoRadku(DateTime NejmladsiPolozka)
        {
            return NejmladsiPolozka.ToString("d");
        }
        /// <summary>
        /// Cell left edge plus half the free space, using the width at size 12 from
        /// Operace.VratSirkuTextu; e.g. i = 2, cell 60, text width 40 gives 120 + 10 = 130.
        /// </summary>
        public override double PoziceHornihoRadku(int i, DateTime NejmladsiPolozka, String text)
        {
            return i * velikostMrizkyX + (velikostMrizkyX - Operace.VratSirkuTextu(text, 12)) / 2;
        }
    }
}
