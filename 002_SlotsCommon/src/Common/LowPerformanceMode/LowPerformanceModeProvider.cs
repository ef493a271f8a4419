/*
 * Reports low performance mode as always off by returning false.
 */
namespace Slots.Common.LowPerformanceMode
{
    public class LowPerformanceModeProvider : ILowPerformanceModeProvider
    {
        public bool isLowPerformanceMode()
        {
            return false;
        }
    }
}
