/*
 * Slot188 wild reel behaviour adapted to 10 reels. It sets IsFeatureActive on Start and clears it
 * on End, and adds a "tall_sound" node that gets "show" when indicators appear and "hide" when
 * they are cleared.
 */
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Events.RespinEvents;
using TelmeRia.Slot.Slot.Slot188;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot214.Features
{
    internal sealed class Slot214WildReelComponent : Slot188WildReelComponent, IListener<Start>, IListener<End>
    {
        private AbstractNode _reelSounds;

        protected override int ReelCount => 10;

        public Slot214WildReelComponent(int wildIconId) : base(wildIconId)
        {
        }

        public override void Initialize()
        {
            base.Initialize();
            _reelSounds = MachineEnvironment.SlotScene.FindById<AbstractNode>("tall_sound");
        }

        public void Handle(Start message)
        {
            IsFeatureActive = true;
        }

        public void Handle(End message)
        {
            IsFeatureActive = false;
        }

        protected override void OnMakeRequest(SpinResponse current, SpinResponse previous)
        {
            base.OnMakeRequest(current, previous);

            // Checked after the base has processed the request, so it sees the flags set for this
            // response.
            if (NeedToHide.Any(x => x))
            {
                _reelSounds.PostStateMachineEvent("show");
            }
        }

        protected override void HideWildIndicatorsIcons()
        {
            // Checked before calling the base, so the flags from the last request are still
            // visible when deciding to play "hide".
            if (NeedToHide.Any(x => x))
            {
                _reelSounds.PostStateMachineEvent("hide");
            }

            base.HideWildIndicatorsIcons();
        }
    }
}
