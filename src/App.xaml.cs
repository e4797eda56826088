using System.Windows;

namespace SolneZo
{
    public partial class App : Application
    {
    }
}
