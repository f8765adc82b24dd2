using System.Windows;

namespace loamic
{
    public partial class App : Application
    {
    }
}
