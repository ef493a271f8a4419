/*
 * Narrows which reels get anticipation in the sequential landing-animated stop. A reel qualifies
 * only when its anticipator counter meets the default minimum and its index is below a
 * configurable last reel.
 */
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Core.AnimationActivators;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Components.LandingAnimator;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Actions.Stop;

internal class Slot339SlotStopActionWithLandingAnimation : SequentialAnticipatedSlotStopActionWithLandingAnimation
{
    private readonly int _lastAnticipationReel;

    public Slot339SlotStopActionWithLandingAnimation(int engineIndex, IReelEngine engine, 
        List<List<int>> viewReels, 
        ISpinConfig spinConfig, 
        IAnticipationConfig anticipationConfig, 
        IReelSoundModel sounds, 
        IReelAnimationActivator? anticipatorActivator, 
        IList<ILandingAnimator> landingAnimators, 
        bool isUseAnticipation, 
        SoundPlayerNode? startAnticipationSound = null,
        int lastAnticipationReel = 4) : 
        base(engineIndex, engine, 
            viewReels, spinConfig, 
            anticipationConfig, sounds, 
            anticipatorActivator, landingAnimators, 
            isUseAnticipation, startAnticipationSound)
    {
        _lastAnticipationReel = lastAnticipationReel;
    }

    /// <summary>
    /// With the default limit of 4, reels 0 to 3 can be anticipated when the counter is high
    /// enough. Reel 4 and later never are, whatever the count.
    /// </summary>
    protected override bool DoesReelNeedToBeAnticipated(int reel)
    {
        return GetAnticipatorCounter(reel) >= DefaultMinIconsCountForStartAnticipator && reel < _lastAnticipationReel;
    }
}
