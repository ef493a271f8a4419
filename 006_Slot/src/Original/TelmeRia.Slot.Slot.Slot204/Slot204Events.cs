/*
 * BaseRespinStarted is an empty message type that carries no data.
 */
namespace TelmeRia.Slot.Slot.Slot204
{
	public class Slot204Events
	{
		public class BaseRespinStarted { }
	}
}
