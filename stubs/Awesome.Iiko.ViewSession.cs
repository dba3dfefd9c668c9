// Plain stand-in for the maker's Awesome.Iiko.ViewSession library (separate, not served).
namespace Awesome.Iiko.ViewSession
{
    public static class ViewSession
    {
        public static void Initialize()
        {
        }

        public static void Shutdown()
        {
        }
    }
}
