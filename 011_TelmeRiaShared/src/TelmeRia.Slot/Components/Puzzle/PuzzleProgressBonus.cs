/*
 * Runs the puzzle progress bonus inside the current stage. It announces that a popup is open,
 * creates the mini-game popup from its scene path and shows it with the stage's cancellation
 * token. If the popup yields a mini-game result, it announces the extra win, waits for the end
 * popup and returns the total win as ProgressivePrize. Otherwise it sends SlotCanceled and returns
 * an empty result. The using block disposes the popup on every path.
 */
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Shared.Slot.Components.PuzzleFeature.Popup;
using static TelmeRia.Shared.Slot.Events.SlotEvents;
using TelmeRia.Slot;
using TelmeRia.Slot.Components.ProgressPanel;
using Monosyne.Ext;
using Slots.Common;
using Slots.Common.API.Model.Machine;
using Slots.Common.StagesBase;


namespace TelmeRia.Shared.Slot.Components.PuzzleFeature
{
    internal class PuzzleProgressBonus : ProgressBonus
    {
        private const string MiniGameScenePath = "slot/progress_map/round/scene.object";
        private const string EndProgressBonusPopupPath = "slot/progress_map/win/scene.object";
        
        private readonly IStageHolder _stageHolder;

        
        public PuzzleProgressBonus(IStageHolder stageHolder, IEventAggregator eventAggregator) : 
            base(eventAggregator)
        {
            _stageHolder = stageHolder;
        }

        public override async Task<ProgressBonusResult> Run(SpinResult spinResult)
        {
            var cancellationToken = _stageHolder.CurrentStage.StageCancellationToken;
            EventAggregator.SendMessageAsync<PopupIsOpened>();

            using (var scatterPopup = CreateScatterPopup(spinResult))
            {
                if (scatterPopup == null)
                {
                    // A popup that could not be created is treated as a cancellation.
                    throw new System.OperationCanceledException();
                }

                await _stageHolder.CurrentStage.Screen.ShowPopupV3Async(scatterPopup, cancellationToken);
                // Throws if the stage was cancelled while the popup was open, so no win message is
                // sent.
                cancellationToken.ThrowIfCancellationRequested();

                if (scatterPopup.MiniGameResult != null)
                {
                    EventAggregator.SendMessageAsync(new BonusExtraWin(scatterPopup.MiniGameResult.WinType.String()));
                    await ShowEndProgressPopup(scatterPopup.MiniGameResult.TotalWin);
                    return new ProgressBonusResult
                    {
                        ProgressivePrize = scatterPopup.MiniGameResult.TotalWin
                    };
                }
                else
                {
                    EventAggregator.SendMessage<SlotCanceled>();
                    return new ProgressBonusResult();
                }
            }
        }
        
        private PuzzleProgressMiniGamePopup CreateScatterPopup(SpinResult spinResult)
        {
            var popup = UiControlFactory.CreateAndInitialize<PuzzleProgressMiniGamePopup>(MiniGameScenePath);
            // PostInitialize is skipped when creation returned null, which Run then handles by
            // throwing.
            popup?.PostInitialize(MiniGameRequestor, spinResult);
            return popup;
        }

        private System.Threading.Tasks.Task ShowEndProgressPopup(double totalWin)
        {
            var tcs = new Awaiter();
            // Sends the win both as a double and truncated to long, for example 12.7 and 12. The
            // returned task is the Awaiter's, so the caller waits until that Awaiter is completed.
            EventAggregator.SendMessage(
                new EndProgressBonus(
                    tcs,
                    0,
                    totalWin,
                    (long)totalWin,
                    EndProgressBonusPopupPath),
                null);
            return tcs.Task;
        }
    }
}
