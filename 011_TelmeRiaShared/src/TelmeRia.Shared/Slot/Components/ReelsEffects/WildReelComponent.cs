/*
 * Marks whole-wild reels with an on-screen indicator and clears the marks when the reels next
 * speed up. When a spin request is made while IsFeatureActive is true, every reel whose visible
 * symbols all equal WildIconId gets a "show" event on its indicator node, and its NeedToHide flag
 * is set. On a ReelsEvents.Accelerate message, each flagged reel gets a "hide" event and its flag
 * is cleared. Initialize must run before either event arrives, because it builds both per-reel
 * collections.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Events;
using Monosyne.Scene.V3;
using Monosyne.Ext;
using Slots.Common;
using ReelsEvents = TelmeRia.Slot.Events.ReelsEvents;

namespace TelmeRia.Shared.Slot.Components.ReelsEffects
{
    internal class WildReelComponent : ListenerSlotComponent, IListener<ReelsEvents.Accelerate>
    {
        /// <summary>
        /// One flag per reel, set when "show" is posted and cleared when "hide" is posted, so
        /// "hide" only goes to indicators that were shown.
        /// </summary>
        protected bool[] NeedToHide;
        protected bool IsFeatureActive;
        protected readonly int WildIconId;
        protected IList<ControlNode> WildIndicators;

        /// <summary>
        /// Virtual and read again on every loop, so an override must stay equal to the size
        /// Initialize used for NeedToHide and WildIndicators.
        /// </summary>
        protected virtual int ReelCount => MachineEnvironment.ReelConfig.ReelCount;

        public WildReelComponent(int wildIconId)
        {
            WildIconId = wildIconId;
        }

        public override void Subscribe()
        {
            base.Subscribe();
            GameStateMachine.MakeRequest.ParamedEntered += OnMakeRequest;
        }
        public override void Unsubscribe()
        {
            // Skips detaching the handler when GameStateMachine is null, then still runs the base
            // unsubscribe.
            if (GameStateMachine != null)
            {
                GameStateMachine.MakeRequest.ParamedEntered -= OnMakeRequest;
            }
            base.Unsubscribe();
        }

        public override void Initialize()
        {
            NeedToHide = new bool[ReelCount];
            WildIndicators = new List<ControlNode>();
            for (var i = 0; i < ReelCount; i++)
            {
                // Indicator i is found by the scene id built from reel index i, so
                // WildIndicators[n] belongs to reel n.
                WildIndicators.Add(MachineEnvironment.SlotScene.FindById<ControlNode>($"wild_reel_{i}"));
            }
        }

        protected virtual void OnMakeRequest(SpinResponse current, SpinResponse previous)
        {
            if (!IsFeatureActive)
            {
                return;
            }

            for (var reelNumber = 0; reelNumber < ReelCount; reelNumber++)
            {
                // Reads the state machine's CurrentResponse, not the current parameter. All is
                // true for an empty reel, so an empty view reel counts as all-wild. Example: with
                // WildIconId 7, [7,7,7] shows the indicator and [7,3,7] does not.
                if (GameStateMachine.MakeRequest.CurrentResponse.ViewReels[reelNumber].All(x => x == WildIconId))
                {
                    WildIndicators[reelNumber].PostStateMachineEvent("show");
                    NeedToHide[reelNumber] = true;
                }
            }
        }

        public void Handle(ReelsEvents.Accelerate message)
        {
            // Skips the loop when no reel is flagged.
            if (NeedToHide.Any(x => x))
            {
                HideWildIndicatorsIcons();
            }
        }

        protected virtual void HideWildIndicatorsIcons()
        {
            for (var reelNumber = 0; reelNumber < ReelCount; reelNumber++)
            {
                if (NeedToHide[reelNumber])
                {
                    // The flag is cleared before posting, so a second Accelerate does not post
                    // "hide" again.
                    NeedToHide[reelNumber] = false;
                    WildIndicators[reelNumber].PostStateMachineEvent("hide");
                }
            }
        }
    }
}
