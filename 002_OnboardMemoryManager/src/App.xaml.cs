using System.Windows;

namespace OnboardMemoryManager
{
    public partial class App : Application
    {
    }
}
