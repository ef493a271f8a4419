/*
 * On every InitGame or MakeRequest response, announces the next free-spin mode and the progress
 * still needed, picks the current mode from the progressive values and stores its id on the
 * response. In modes other than Default, it rewrites scatter 22 in ViewReels to that mode's
 * scatter icon. The response is changed in place, so later readers see the chosen mode and the
 * replaced icons. Mode selection depends on the progressive component's IsFeatureActive.
 */
using System.Collections.Generic;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot205
{
    internal class Slot205ScatterSelectorComponent : SlotComponent
    {
        private readonly Slot205ProgressiveComponent _progressive;

        /// <summary>
        /// These values equal SuperScatterId, UltraScatterId and FinalScatterId. Default has no
        /// entry, which is why it is excluded before lookup.
        /// </summary>
        private readonly Dictionary<FreeSpinMode, int> _modeIcons = new Dictionary<FreeSpinMode, int>
        {
            {FreeSpinMode.Super, 16},
            {FreeSpinMode.Ultra, 17},
            {FreeSpinMode.Final, 18}
        };

        public Slot205ScatterSelectorComponent(Slot205ProgressiveComponent progressive)
        {
            _progressive = progressive;
        }

        public override void Subscribe()
        {
            base.Subscribe();
            GameStateMachine.InitGame.ParamedEntered += OnNewResponse;
            GameStateMachine.MakeRequest.ParamedEntered += OnNewResponse;
        }

        public override void Unsubscribe()
        {
            if (GameStateMachine != null)
            {
                GameStateMachine.InitGame.ParamedEntered -= OnNewResponse;
                GameStateMachine.MakeRequest.ParamedEntered -= OnNewResponse;
            }
            base.Unsubscribe();
        }
        
        private void OnNewResponse(SpinResponse current, SpinResponse previous)
        {
            if (current == null)
            {
                return;
            }

            UpdateNextFreeSpinMode(current);
            
            var mode = GetFreeSpinsMode(current);
            // The mode id is stored even when it is Default.
            current.freeSpinModeId = (int) mode;

            // chack if mode's icon doesnt default)
            if (mode != FreeSpinMode.Default)
            {
                ChangeIcon(current.ViewReels, _modeIcons[mode]);
            }            
        }

        private FreeSpinMode GetFreeSpinsMode(SpinResponse spinResponse)
        {
            // Missing progressive states or an inactive feature give Default, so no icons are
            // replaced.
            if (spinResponse?.ProgressiveStates == null || !_progressive.IsFeatureActive)
            {
                return FreeSpinMode.Default;
            }

            var progress = spinResponse.GetProgressValue(Slot205Constants.MainProgressiveId);
            var minor = spinResponse.GetProgressValue(Slot205Constants.MinorProgressiveId);
            
            // Minor 10 gives Ultra, minor 5 gives Super, and any other value gives Default. Main
            // progress 10 then overrides to Final, so minor 5 with main 10 gives Final.
            var result = minor == Slot205Constants.UltraProgressiveValue
                ? FreeSpinMode.Ultra
                : minor == Slot205Constants.SuperProgressiveValue
                    ? FreeSpinMode.Super
                    : FreeSpinMode.Default;
            
            if (progress == Slot205Constants.MaximumMultiplierValue)
            {
                result = FreeSpinMode.Final;
            }

            return result;
        }

        private void ChangeIcon(List<List<int>> reelIcons, int newIcon)
        {
            // Only exact matches of Scatter4IconId change; the lists are edited in place.
            foreach (var reel in reelIcons)
            {
                for (int j = 0; j < reel.Count; j++)
                {
                    if (reel[j] == Slot205Constants.Scatter4IconId)
                    {
                        reel[j] = newIcon;
                    }
                }
            }
        }

        private void UpdateNextFreeSpinMode(SpinResponse response)
        {
            // Minor below 5 announces "super" with 5 minus minor remaining, so minor 3 needs 2.
            // Otherwise it announces "ultra", or "final" when main equals 9, with 10 minus minor
            // remaining, so minor 7 needs 3.
            var progress = response.GetProgressValue(Slot205Constants.MainProgressiveId);
            var minor = response.GetProgressValue(Slot205Constants.MinorProgressiveId);
            string mode = progress == Slot205Constants.LastProgressiveRange ? "final" : "ultra";
            var progressToChange = minor >= Slot205Constants.SuperProgressiveValue 
                ? Slot205Constants.UltraProgressiveValue - minor
                : Slot205Constants.SuperProgressiveValue - minor;
            if (minor < Slot205Constants.SuperProgressiveValue)
            {
                mode = "super";
            }
            MachineEnvironment.EventAggregator.SendMessage(
                new Slot205Events.FreeSpinsModeUpdated(mode, progressToChange, _progressive.IsFeatureActive));
        }
    }
}
