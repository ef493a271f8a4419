/*
 * Scatter component for slot 134 that runs the wheel of fortune when a spin lands the bonus
 * outside free spins. On entering the scatter state it opens the wheel, waits briefly, spins it
 * and handles the result. A coins result shows the coins popup over the scatter holder, counts the
 * prize up in the footer and ends the bonus itself. Any other result goes to the base
 * ProcessResult. A cancellation anywhere in the flow ends it without further steps.
 */
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Slot.Slot.Slot129;
using System.Globalization;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.Popups;
using static TelmeRia.Shared.Slot.Events.SlotEvents;
using TelmeRia.Slot.Components.ProgressPanel;
using TelmeRia.Slot.SlotCommon.Slot106;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Iso;
using Slots.Common;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Screen;
using Slots.Common.StagesBase;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot134.Scatter
{
    internal class Slot134WheelOfFortuneComponent : TelmeRia.Shared.Slot.ScatterGame.FreeSpinsOrMinigameScatterComponent
    {
        private const string ScatterHolderId = "scatter_holder";
        private const int ShowWheelOfFortuneDelay = 200;
        private const int CountCoinsDuration = 1000;

        private readonly IGameStateMachine<TelmeRia.Core.ReelNetAPI.SpinResponse> _stateMachine;

        protected readonly Slot134WheelOfFortuneBonus Bonus;
        protected System.Threading.CancellationTokenSource CancellationTokenSource;

        /// <summary>
        /// The bonus runs only if the minigame id is one of the bonus ids and freeSpinModeId is -1,
        /// meaning no free spin mode is active.
        /// </summary>
        protected virtual bool IsAvailableBonus => Bonus.BonusIds.Contains(SpinResult.minigameId) && SpinResult.freeSpinModeId == -1;

        public Slot134WheelOfFortuneComponent(
            IGameStateMachine<TelmeRia.Core.ReelNetAPI.SpinResponse> stateMachine,
            Slot134WheelOfFortuneBonus scatterBonus
        ) : base(scatterBonus)
        {
            _stateMachine = stateMachine;
            Bonus = scatterBonus;
        }

        public override void Initialize()
        {
            base.Initialize();
            CancellationTokenSource = MachineEnvironment.CancellationTokenSource;
        }

        protected override async void ScatterOnEntered()
        {
            if (!IsAvailableBonus)
            {
                return;
            }

            try
            {
                // Other listeners hear that a popup is open before the wheel appears, and
                // FinishBonus later sends the matching closed message.
                MachineEnvironment.EventAggregator.SendMessageAsync<PopupIsOpened>();

                await Bonus.ShowAsync();

                // There is a 200 ms pause between the wheel finishing its show animation and the
                // start of the spin.
                await GameTimer.Wait(ShowWheelOfFortuneDelay, null, CancellationTokenSource.Token);

                var result = await Bonus.Run(SpinResult);
                // Reel animations are stopped before the result is shown.
                MachineEnvironment.ReelEngine.StopAllAnimations();
                ProcessInnerResult(result);
            }
            catch (System.OperationCanceledException)
            {
                // do nothing
            }
        }

        /// <summary>
        /// Coins results are handled here and never reach the base ProcessResult.
        /// </summary>
        protected virtual void ProcessInnerResult(ProgressBonusResult result)
        {
            if (Slot134Helper.IsCoinsMinigame(result.ScatterInfo.Id))
            {
                ProcessCoinsResultAsync(result);
                return;
            }

            ProcessResult(result);
        }

        protected virtual async void ProcessCoinsResultAsync(ProgressBonusResult result)
        {
            // set minigame id for 'collect' result
            var spinResult = GameStateMachine.Scatter.CurrentResponse;
            // The chosen scatter id is written into the current scatter response as its free spin
            // mode. This lets later checks such as the sticky wild helper's treat the spin as that
            // minigame.
            spinResult.freeSpinModeId = result.ScatterInfo.Id;

            // The prize is added to the spin's own win. For example, a prize of 5000 with a spin
            // win of 200 sends a Win event of 5200.
            var prize = (long)result.ProgressivePrize;
            var totalWin = prize + spinResult.WinAmount;

            var popup = CreateCoinsPopup();
            popup.SetWinAmount(prize);
            MachineEnvironment.SlotScene.FindById<ContainerNode>(ScatterHolderId).AddChild(popup);

            await AnimateCoinsPopup(popup);

            popup.RemoveFromParentAndDispose();

            AnimateFooterWinTextField(prize);

            FinishBonus(totalWin);
        }

        protected virtual Slot134CoinsPopup CreateCoinsPopup()
        {
            return MachineEnvironment.SlotUiControlFactory.CreateAndInitialize<Slot134CoinsPopup>();
        }

        protected virtual async Task AnimateCoinsPopup(Slot134CoinsPopup popup)
        {
            await popup.Show();
            await popup.Hide();
        }

        protected virtual void AnimateFooterWinTextField(long winAmount)
        {
            var footerWinTextField = MachineEnvironment.Footer.SlotFooter.WinText;
            // The footer text is parsed with invariant thousands separators, so "1,200" reads as
            // 1200. If parsing fails, the start value is 0.
            long.TryParse(footerWinTextField.TextRenderer.Text, NumberStyles.Integer | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out var footerWinAmount);
            footerWinTextField.AnimateDigitValue(footerWinAmount + winAmount, CountCoinsDuration);
        }

        /// <summary>
        /// This runs in order: the synchronous BonusFinished message, then PopupIsClosed, then the
        /// state machine resumes, and last the Win event with the total.
        /// </summary>
        protected void FinishBonus(long totalWin)
        {
            MachineEnvironment.EventAggregator.SendMessage<BonusFinished>();
            MachineEnvironment.EventAggregator.SendMessageAsync<PopupIsClosed>();

            _stateMachine.Resume();
            MachineEnvironment.EventAggregator.SendMessageAsync(new TelmeRia.Shared.Slot.Events.SlotEvents.Win(totalWin, 0));
        }
    }
}
