/*
 * Drives the respin sequence. When respins begin, it announces them, plays any line wins with the
 * free-spin expandable-wild action, creates the sticky wild and starts the next spin with the free
 * spin config. When they end, it removes the sticky wild, plays the base end animation and returns
 * the footer to idle spin. As a runner, Run sends a Start message and waits while the stopped
 * response still has respins. Recovery only re-sends the start and win events and plays nothing.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.EventArgs.ReSpins;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Slot.Actions.ExpandableWilds;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Events;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot135.WildAnimations;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Slots.Common;
using RespinEvents = TelmeRia.Slot.Events.RespinEvents;

namespace TelmeRia.Slot.Slot.Slot135.SlotAnimation
{
    internal class Slot135RespinFreeSpinAnimationComponent : RespinFreeSpinAnimationComponent, IRunnerComponent
    {
        private readonly Slot135StickyWildComponent _stickyWildComponent;
        private readonly Slot135ExpandableWildOperations _wildOperations;
        private readonly FooterComponent _footer;
        /// <summary>
        /// Filled in Initialize from the configured wild icons; line actions built before then
        /// would receive null.
        /// </summary>
        private List<int> _wildsIconsIndexes;

        public Slot135RespinFreeSpinAnimationComponent(Slot135StickyWildComponent stickyWildComponent,
            Slot135ExpandableWildOperations wildOperations, FooterComponent footer)
        {
            _stickyWildComponent = stickyWildComponent;
            _wildOperations = wildOperations;
            _footer = footer;
        }

        public override void Initialize()
        {
            base.Initialize();
            _wildsIconsIndexes = MachineEnvironment.SlotParams.WildIcons.Select(icon => icon.IconIndex).ToList();
        }

        /// <summary>
        /// async void, so callers cannot await this method; completion is observed through the
        /// awaiter. With zero respins it returns without touching the awaiter. Otherwise a
        /// reference is added before the Start message goes out, so the awaiter is already counted
        /// when listeners receive it.
        /// </summary>
        public async void Run(Awaiter<bool> awaiter)
        {
            if (GameStateMachine.Stop.CurrentResponse.ReSpinCount > 0)
            {
                awaiter.AddRef();
                MachineEnvironment.EventAggregator.SendMessage(new Start(awaiter, 0, 0));
                await awaiter.Task;
            }
        }

        protected override AbstractIntervalAction StopToBeginRespinsAnimation(SpinResponse current)
        {
            // The Start message is sent when the animation is built, not when it plays.
            MachineEnvironment.EventAggregator.SendMessage<RespinEvents.Start>();
            // With no win lines an empty action fills the first slot. Sticky wild creation and the
            // spin start then still run, in the same order.
            return new SequenceInterval(current.WinLines.Count == 0
                    ? new EmptyIntervalAction()
                    : BuildReSpinLineAction(current, MachineEnvironment.GameConfig.FreeSpinConfig),
                new FuncIntervalAction(() => _stickyWildComponent.CreateStickyWild()),
                CreateStartSpinAnimation(MachineEnvironment.GameConfig.FreeSpinConfig));
        }

        protected override AbstractIntervalAction StopToEndRespinsAnimation(SpinResponse current)
        {
            MachineEnvironment.EventAggregator.SendMessage<RespinEvents.End>();
            // The base animation is built after the End message has been sent.
            var stopToEndRespinsAnimation = base.StopToEndRespinsAnimation(current);
            // Order matters: the sticky wild is cleared before the base end animation, and the
            // footer goes idle only after both.
            return new SequenceInterval(new FuncIntervalAction(_stickyWildComponent.RemoveStickyWild),
                stopToEndRespinsAnimation, new FuncIntervalAction(() => _footer.Footer.ToIdleSpin()));
        }

        protected override AbstractIntervalAction BuildReSpinLineAction(SpinResponse response,
            ISpinConfig spinConfig)
        {
            // Respin line wins reuse exactly the free-spin line action, including its free-spin
            // win sound.
            return BuildFreeSpinLineAction(response, spinConfig);
        }

        protected override AbstractIntervalAction BuildFreeSpinLineAction(SpinResponse response,
            ISpinConfig spinConfig)
        {
            return new FreeSpinExpandableWildLineAction(MachineEnvironment.ReelEngine, response.ViewReels,
                response.WinLines,
                MachineEnvironment.LineModel, MachineEnvironment.LineRenderObject, spinConfig, _wildsIconsIndexes,
                MachineEnvironment.FreeSpinSoundModel.GetWinSound(), MachineEnvironment.SlotParams.WildEnumerator,
                MachineEnvironment.WildActivator, _wildOperations);
        }

        protected override AbstractIntervalAction RespinsRecoveryAnimation(SpinResponse current)
        {
            MachineEnvironment.EventAggregator.SendMessage<RespinEvents.Start>();
            // Reports the response's collapsing win amount and free spins amount. The empty action
            // means recovery shows no animation here; the sticky wild is recreated by
            // Slot135StickyWildComponent when RespinsRecovery is entered.
            MachineEnvironment.EventAggregator.SendMessage(new SlotEvents.Win(current.CollapsingWinAmount, current.FreeSpinsAmount));
            return new EmptyIntervalAction();
        }
    }
}
