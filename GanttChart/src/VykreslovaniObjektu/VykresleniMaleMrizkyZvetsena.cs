/*
 * Header variant with one-hour columns: only PrevodoveCislo changes, so each column is
 * velikostMrizkyX/3 pixels wide and every hour, 12:00 included, gets its own column.
 */
using System;
using System.Windows.Controls;

namespace GanttChart.VykreslovaniObjektu
{
    class VykresleniMaleMrizkyZvetsena : VykresleniMaleMrizkyZakladni
    {

        public VykresleniMaleMrizkyZvetsena(int delkaosyX, double velikostMrizkyX, int velikostMrizkyY, DateTime NejmladsiPolozka, System.Windows.Controls.Canvas canvas) : base(delkaosyX, velikostMrizkyX, velikostMrizkyY, NejmladsiPolozka, canvas)
        {
        }

        public override int PrevodoveCislo()
        {
            return 1;
        }
    }
}
