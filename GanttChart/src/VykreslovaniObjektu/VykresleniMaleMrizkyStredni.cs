/*
 * Small-grid variant that overrides only PrevodoveCislo, returning 12; everything else comes
 * unchanged from VykresleniMaleMrizkyZakladni.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace GanttChart.VykreslovaniObjektu
{
    class VykresleniMaleMrizkyStredni : VykresleniMaleMrizkyZakladni
    {
        public VykresleniMaleMrizkyStredni(int delkaosyX, double velikostMrizkyX, int velikostMrizkyY, DateTime NejmladsiPolozka, Canvas canvas) : base(delkaosyX, velikostMrizkyX, velikostMrizkyY, NejmladsiPolozka, canvas)
        {
        }
        public override int PrevodoveCislo()
        {
            return 12;
        }
    }
}
