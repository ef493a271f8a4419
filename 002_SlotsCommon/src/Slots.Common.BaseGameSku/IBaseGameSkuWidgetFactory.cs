/*
 * Factory contract that builds a widget controller on a given canvas from a list of benefit infos,
 * asynchronously and under a cancellation token.
 */
using Monosyne.Scene.V3;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Slots.Common.BaseGameSku
{
    public interface IBaseGameSkuWidgetFactory
    {
        Task<IBaseGameSkuWidgetController> CreateWidgetControllerAsync(ContainerNode canvas,
            IList<BaseGameSkuBenefitInfoBase> benefits, CancellationToken token);
    }
}
