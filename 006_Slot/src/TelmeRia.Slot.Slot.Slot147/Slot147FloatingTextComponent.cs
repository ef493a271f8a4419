/*
 * Switches the instruction text between rotating random messages, a free-spins message and a
 * good-fortune message. A game timer re-posts a new random text on each interval while the random
 * mode is active; the free-spins and good-fortune modes stop it. The mode changes on game start,
 * when a bonus finishes, at the end of free spins, on free-spins start or recovery, and when good
 * fortune starts. After good fortune, Run restores the fitting text.
 */
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Events.SoundEvents;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common;
using System;
using TelmeRia.Shared.Slot.Events;

namespace TelmeRia.Slot.Slot.Slot147
{
    using ReelNetAPI = TelmeRia.Core.ReelNetAPI;

    internal class Slot147FloatingTextComponent : ListenerSlotComponent,
        IListener<SlotEvents.BonusFinished>,
        IListener<Slot147Events.GoodFortuneStart>,
        IListener<StartFreeSpinsClose>,
        IListener<Recovery>,
        IRunnerComponent
    {
        /// <summary>
        /// Number of "random_text_N" states, with N running from 0 to 3. GetNextRandom needs at
        /// least 2 of them or its loop never ends.
        /// </summary>
        private const int RandomTextsCount = 4;

        private readonly Slot147Config _slotConfig;
        private readonly IGameStateMachine<ReelNetAPI.SpinResponse> _stateMachine;

        private Monosyne.GameTimer _timer;
        private Random _random = new Random();

        private ControlNode _floatingTextObject;
        private ControlNode _goodFortuneFloatingTextObject;
        private bool _isGoodFortuneStarted;
        private int _currentRandomIndex;

        public Slot147FloatingTextComponent(
            Slot147Config slotConfig,
            IGameStateMachine<ReelNetAPI.SpinResponse> stateMachine)
        {
            _slotConfig = slotConfig;
            _stateMachine = stateMachine;
        }

        public override void Initialize()
        {
            base.Initialize();
            _timer = new Monosyne.GameTimer(_slotConfig.RandomTextsInterval,
                MachineEnvironment.Game.FramePulse);
            _timer.Elapsed += SetRandomText;
            // Created stopped; the first random text starts it.
            _timer.Stop();
            _floatingTextObject = MachineEnvironment.SlotScene.FindById<ControlNode>("instruction_text");
            _goodFortuneFloatingTextObject =
                MachineEnvironment.SlotScene.FindById<ControlNode>("good_fortune_text");
        }

        public override void Subscribe()
        {
            base.Subscribe();
            _stateMachine.GetInitGame().ParamedEntered += OnGameStart;
            _stateMachine.GetEndOfFreeSpins().Exited += OnFreeSpinsEnded;
        }

        public override void Deinitialize()
        {
            // Stops the timer so SetRandomText is not called after teardown.
            _timer.Stop();
            base.Deinitialize();
        }

        public override void Unsubscribe()
        {
            _stateMachine.GetInitGame().ParamedEntered -= OnGameStart;
            _stateMachine.GetEndOfFreeSpins().Exited -= OnFreeSpinsEnded;
            base.Unsubscribe();
        }

        /// <summary>
        /// Redraws until the result differs from the last index, so the same text never shows twice
        /// in a row. Because the field starts at 0, the first text is 1, 2 or 3. For example, if
        /// the current index is 2 and the draw gives 2 again, it draws again; a 0 is then stored
        /// and returned.
        /// </summary>
        private int GetNextRandom()
        {
            int next = _currentRandomIndex;
            while (next == _currentRandomIndex)
            {
                next = _random.Next(0, RandomTextsCount);
            }

            return _currentRandomIndex = next;
        }

        private void OnGameStart(ReelNetAPI.SpinResponse current, ReelNetAPI.SpinResponse previous)
        {
            // Unsubscribes itself, so only the first init-game entry sets the text.
            _stateMachine.GetInitGame().ParamedEntered -= OnGameStart;
            SetRandomText();
        }

        public void SetRandomText()
        {
            // Restarting the timer here keeps the rotation going, because each Elapsed calls back
            // into this method.
            _timer.Start();
            _floatingTextObject.PostStateMachineEvent("random_text_" + GetNextRandom());
            _goodFortuneFloatingTextObject.PostStateMachineEvent("default");
        }

        public void SetFreeSpindText()
        {
            _timer.Stop();
            _floatingTextObject.PostStateMachineEvent("free_spins_text");
            _goodFortuneFloatingTextObject.PostStateMachineEvent("default");
        }

        public void SetGoodFortuneText()
        {
            _timer.Stop();
            _floatingTextObject.PostStateMachineEvent("default");
            _goodFortuneFloatingTextObject.PostStateMachineEvent("show");
        }

        public void Handle(SlotEvents.BonusFinished message)
        {
            SetRandomText();
        }
        
        public void Handle(Slot147Events.GoodFortuneStart message)
        {
            // The flag lets Run know to restore a normal text once the good-fortune sequence has
            // gone.
            _isGoodFortuneStarted = true;
            SetGoodFortuneText();
        }
        
        public void Handle(StartFreeSpinsClose message)
        {
            SetFreeSpindText();
        }
        
        public void Handle(Recovery message)
        {
            SetFreeSpindText();
        }

        private void OnFreeSpinsEnded()
        {
            SetRandomText();
        }

        public void Run(Awaiter<bool> awaiter)
        {
            if (!_isGoodFortuneStarted)
            {
                return;
            }
            
            // Cleared first, so each good-fortune start restores the text once.
            _isGoodFortuneStarted = false;
            var currentResult = GameStateMachine.Stop.CurrentResponse;
            var prevResult = GameStateMachine.Stop.PreviousResponse;
            // Free spins that continue across both responses keep the free-spins text. Anything
            // else, including the first spin that enters free spins, returns to random texts.
            if (currentResult.FreeSpins.Count > 0 && prevResult.FreeSpins.Count > 0)
            {
                SetFreeSpindText();
            }
            else
            { 
                SetRandomText();
            }
        }
    }
}
