// Stand-in for AutoUpdate.exe, the separate updater program that MainWindow starts at every start.
// It has nothing to update here and exits at once.
namespace AutoUpdate
{
    static class Program
    {
        static void Main()
        {
        }
    }
}
