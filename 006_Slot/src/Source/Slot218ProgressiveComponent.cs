/*
 * Keeps the egg progress display in line with the game state. On entering the init game state it
 * applies the progress reported for each colour. It dims the progress panel while free spins run
 * and restores it when they end. All drawing is delegated to the progressive animator.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Slot.Slot218.DataProvider;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot218.Progressive
{
    public class Slot218ProgressiveComponent : SlotComponent
    {
        private readonly ISlot218ResponseProvider _responseProvider;
        private readonly ISlot218ProgressiveAnimator _animator;

        public Slot218ProgressiveComponent(ISlot218ResponseProvider responseProvider, ISlot218ProgressiveAnimator animator)
        {
            _responseProvider = responseProvider;
            _animator = animator;
        }

        public override void Subscribe()
        {
            base.Subscribe();
            GameStateMachine.InitGame.ParamedEntered += OnInitGameParamedEntered;
            GameStateMachine.FreeSpin.Entered += OnFreeSpinEntered;
            GameStateMachine.EndOfFreeSpins.Entered += OnEndFreeSpinEntered;
        }

        public override void Unsubscribe()
        {
            // The handlers are detached only when GameStateMachine exists, since Subscribe
            // attached them through it.
            if (GameStateMachine != null)
            {
                GameStateMachine.InitGame.ParamedEntered -= OnInitGameParamedEntered;
                GameStateMachine.FreeSpin.Entered -= OnFreeSpinEntered;
                GameStateMachine.EndOfFreeSpins.Entered -= OnEndFreeSpinEntered;
            }

            base.Unsubscribe();
        }

        private void OnInitGameParamedEntered(SpinResponse current, SpinResponse previous)
        {
            UpdateEggs();
        }

        internal void UpdateEggs()
        {
            // Sets each reported colour instantly through SetProgress. Colours missing from
            // Progress keep whatever step they showed before.
            foreach (KeyValuePair<ColoredEggsEnum, int> keyValuePair in _responseProvider.Current.Progress)
            {
                _animator.SetProgress(keyValuePair.Key, keyValuePair.Value);
            }
        }

        private void OnFreeSpinEntered()
        {
            _animator.DimProgress();
        }

        private void OnEndFreeSpinEntered()
        {
            _animator.UnDimProgress();
        }
    }
}
