/*
 * Large-grid variant with PrevodoveCislo 12, so ProcesKresleni divides the axis length by 12 and
 * makes each drawn column four times velikostMrizkyX (12 / 3).
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace GanttChart.VykreslovaniObjektu
{ 
    class VykresleniVelkeMrizkyStredni : VykresleniVelkeMrizkyZakladni
    {
        public VykresleniVelkeMrizkyStredni(int delkaosyX, double velikostMrizkyX, int velikostMrizkyY, DateTime NejmladsiPolozka, Canvas canvas, int delkaosyY) : base(delkaosyX, velikostMrizkyX, velikostMrizkyY, NejmladsiPolozka, canvas, delkaosyY)
        {
        }
        public override int PrevodoveCislo()
        {
            return 12;
        }
    }
}
