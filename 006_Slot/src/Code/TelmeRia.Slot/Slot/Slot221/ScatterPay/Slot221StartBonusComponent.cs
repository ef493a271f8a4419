/*
 * Starts and finishes the Slot221 in-game bonus around the normal spin flow. As a runner
 * component, Run animates the configured bonus icons found in the current response on bonus spins,
 * holding the awaiter until the animation ends. StartBonusAsync puts the footer into busy-spin and
 * hides the scaled slot container before the base bonus start. Afterwards it shows the container
 * again and sends popup-closed, preceded by bonus-canceled when restoring. Bonus processing adds
 * the bonus win to the last response. ResumeSlot merges free-spin data from the start-game
 * response into it, announces the win, starts the free-spin total counter when the free-spin
 * condition holds, and waits the configured delay before the base resumes the slot.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.Components.StartBonus;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Shared.Slot.Footer;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.InGameBonus;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot221.ScatterPay;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common;
using Slots.Common.Machines;
using Slots.Common.Slot;

namespace TelmeRia.Slot.Slot.Slot221.Bonus
{
    internal class Slot221StartBonusComponent : InGameStartBonusComponent<Slot221BonusResult>, IRunnerComponent
    {
        private readonly ISlot221BonusConfig _config;

        private readonly ISlot221CashIconAnimationController _animationController;

        private readonly IFooterFreeSpinsTotalWinController _totalWinController;

        private readonly ISpinStopFooter _footer;

        private readonly IConditionProvider _conditionProvider;

        private ControlNode _slotScale;

        private IFramePulse _framePulse;
        
        private ICondition _fsCondition;

        public Slot221StartBonusComponent(InGameBonusControllerBase<Slot221BonusResult> controller, ISlot221BonusConfig config, ISlot221CashIconAnimationController animationController, IFooterFreeSpinsTotalWinController totalWinController,  ISpinStopFooter footer,  IConditionProvider conditionProvider, IGameService gameService) : base(gameService, controller,  false)
        {
            _config = config;
            _animationController = animationController;
            _totalWinController = totalWinController;
            _footer = footer;
            _conditionProvider = conditionProvider;
        }

        public override void Initialize()
        {
            base.Initialize();
            // Looked up by name once; ResumeSlot checks it to decide whether the free-spin total
            // counter animates.
            _fsCondition = _conditionProvider.GetCondition<ICondition>("IsFreeSpins");
            _slotScale = MachineEnvironment.SlotScene.FindById<ControlNode>("scale_slot_container");
            _framePulse = MachineEnvironment.Game.FramePulse;
        }

        public void Run(Awaiter<bool> awaiter)
        {
            if (!CurrentResponse.IsBonus)
            {
                return;
            }

            awaiter.AddRef();
            var icons = CurrentResponse.FindIcons(_config.BonusIconIds);
            // Win amount 0 and a count equal to the icons found, so TotalWin is 0; only the
            // positions matter for this animation.
            var animationModel = new Slot221CashIconAnimationModel(icons, 0, icons.Count);
            var animationAction = _animationController.CreateAnimation(new[] { animationModel });
            _framePulse.StartActionAsync(animationAction).ContinueWith(t => awaiter.Release());
        }

        protected override async Task StartBonusAsync(bool isRestored, int bonusId = -1)
        {
            _footer.ToBusySpin();
            await _slotScale.PostStateMachineEventAsync("hide");
            await base.StartBonusAsync(isRestored, bonusId);
            // Stops here if the component was disposed during the base start, so no scene events
            // or messages go out afterwards.
            if (_isDisposed)
            {
                return;
            }
            await _slotScale.PostStateMachineEventAsync("show");
            if (isRestored)
            {
                MachineEnvironment.EventAggregator.SendMessage<Slot221Events.BonusCanceled>(new Slot221Events.BonusCanceled());
            }

            MachineEnvironment.EventAggregator.SendMessage<SlotEvents.PopupIsClosed>();
        }

        /// <summary>
        /// Every bonus response is handled as an in-game bonus.
        /// </summary>
        protected override bool IsInGameBonus(SpinResponse response) => true;

        protected override async Task ProcessInGameBonusAsync(MinigameStartParams startParams)
        {
            var result = await BonusController.ProcessBonusAsync(startParams);
            // Adds to the existing amount, so the later win message covers both the spin's win and
            // the bonus's win.
            LastResponse.WinAmount +=result.WinAmount;
        }

        protected override async void ResumeSlot(bool bonusGameCompleted)
        {
            // A scatter is marked only when the last response has no free spins and the start-game
            // response has some. For example, counts 0 and 8 set it, while 3 and 8 do not.
            LastResponse.IsScatter = LastResponse.FreeSpins.Count==0 && StartGameResponse.FreeSpins.Count>0;
            if (LastResponse.IsScatter)
            {
                LastResponse.ScatterType = "FREE_SPINS";
            }
            // Free-spin amounts are summed, but the count is overwritten with the start-game
            // value.
            LastResponse.FreeSpinsAmount += StartGameResponse.FreeSpinsAmount;
            LastResponse.FreeSpins.Count = StartGameResponse.FreeSpins.Count;
            // Reports the combined win together with the start-game free-spin amount.
            MachineEnvironment.EventAggregator.SendMessage(new SlotEvents.Win(LastResponse.WinAmount, StartGameResponse.FreeSpinsAmount));
            if (_fsCondition.IsSatisfied())
            {
                _totalWinController.StartDigitAnimation((long)StartGameResponse.FreeSpinsAmount);
            }

            // Waits the configured delay with no cancellation before control returns to the base
            // resume.
            await GameTimer.Wait(_config.AfterBonusDelay, _framePulse, CancellationToken.None);
            base.ResumeSlot(bonusGameCompleted);
        }
    }
}
