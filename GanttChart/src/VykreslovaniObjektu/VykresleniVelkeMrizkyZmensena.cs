/*
 * Large-grid variant with PrevodoveCislo 24: the base divides the axis length by 24 and makes each
 * drawn column eight times velikostMrizkyX, e.g. 48 units give 2 columns.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace GanttChart.VykreslovaniObjektu
{
    class VykresleniVelkeMrizkyZmensena : VykresleniVelkeMrizkyZakladni
    {
        public VykresleniVelkeMrizkyZmensena(int delkaosyX, double velikostMrizkyX, int velikostMrizkyY, DateTime NejmladsiPolozka, Canvas canvas, int delkaosyY) : base(delkaosyX, velikostMrizkyX, velikostMrizkyY, NejmladsiPolozka, canvas, delkaosyY)
        {
        }
        public override int PrevodoveCislo() 
        {
            return 24;
        }
    }
}
