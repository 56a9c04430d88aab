using System.Windows;

namespace GanttChartSoftware
{
    public partial class App : Application
    {
    }
}
