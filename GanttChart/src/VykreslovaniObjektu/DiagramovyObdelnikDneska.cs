/*
 * A bar for the present moment: it hands DateTime.Now as both start and end to
 * DiagramovyObdelnikZakladni, fixes its width at 3 whatever span is passed, sets its height to
 * delkaosyY rows of velikostMrizkyY, and turns the border off.
 */
using System;
using System.Windows.Controls;

namespace GanttChart.VykreslovaniObjektu
{
    class DiagramovyObdelnikDneska : DiagramovyObdelnikZakladni
    {
        int delkaosyY;
        public DiagramovyObdelnikDneska(int delkaosyY, int velikostMrizkyX, int velikostMrizkyY, DateTime nejmladsiPolozka, Canvas canvas) : base(DateTime.Now, DateTime.Now, 4 - velikostMrizkyY / 2 + delkaosyY * velikostMrizkyY / 2, velikostMrizkyX, velikostMrizkyY, nejmladsiPolozka, true, canvas)
        {
            this.delkaosyY = delkaosyY;
        }
        public override int SirkaObdelniku(TimeSpan novyKonec, TimeSpan novyZacatek)
        {
            return 3;
        }
        public override int VyskaObdelniku()
        {
            return delkaosyY * velikostMrizkyY;
        }
        public override bool VykresleniOkraje()
        {
            return false;
        }
    }
}
