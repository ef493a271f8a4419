/*
 * Factory contract that returns an IViewContext for a GameComponent canvas and takes a parent
 * CancellationToken set separately from creation.
 */
using System.Threading;
using Monosyne.Components;
using Slots.Common.StagesBase;

namespace ZALVETIA.Common.UserInterface
{
    public interface IViewContextFactory
    {
        IViewContext GetViewContextV3(
            GameComponent canvas);
        
        void SetParentCancellationToken(CancellationToken token);
    }
}
