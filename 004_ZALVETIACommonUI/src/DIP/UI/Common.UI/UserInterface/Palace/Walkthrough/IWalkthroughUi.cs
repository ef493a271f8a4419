/*
 * Walkthrough that shows and hides pages by number, each call awaitable and cancellable.
 */
using System.Threading;
using System.Threading.Tasks;

namespace ZALVETIA.Common.UI.UserInterface.Palace.Walkthrough
{
	public interface IWalkthroughUi
	{
		Task ShowPageAsync(int pageNumber, CancellationToken token);

		Task HidePageAsync(int pageNumber, CancellationToken token);
	}
}
