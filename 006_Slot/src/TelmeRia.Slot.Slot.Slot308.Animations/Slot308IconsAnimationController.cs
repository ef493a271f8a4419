/*
 * Animates winning icons at flat board positions for one configured duration. AnimateWinIconsAsync
 * starts the animation on every position and plays a sound, then waits half the duration. For
 * non-scatter wins it then restarts only the icons listed as having short animations. It waits the
 * second half and stops every position. Both sounds are looked up lazily in the sound scene on
 * first play and then cached.
 */
using System;
using TelmeRia.Core;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Slot.Slot308.Animations;
using TelmeRia.Slot.Slot.Slot308.Config;
using TelmeRia.Slot.SlotCommon;
using JetBrains.Annotations;
using Monosyne;
using Monosyne.Entities;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using ReelsEngine.Components;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Scene;

namespace TelmeRia.Slot.Slot.Slot308.Animations;

internal class Slot308IconsAnimationController
{
    private readonly IReelEngine _engine;
    private readonly IGraphicsSlotParams _parameters;
    private readonly Lazy<SoundPlayerNode> _winSound;
    private readonly Lazy<SoundPlayerNode> _scatterSound;
    private readonly Slot308AnimationsConfig _config;
    private readonly IFramePulse _pulse;

    /// <summary>
    /// Used as the divisor that turns a flat position into reel and row, so it must be non-zero.
    /// </summary>
    private int ReelCount => _parameters.ReelCount;

    public Slot308IconsAnimationController(
        IReelEngine engine,
        ISlotSceneProvider scene,
        IGraphicsSlotParams parameters,
        Slot308AnimationsConfig config,
        IFramePulse pulse)
    {
        _parameters = parameters;
        _config = config;
        _engine = engine;
        _pulse = pulse;

        _winSound = new Lazy<SoundPlayerNode>(
            () => scene.SoundScene.FindById<ControlNode>("general_win").ExtractSound());
        _scatterSound = new Lazy<SoundPlayerNode>(
            () => scene.SoundScene.FindById<ControlNode>(string.Format("icon_{0}_sound", 1)).ExtractSound());
    }

    private void AnimateWinIcons(IList<int> positions, bool isScatter)
    {
        // An empty or null list returns before any sound plays, so a win with no positions is
        // silent.
        if (positions.IsNullOrEmpty())
        {
            return;
        }

        foreach (var pos in positions)
        {
            var entityToAnimate = GetEntityByPosition(pos);
            _engine.StartAnimation(entityToAnimate, string.Empty);
        }

        // Scatter wins play only the scatter sound. All other wins play only the general win
        // sound.
        if (isScatter)
        {
            _scatterSound.Value.Play();
            return;
        }
        
        _winSound.Value.Play();
    }
    
    private void StopAnimation(IList<int> positions)
    {
        foreach (var pos in positions)
        {
            var entityToAnimate = GetEntityByPosition(pos);
            _engine.StopAnimation(entityToAnimate, string.Empty);
        }
    }
    
    /// <summary>
    /// Restarts (stop, then start) the animation of icons whose drawable index is in
    /// IconsWithShortAnimation, so a short animation plays a second time for the second half.
    /// Positions with no stopped entity are skipped.
    /// </summary>
    private void AnimateLowIcons(IList<int> positions)
    {
        if (positions.IsNullOrEmpty())
        {
            return;
        }

        foreach (var pos in positions)
        {
            var entityToAnimate = GetEntityByPosition(pos);
            var drawableIndex = _engine.EntitiesEngine.GetComponentIndex(ComponentNames.DrawableIndex);

            if (entityToAnimate is not null)
            {
                var iconIndex = entityToAnimate.Get<int>(drawableIndex);

                if (_config.IconsWithShortAnimation.Contains(iconIndex))
                {
                    _engine.StopAnimation(entityToAnimate, string.Empty);
                    _engine.StartAnimation(entityToAnimate, string.Empty);
                }
            }
        }
    }

    /// <summary>
    /// Positions run row by row across the reels. With 5 reels, position 12 gives reel 12 % 5 = 2
    /// and row 12 / 5 = 2.
    /// </summary>
    private Entity GetEntityByPosition(int position)
    {
        var reelIndex = position % ReelCount;
        var icIndex = position / ReelCount;

        return _engine.GetStopedEntity(reelIndex, icIndex);
    }

    public async Task AnimateWinIconsAsync(IList<int> positions, bool isScatter, CancellationToken token)
    {
        AnimateWinIcons(positions, isScatter);
        await GameTimer.Wait(_config.IconAnimationDuration / 2, _pulse, token);
        
        // The restart is skipped for scatter wins and whenever cancellation has already been
        // requested.
        if (!isScatter && !token.IsCancellationRequested)
        {
            AnimateLowIcons(positions);
        }
        
        await GameTimer.Wait(_config.IconAnimationDuration / 2, _pulse, token);

        StopAnimation(positions);
    }
}
