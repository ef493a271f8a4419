/*
 * Manages sticky icons on the first regular reel engine. Sticking work goes to the processor and
 * pot and sound display goes to the controller. Initialize passes the rotation engines to the
 * processor before initializing both. Sticky icons are restored when game init exits while
 * re-spins remain. They are pre-stuck when the stop-respins request finishes, or when an immediate
 * stop fires during re-spins. Pig win and price messages from the event aggregator update the
 * green and black pots and play a sound. Unload unsticks icons, and Dispose disposes the
 * processor.
 */
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.SlotCommon.Slot242.Slot242Events;
using TelmeRia.Slot.Slot.Slot287;
using TelmeRia.Slot.Slot.Slot287.Config;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Events;
using ReelsEngine;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot287.ReSpins
{
    internal class Slot287StickyIconComponent : MultiEngineStickyIconComponent,
        IListener<OnCopperPigWinUpdate>,
        IListener<OnRedPigWinUpdate>, 
        IListener<OnPigPriceUpdate>
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IGameStateMachine<SpinResponse> _stm;
        private readonly Slot287StickyIconProcessor _processor;
        private readonly Slot287StickyIconController _controller;
        private readonly IResponseProvider<SpinResponse> _spinResponse;

        public Slot287StickyIconComponent(
            IResponseProvider<SpinResponse> spinResponse,
            Slot287StickyIconController controller,
            Slot287StickyIconProcessor processor,
            IGameStateMachine<SpinResponse> stm,
            IEventAggregator eventAggregator,
            Slot287CommonConfig slotConfig)
        : base(new[]{slotConfig.RegularEngineIndexes[0]})
        {
            _stm = stm;
            _processor = processor;
            _eventAggregator = eventAggregator;
            _spinResponse = spinResponse;
            _controller = controller;
        }

        public override void Subscribe()
        {
            base.Subscribe();
            // The three state machine hooks are attached here, together with the aggregator
            // listener registration. Unsubscribe removes the same set.
            _stm.GetInitGame().Exited += InitGameOnExited;
            _stm.GetMakeRequestToStopRespins().Finished += OnMakeRequestToStopRespinsFinished;
            _stm.GetImmediatelyStopToStop().Triggered += OnImmediatelyStopToStopTriggered;
            _eventAggregator.AddListener(this);
        }

        public override void Unsubscribe()
        {
            // The state machine hooks are removed only when _stm is present; the listener removal
            // and base teardown run either way.
            if (_stm != null)
            {
                _stm.GetInitGame().Exited -= InitGameOnExited;
                _stm.GetMakeRequestToStopRespins().Finished -= OnMakeRequestToStopRespinsFinished;
                _stm.GetImmediatelyStopToStop().Triggered -= OnImmediatelyStopToStopTriggered;
            }
            
            _eventAggregator.RemoveListener(this);
            base.Unsubscribe();
        }

        private void InitGameOnExited()
        {
            // A positive ReSpinCount at the end of init means the loaded game is mid re-spins, so
            // the sticky icons are rebuilt.
            if (_spinResponse.Current.ReSpinCount > 0)
            {
                _processor.RestoreStickedIcons();
            }
        }

        public override void Initialize()
        {
            base.Initialize();
            // The processor must receive the engines before its own Initialize runs.
            _processor.SetEngines(RotationReelEngines);
            _processor.Initialize();
            _controller.Initialize();
        }

        public void Handle(OnCopperPigWinUpdate message)
        {
            // Copper pig wins feed the green pot and red pig wins feed the black pot, each
            // incremented by the message's win amount.
            _controller.IncrementGreenPotWin(message.WinAmount);
        }

        public void Handle(OnRedPigWinUpdate message)
        {
            _controller.IncrementBlackPotWin(message.WinAmount);
        }

        public void Handle(OnPigPriceUpdate message)
        {
            _controller.PlayPriceUpdateSound();
        }

        private void OnMakeRequestToStopRespinsFinished()
        {
            // The finished stop-respins request pre-sticks icons without checking ReSpinCount,
            // unlike the immediate-stop path below.
            PreStickIcons();
        }
        
        private void OnImmediatelyStopToStopTriggered(Event obj)
        {
            // An immediate stop pre-sticks icons only while re-spins remain.
            if (_spinResponse.Current.ReSpinCount > 0)
            {
                PreStickIcons();
            }
        }

        /// <summary>
        /// The reel argument, -1 by default, is forwarded unchanged to the processor, which decides
        /// what -1 means.
        /// </summary>
        public void PreStickIcons(int reel = -1)
        {
            _processor.PreStickIcons(reel);
        }

        public override void Unload(LoadContext context)
        {
            // Icons are unstuck before the base unload runs.
            _processor.UnStickIcons();
            base.Unload(context);
        }

        public override void Dispose()
        {
            // The processor is disposed before the base component.
            _processor.Dispose();
            base.Dispose();
        }
    }
}
