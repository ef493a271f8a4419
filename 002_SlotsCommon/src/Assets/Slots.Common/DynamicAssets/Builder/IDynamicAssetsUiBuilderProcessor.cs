/*
 * Contract for processors of a UI control: an async, cancellable ProcessAsync and a synchronous
 * PostProcess that receives the control itself.
 */
using System.Threading;
using System.Threading.Tasks;
using Slots.Common.Screen;

namespace Slots.Common.DynamicAssets.Builder
{
    public interface IDynamicAssetsUiBuilderProcessor<TUiControl>
        where TUiControl : UiControl
    {
        Task ProcessAsync(CancellationToken token);

        void PostProcess(TUiControl uiControl);
    }
}
