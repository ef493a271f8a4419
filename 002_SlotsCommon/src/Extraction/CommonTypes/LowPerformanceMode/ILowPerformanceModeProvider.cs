/*
 * A single bool query for low performance mode; the method name starts in lowercase, so callers
 * must spell it isLowPerformanceMode exactly.
 */
namespace Slots.Common.LowPerformanceMode
{
	public interface ILowPerformanceModeProvider
	{
		bool isLowPerformanceMode();
	}
}
