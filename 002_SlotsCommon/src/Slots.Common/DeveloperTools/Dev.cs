/*
 * Initialize stores the IDevTools that Instance returns. Instance is null until Initialize is
 * called.
 */
namespace Slots.Common.DeveloperTools
{
    public static class Dev
    {
        private static IDevTools _devTools;
        public static void Initialize(IDevTools devTools)
        {
            _devTools = devTools;
        }

        public static IDevTools Instance => _devTools;

        /// <summary>
        /// One shared profiler instance; the field is public and can be reassigned.
        /// </summary>
        public static PerformanceMeasure PerformanceMeasure = new PerformanceMeasure();
    }
}
