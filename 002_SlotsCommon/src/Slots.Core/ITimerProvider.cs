/*
 * Factory that creates ITimer instances for a given delay.
 */
namespace Slots.Common
{
	public interface ITimerProvider
	{
        ITimer CreateTimer(double delay);
	}
}
