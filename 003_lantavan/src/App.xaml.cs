using System.Windows;

namespace lantavan
{
    public partial class App : Application
    {
    }
}
