/*
 * Extends the UI control factory with a DeInitialize call.
 */
using Slots.Common.Screen;

namespace Slots.Common.Machines.Resources
{
	public interface ISlotUiControlFactory : IUiControlFactory
	{
		void DeInitialize();
	}
}
