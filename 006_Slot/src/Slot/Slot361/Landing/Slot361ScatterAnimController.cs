/*
 * Drives the scatter icon animations on the reels through Slot361AnimationController, acting on
 * all held scatter controls together. It follows the same pattern as the jackpot animator, with
 * two differences. It records nothing in any queue, and its win and idle animations apply to all
 * scatters at once rather than to one control. While fast spin is on, every method except StopAll
 * and Dispose does nothing.
 */
namespace TelmeRia.Slot.Slot.Slot361.Landing;
using System.Linq;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

using Configs;
using IconAnimations;
using Shared.Slot.FastSpin;

public class Slot361ScatterAnimController : IDisposable
{
    private readonly Slot361IconsConfig _iconsConfig;
    private readonly Slot361AnimationController _animationController;
    private readonly ISlotFastSpinConditionProvider _fastSpinConditionProvider;

    /// <summary>
    /// True when at least one scatter control is held.
    /// </summary>
    public bool AnyScatters => _scatters.Any();

    /// <summary>
    /// Only ever passed to the animation controller, which receives it in SetIconsOnReelAsync and
    /// ReplaceIcons.
    /// </summary>
    private readonly List<Slot361ScatterUiControl> _scatters = new();

    public Slot361ScatterAnimController(Slot361IconsConfig iconsConfig,
        Slot361AnimationController animationController,
        ISlotFastSpinConditionProvider fastSpinConditionProvider)
    {
        _iconsConfig = iconsConfig;
        _animationController = animationController;
        _fastSpinConditionProvider = fastSpinConditionProvider;
    }

    public Task PlayUnlockedIdleAnimAsync(CancellationToken token)
    {
        if (_fastSpinConditionProvider.IsFastSpinEnabled())
        {
            return Task.CompletedTask;
        }
        return _animationController.PlayUnlockedIdleAnimAsync(_scatters, token);
    }

    public void ReplaceIcons(bool replaceEmpty)
    {
        if (_fastSpinConditionProvider.IsFastSpinEnabled())
        {
            return;
        }
        // Uses the configured scatter icon ids as the filter. replaceEmpty is forwarded unchanged.
        _animationController.ReplaceIcons(_scatters, _iconsConfig.ScatterIcons, replaceEmpty);
    }

    public Task SetIconsOnReelAsync(int engineIndex, int iconId, CancellationToken token)
    {
        // Unlike the jackpot version, nothing is recorded first, so under fast spin a landing
        // scatter leaves no trace here.
        if (_fastSpinConditionProvider.IsFastSpinEnabled())
        {
            return Task.CompletedTask;
        }
        return _animationController.SetIconsOnReelAsync(_scatters, _iconsConfig.ScatterIcons,
            engineIndex, iconId, token);
    }

    public Task PlayUnlockAnimAsync(CancellationToken token)
    {
        if (_fastSpinConditionProvider.IsFastSpinEnabled())
        {
            return Task.CompletedTask;
        }
        // Avoids calling the animation controller when there are no scatters to unlock.
        if (!_scatters.Any())
        {
            return Task.CompletedTask;
        }
        return _animationController.UnlockAnimAsync(_scatters, token);
    }

    public Task PlayWinAnimAsync(CancellationToken token)
    {
        if (_fastSpinConditionProvider.IsFastSpinEnabled())
        {
            return Task.CompletedTask;
        }
        // Plays the win animation on all held scatters as one batch.
        return _animationController.PlayWinAnimAsync(_scatters, token);
    }

    public void StopAll()
    {
        // Not guarded by fast spin.
        _animationController.StopAll(_scatters);
    }

    public void Dispose()
    {
        StopAll();
    }
}
