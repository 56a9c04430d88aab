using System.Windows;

namespace WpfApplication1
{
    public class App : Application
    {
    }
}
