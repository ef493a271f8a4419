/*
 * Walkthrough component that dims and undims asynchronously with cancellation, and highlights or
 * unhighlights synchronously.
 */
using System.Threading;
using System.Threading.Tasks;

namespace ZALVETIA.Common.UI.UserInterface.Palace.Walkthrough
{
	public interface IDimableWalkthroughComponent
	{
		Task DimUiComponentAsync(CancellationToken token);
		Task UndimUiComponentAsync(CancellationToken token);

		void HighlightComponent();
		void UnhighlightComponent();
	}
}
