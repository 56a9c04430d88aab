/*
 * Large-grid variant with PrevodoveCislo 1: every axis unit keeps its own column, and the base
 * scales the column width to a third, e.g. 30 becomes 10.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace GanttChart.VykreslovaniObjektu
{
    class VykresleniVelkeMrizkyZvetsena : VykresleniVelkeMrizkyZakladni
    {
        public VykresleniVelkeMrizkyZvetsena(int delkaosyX, double velikostMrizkyX, int velikostMrizkyY, DateTime NejmladsiPolozka, Canvas canvas, int delkaosyY) : base(delkaosyX, velikostMrizkyX, velikostMrizkyY, NejmladsiPolozka, canvas, delkaosyY){}

        public override int PrevodoveCislo()
        {
            return 1;
        }
    }
}
