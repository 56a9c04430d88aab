/*
 * Bundles the canvas, the two grid cell sizes and a Y value, all set together by the constructor;
 * each property is a plain get/set over its own field, so any holder of the object can change them
 * later.
 */
using System.Windows.Controls;

namespace GanttChart
{
    public class Plocha
    {
        int y;
        public int Y { get { return y; } set { y = value; } }
        int velikostmrizkyX;
        public int velikostMrizkyX { get { return velikostmrizkyX; } set { velikostmrizkyX = value; } }
        int velikostmrizkyY;
        public int velikostMrizkyY { get { return velikostmrizkyY; } set { velikostmrizkyY = value; } }
        Canvas maincanvas;
        public Canvas main_canvas { get { return maincanvas; } set { maincanvas = value; } }

        public Plocha(Canvas canvas, int velikostMrizkyX, int velikostMrizkyY, int Y)
        {
            main_canvas = canvas;
            this.velikostMrizkyX = velikostMrizkyX;
            this.velikostMrizkyY = velikostMrizkyY;
            this.Y = Y;
        }
    }
}
