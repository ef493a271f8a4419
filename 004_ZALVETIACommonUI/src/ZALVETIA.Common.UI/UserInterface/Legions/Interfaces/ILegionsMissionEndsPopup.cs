/*
 * The Legions mission-ends popup has a result and one button event. Its progress bar can be set at
 * once or animated asynchronously, and both calls take a current and a target value. It also has a
 * show call and cancellable async calls to animate and to close.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Slots.Common.StagesBase;

namespace ZALVETIA.Common.UI.UserInterface.Legions.Interfaces
{
    public interface ILegionsMissionEndsPopup : IContentViewWithResult<Facebook.Common.Unit>
    {
        event Action OnButtonClick;

        void SetProgressBarValues(long currentValue, long target);
        
        Task AnimatePopupAsync(CancellationToken token);

        Task RunProgressBarAnimationAsync(long currentValue, long target, CancellationToken token);
        
        void ShowMissionEndsPopup();
        
        Task CloseMissionEndsPopupAsync(CancellationToken token);
    }
}
