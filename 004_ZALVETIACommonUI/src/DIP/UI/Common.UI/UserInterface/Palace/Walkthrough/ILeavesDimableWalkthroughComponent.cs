/*
 * Adds synchronous dim and undim calls to the dimmable walkthrough contract.
 */
namespace ZALVETIA.Common.UI.UserInterface.Palace.Walkthrough
{
	public interface ILeavesDimableWalkthroughComponent : IDimableWalkthroughComponent
	{
		void FastDim();
		void FastUndim();
	}
}
