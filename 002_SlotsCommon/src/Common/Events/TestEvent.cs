/*
 * Carries one string, which is assigned only through the constructor.
 */
namespace Slots.Common.Events
{
	public class TestEvent
	{
		public string Data { get; private set; }

		public TestEvent(string data)
		{
			Data = data;
		}
	}
}
