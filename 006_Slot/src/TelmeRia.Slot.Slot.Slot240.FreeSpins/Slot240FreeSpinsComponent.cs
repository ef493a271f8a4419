/*
 * Tracks a Slot240 free-spin session and drives IFreeSpinsAnimator from game events. Start,
 * Recovery and End toggle _freeSpinsOn and the scene. Each MakeRequest entry while on decrements
 * the local counter and shows it after 500 ms. A FreeSpinAdded message with a PlusOne symbol in
 * view increments the counter and animates it. Run saves the win lines of a PlusOne spin and
 * clears them from the first sub-engine, so they replay after the counter animation. Response
 * progress decides which of the ten symbols stay active and which reel set spins next.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.SlotCommon.Slot240;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Components;
using Monosyne;
using Slots.Common;
using Slot240Events = TelmeRia.Slot.Slot.Slot240.ExtraSpinGenerator.Slot240Events;

namespace TelmeRia.Slot.Slot.Slot240.FreeSpins
{
    public class Slot240FreeSpinsComponent : ListenerSlotComponent, 
        IListener<Recovery>, IListener<Start>, IListener<End>, IListener<Slot240Events.FreeSpinAdded>, IRunnerComponent
    {
        /// <summary>
        /// Milliseconds between the decrement and the counter text update.
        /// </summary>
        private const int CounterUpdateDelay = 500;
        
        private readonly IInitialReelsSetter _initialReelsSetter;
        private readonly IFreeSpinsAnimator _freeSpinsAnimator;
        private readonly ISpinnedReelsComponent _spinnedReels;
        
        private bool _freeSpinsOn;
        private int _freeSpinsCount;
        private List<Line> _winLines;

        private MultiEngineMachineEnvironment _multiEnvironment;

        public Slot240FreeSpinsComponent(
            IFreeSpinsAnimator freeSpinsAnimator, 
            ISpinnedReelsComponent spinnedReels,
            IInitialReelsSetter initialReelsSetter)
        {
            _freeSpinsAnimator = freeSpinsAnimator;
            _spinnedReels = spinnedReels;
            _initialReelsSetter = initialReelsSetter;
        }

        public override void Initialize()
        {
            base.Initialize();
            _multiEnvironment = (MultiEngineMachineEnvironment) MachineEnvironment;
            // A null LastResponse makes the comparison false. With free spins pending on load, the
            // reels are seeded from a random id range: progress 3 gives 1 to 8.
            if (LastResponse?.FreeSpins.Count > 0)
            {
                var minId = 1;
                var maxId = 10 - LastResponse.GetProgressValue() + 1;
                _initialReelsSetter.SetRandom(MachineEnvironment.ReelEngine, minId, maxId);
            }
        }

        public override void Subscribe()
        {
            base.Subscribe();
            // Both handlers stay attached until Unsubscribe, which detaches them only when a state
            // machine exists.
            GameStateMachine.MakeRequest.Entering += OnMakeRequestEntering;
            GameStateMachine.FreeSpin.ParamedExited += OnFreeSpinParamedExited;
        }

        public override void Unsubscribe()
        {
            if (GameStateMachine != null)
            {
                GameStateMachine.MakeRequest.Entering -= OnMakeRequestEntering;
                GameStateMachine.FreeSpin.ParamedExited -= OnFreeSpinParamedExited;
            }
            base.Unsubscribe();
        }

        /// <summary>
        /// Async void: the count drops at once but is shown 500 ms later. For example, 5 remaining
        /// becomes 4 on the next request.
        /// </summary>
        private async void OnMakeRequestEntering()
        {
            if (_freeSpinsOn)
            {
                _freeSpinsCount--;
                await GameTimer.Wait(CounterUpdateDelay);
                _freeSpinsAnimator.SetFreeSpinsCount(_freeSpinsCount);
            }
        }

        /// <summary>
        /// Progress p selects reel set p + 1 for the following spins, so progress 0 uses set 1.
        /// </summary>
        private void OnFreeSpinParamedExited(SpinResponse current, SpinResponse previous)
        {
            var current_progress = current.GetProgressValue();
            _spinnedReels.SetSpinnedReels(current_progress + 1);
        }

        public void Handle(Recovery message)
        {
            // Recovery restores the count from the message. The icon update is started but not
            // awaited before the scene is restored.
            SetFreeSpins(message.CurrentFreeSpins);
            UpdateIconsAsync();
            _freeSpinsAnimator.RecoverFreeSpinsScene();
        }

        public void Handle(Start message)
        {
            // Ignored while free spins are already on, so a repeated Start does not reset the
            // counter.
            if (!_freeSpinsOn)
            {
                SetFreeSpins(message.TotalFreeSpins);
                _freeSpinsAnimator.TurnOnFreeSpins();
            }
        }

        public void Handle(End message)
        {
            _freeSpinsOn = false;
            _freeSpinsAnimator.TurnOffFreeSpins();
        }

        /// <summary>
        /// The counter update, and any replay of the saved win lines, finish before message.Awaiter
        /// is released. The release happens only in this branch.
        /// </summary>
        public async void Handle(Slot240Events.FreeSpinAdded message)
        {
            if (IsHerePlusOneFreeSpin())
            {
                _freeSpinsCount++;
                // The row is the PlusOne symbol's position on the last reel, and it picks which
                // scatter node flies.
                var row = CurrentResponse.ViewReels.Last().IndexOf((int) FreeSpinsWheel.PlusOne);
                await _freeSpinsAnimator.UpdateFreeSpinsCountAsync(_freeSpinsCount, row);
                if (_winLines?.Any() == true)
                {
                    await _freeSpinsAnimator.PlayWinLinesAsync(_winLines);
                    // Clearing the saved lines stops them from replaying on a later FreeSpinAdded.
                    _winLines.Clear();
                }

                message.Awaiter.Release();
            }
        }

        private void SetFreeSpins(int freeSpinsCount)
        {
            _freeSpinsOn = true;
            _freeSpinsAnimator.EnableAllSymbols();
            _freeSpinsAnimator.SetFreeSpinsCount(freeSpinsCount);
            _freeSpinsCount = freeSpinsCount;
        }

        /// <summary>
        /// Does nothing while free spins are off. The awaiter gains a reference before the await
        /// and loses it after, so it is held until the symbol states settle.
        /// </summary>
        public async void Run(Awaiter<bool> awaiter)
        {
            if (_freeSpinsOn)
            {
                if (CurrentResponse.WinLines.Any() && IsHerePlusOneFreeSpin())
                {
                    // The lines are copied before the first sub-engine's list is cleared, so the
                    // saved set is kept for FreeSpinAdded to replay.
                    _winLines = new List<Line>(CurrentResponse.WinLines);
                    _multiEnvironment.MultiResponseHolder.SubWinLines[0].Clear();
                }
                awaiter.AddRef();
                await UpdateIconsAsync();
                awaiter.Release();
            }
        }

        /// <summary>
        /// Searches every reel of the view, not only the last one, for the PlusOne value.
        /// </summary>
        private bool IsHerePlusOneFreeSpin()
        {
            return CurrentResponse.ViewReels
                .SelectMany(x => x)
                .Contains((int) FreeSpinsWheel.PlusOne);
        }

        private Task UpdateIconsAsync()
        {
            var progress = CurrentResponse.GetProgressValue();
            // A symbol is active when its index is at least the progress. Progress 3 turns symbols
            // 0 to 2 off and 3 to 9 on.
            var isActiveStates = Enumerable.Range(0, 10)
                .Select(i => i >= progress)
                .ToList();
            return _freeSpinsAnimator.SetSymbolStatesAsync(isActiveStates);
        }
    }
}
