using System.Windows;

namespace JCoaterAPIBridge
{
    public partial class App : Application
    {
    }
}
