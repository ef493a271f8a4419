/*
 * Chooses at most one win sound for the current spin result and wraps it in a timed action.
 * GetAction walks the icon types in priority order and looks up each type's icon ids from the
 * landing-icons config. It finds those ids on the visible reels, keeping only reels up to the
 * feature bet id. The first type that passes FilterBasedOnType gets a play, delay, stop sequence;
 * when none pass, an empty action is returned. The sound nodes are looked up in the sound scene
 * lazily, on first use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Sounds;
using TelmeRia.Slot.Components.FeatureBet;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Scene;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using Slots.Common.Utils.Machines;

namespace TelmeRia.Slot.Slot.Slot344.Sounds
{
    internal class Slot344IconWinSoundsProvider : ISlotActionProvider
    {
        /// <summary>
        /// Length of the pause between starting and stopping the chosen sound, in the units
        /// DelayAction takes.
        /// </summary>
        private const int WinSoundDelay = 3000;
        
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly FeatureBetFeatureManager _betManager;
        private readonly ILandingIconsConfig _landingIcons;

        /// <summary>
        /// List order settles ties, since only the first qualifying type plays: with both Icon1 and
        /// Icon2 on the reels, only Icon1's sound plays.
        /// </summary>
        private readonly List<LandingIconType> _winPriorityList = new List<LandingIconType>()
        {
            LandingIconType.Icon1, LandingIconType.Icon16, LandingIconType.Icon78, LandingIconType.Icon2
        };
        
        private readonly Lazy<Dictionary<LandingIconType, SoundPlayerNode>> _winSounds;

        public Slot344IconWinSoundsProvider(IResponseProvider<SpinResponse> responseProvider,
                                           ILandingIconsConfig landingIcons,
                                           ISlotSceneProvider slotSceneProvider,
                                           FeatureBetFeatureManager betManager)
        {
            _responseProvider = responseProvider;
            _landingIcons = landingIcons;
            _betManager = betManager;
            // Scene lookups run only when Value is first read, which happens only once some icon
            // type qualifies, not at construction.
            _winSounds = new Lazy<Dictionary<LandingIconType, SoundPlayerNode>>(() =>
            {
                return new Dictionary<LandingIconType, SoundPlayerNode>()
                {
                    {LandingIconType.Icon1, slotSceneProvider.SoundScene.FindById<AbstractNode>("icon_1_sound").GetSound()},
                    {LandingIconType.Icon16, slotSceneProvider.SoundScene.FindById<AbstractNode>("icon_16_sound").GetSound()},
                    {LandingIconType.Icon78, slotSceneProvider.SoundScene.FindById<AbstractNode>("icon_78_sound").GetSound()},
                    {LandingIconType.Icon2, slotSceneProvider.SoundScene.FindById<AbstractNode>("icon_2_sound").GetSound()},
                };
            });
        }

        public AbstractIntervalAction GetAction()
        {
            // Positions on reels with an index above this value are dropped below, so only reels
            // up to the feature bet id count.
            var lastFeatureBetReel = _betManager.FeatureBetId;

            foreach (var iconType in _winPriorityList)
            {
                var iconId = _landingIcons.LandingIcons[iconType];
                // Id 12 is removed from the type's id set before the visible reels are searched.
                var findIconOnReels = _responseProvider.Current.ViewReels.Find(iconId.Except(new List<int> {12})
                                                                                                       .ToList());
                var iconsOnSelectedReels = findIconOnReels.Where(x => x.Reel <= lastFeatureBetReel).ToList();
                
                if(FilterBasedOnType(iconType, iconsOnSelectedReels))
                {
                    // The same cached node is started and then stopped after the delay, so
                    // playback is cut off at WinSoundDelay.
                    return new SequenceInterval(new PlaySoundAction(_winSounds.Value[iconType]),
                                                new DelayAction(WinSoundDelay),
                                                new StopSoundAction(_winSounds.Value[iconType]));
                }
            }
            
            // Reached when no type qualifies, including when the priority list yields no icon on
            // the allowed reels.
            return new EmptyIntervalAction();
        }

        private bool FilterBasedOnType(LandingIconType type, List<IconIndex> iconsOnSelectedReels)
        {
            // An empty list means the type has no icon on the allowed reels, so it cannot qualify.
            if(!iconsOnSelectedReels.Any())
                return false;
            
            // Icon78 also needs at least one win line in the current response; the other types
            // qualify on presence alone.
            return type != LandingIconType.Icon78 || _responseProvider.Current.WinLines.Any();
        }
    }
}
