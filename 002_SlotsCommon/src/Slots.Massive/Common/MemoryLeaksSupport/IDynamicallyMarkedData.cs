/*
 * Declares a single read-only string Tag for data that carries one.
 */
namespace Slots.Common.MemoryLeaksSupport
{
	public interface IDynamicallyMarkedData
	{
		string Tag { get; }
	}
}
