/*
 * The bingo reward popup yields a Unit result, raises CollectClicked, and exposes holders for the
 * reward formula layout and the flying-coins animation. ExecuteActionWithCoinsFlyingSound takes a
 * Task rather than a Func, so the caller creates the work before the call.
 */
using System;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Slots.Common.StagesBase;

namespace ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.BingoBoard
{
    public interface IBingoBoardRewardPopup
        : IContentViewWithResult<Unit>
    {
        event Action CollectClicked;
        LinearLayoutGroupNode RewardFormulaHolder { get; }
        ContainerNode FlyingCoinsAnimationHolder { get; }
        Task ExecuteActionWithCoinsFlyingSound(Task action);
        void SetDaubInfoData(int wonBingoLines);
    }
}
