using System.Windows;

namespace LorneVex
{
    /// <summary>
    /// App
    /// </summary>
    public partial class App : Application
    {
    }
}
