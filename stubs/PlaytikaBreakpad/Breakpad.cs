// Stand-in for the maker's Breakpad binding (native crash dumps): plain - no native code runs here,
// so it only keeps the directory where dumps would be written.
namespace Playtika.Breakpad.Xamarin.Android
{
    public static class Breakpad
    {
        public static string DumpDirectory { get; private set; }
        public static bool IsInitialized => DumpDirectory != null;

        public static void Initialize(string dumpDirectory)
        {
            System.IO.Directory.CreateDirectory(dumpDirectory);
            DumpDirectory = dumpDirectory;
        }
    }
}
