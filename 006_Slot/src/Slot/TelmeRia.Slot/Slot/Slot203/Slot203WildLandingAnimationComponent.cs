/*
 * Gift icons that land start flights toward the gifts panel. Initialize builds one flying-object
 * activator per gift list, in the lists' order, and hooks the landing animators and the game
 * scene's active flag. A landing finds the gift list holding the icon and starts that gift's
 * activator, whose completion posts GiftFlyEnded with the gift's index. Unsubscribe drops the
 * scene hook; Deinitialize stops every flight and then detaches from the landing animators.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Slot.Slot203.Progressive;
using TelmeRia.Slot.SlotCommon.Slot203;
using Monosyne.Components;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot203
{
    /// <summary>
    /// The landing of slot 203's gift wilds: a landed gift icon sends a gift flying from its place to its gift on the
    /// free spins' gifts panel ("gift" + index); when it arrives the gift hears Slot203Events.GiftFlyEnded.
    /// </summary>
    internal class Slot203WildLandingAnimationComponent : BaseLandingAnimationComponent<BaseLandingAnimator>
    {
        private const string FlyObjectName = "slot/gift_fly.object";
        private const string FlyHolderName = "fly_holder";
        private const string FlyTargetTemplate = "gift";

        private readonly Slot203Config _config;
        private readonly Slot203Helper _helper;
        private readonly int[][] _giftsIconsIds;
        private readonly List<Slot203FlyingObjectActivator> _flyingObjectActivators = new List<Slot203FlyingObjectActivator>();

        public Slot203WildLandingAnimationComponent(int engineIndex, bool playLandingAfterStopPressed, int[] iconsIds,
            Slot203Config config, Slot203Helper helper, IList<IList<int>> giftsIconsIds)
            : base(engineIndex.GetArray(), playLandingAfterStopPressed, iconsIds)
        {
            _config = config;
            _helper = helper;
            // Each gift's icon ids are copied into an array; position i also picks activator i and
            // target "gift" + i, so all three must keep the same order.
            _giftsIconsIds = giftsIconsIds.Select(x => x.ToArray()).ToArray();
        }

        public override void Initialize()
        {
            base.Initialize();

            // This is a direct cast, so Initialize throws InvalidCastException when the machine
            // environment is not a multi-engine one.
            var multiEngineMachineEnvironment = (MultiEngineMachineEnvironment)MachineEnvironment;

            for (var i = 0; i < _giftsIconsIds.Length; i++)
            {
                // One activator is made per gift; with three gift lists the targets are gift0,
                // gift1 and gift2.
                _flyingObjectActivators.Add(new Slot203FlyingObjectActivator(
                    MachineEnvironment.SlotScene,
                    MachineEnvironment.Game,
                    MachineEnvironment.ResourceFactory,
                    multiEngineMachineEnvironment.MultiReelEngines.ReelEngines,
                    FlyObjectName,
                    FlyHolderName,
                    FlyTargetTemplate + i,
                    _config));
            }

            _landingAnimators.ForEach(x => x.OnLandingStarted += OnLandingStarted);

            MachineEnvironment.GameScene.ActiveChanged += OnActiveChanged;
        }

        public override void Unsubscribe()
        {
            MachineEnvironment.GameScene.ActiveChanged -= OnActiveChanged;

            base.Unsubscribe();
        }

        public override void Deinitialize()
        {
            _flyingObjectActivators.ForEach(x => x.Stop());

            _landingAnimators.ForEach(x => x.OnLandingStarted -= OnLandingStarted);

            base.Deinitialize();
        }

        private void OnActiveChanged(GameComponent pulser)
        {
            // Pause(true) while the scene is inactive and Pause(false) once it is active again, so
            // flights freeze along with the scene.
            _flyingObjectActivators.ForEach(x => x.Pause(!pulser.Active));
        }

        private void OnLandingStarted(int engineIndex, int reelIndex, int lineIndex, int iconId)
        {
            var giftIndex = _helper.GetWildIconIndex(_giftsIconsIds, iconId);

            // An icon in no gift list gives the helper's WrongIconIndex, so regular icons start no
            // flight.
            if (giftIndex == _helper.WrongIconIndex)
            {
                return;
            }

            // The callback captures giftIndex, so the message names the gift whose flight ended;
            // the one-argument GiftFlyEnded creates a fresh Awaiter.
            _flyingObjectActivators[giftIndex].StartFlying(engineIndex, reelIndex, lineIndex, null,
                () => MachineEnvironment.EventAggregator.SendMessage(new Slot203Events.GiftFlyEnded(giftIndex)));
        }
    }
}
