/*
 * The Legions reward popup has a Unit result, a collect event, holders for the coin animation and
 * the rewards layout, and show and cancellable close calls.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Slots.Common.StagesBase;

namespace ZALVETIA.Common.UI.UserInterface.Legions.Interfaces
{
    public interface ILegionsRewardPopup : IContentViewWithResult<Monosyne.Unit>
    {
        event Action CollectButtonClicked;
        
        ContainerNode CoinsAnimationHolder { get; }
        
        LinearLayoutGroupNode RewardsHolder { get; }
        
        void ShowRewardPopup();
        
        Task CloseRewardPopupAsync(CancellationToken token);
    }
}
