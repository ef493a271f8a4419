/*
 * Manages the jackpot icon controls on the reels and forwards their animations to
 * Slot361AnimationController. Every landing icon id is first recorded in the shared jackpot data
 * queue, even when fast spin is on. Each animation method returns immediately while fast spin is
 * on. The processor looks up controls in Jackpots by IconId and removes them after payout. Dispose
 * stops every animation on the held controls.
 */
namespace TelmeRia.Slot.Slot.Slot361.Landing;
using System.Linq;
using System;
using System.Threading;
using System.Threading.Tasks;

using System.Collections.Generic;
using Configs;
using IconAnimations;
using Jackpot;
using Shared.Slot.FastSpin;

public class Slot361JackpotsAnimController : IDisposable
{
    private readonly Slot361IconsConfig _iconsConfig;
    private readonly Slot361AnimationController _animationController;
    private readonly Slot361JackpotDataQueue _jackpotDataQueue;
    private readonly ISlotFastSpinConditionProvider _fastSpinConditionProvider;

    /// <summary>
    /// True when at least one jackpot control is currently held.
    /// </summary>
    public bool AnyJackpots => _jackpots.Any();

    private readonly List<Slot361JackpotUiControl> _jackpots = new();
    /// <summary>
    /// Exposes the mutable list itself, so removals by the processor change what later calls here
    /// act on.
    /// </summary>
    public List<Slot361JackpotUiControl> Jackpots => _jackpots;

    public Slot361JackpotsAnimController(Slot361IconsConfig iconsConfig,
        Slot361AnimationController animationController,
        Slot361JackpotDataQueue jackpotDataQueue,
        ISlotFastSpinConditionProvider fastSpinConditionProvider)
    {
        _iconsConfig = iconsConfig;
        _animationController = animationController;
        _jackpotDataQueue = jackpotDataQueue;
        _fastSpinConditionProvider = fastSpinConditionProvider;
    }

    /// <summary>
    /// Wraps the single control in a one-item list because the animation controller works on lists.
    /// </summary>
    public Task PlayUnlockedIdleAnimAsync(Slot361JackpotUiControl icon, CancellationToken token)
    {
        if (_fastSpinConditionProvider.IsFastSpinEnabled())
        {
            return Task.CompletedTask;
        }
        return _animationController.PlayUnlockedIdleAnimAsync(new List<Slot361JackpotUiControl> { icon }, token);
    }

    public void ReplaceIcons(bool replaceEmpty)
    {
        if (_fastSpinConditionProvider.IsFastSpinEnabled())
        {
            return;
        }
        // Passes the held controls and the configured jackpot icon ids. replaceEmpty is forwarded
        // unchanged.
        _animationController.ReplaceIcons(_jackpots, _iconsConfig.JackpotIcons, replaceEmpty);
    }

    public Task SetIconsOnReelAsync(int engineIndex, int iconId, CancellationToken token)
    {
        // Recorded before the fast-spin check, so jackpots are still counted and paid when
        // animations are skipped.
        _jackpotDataQueue.CheckIcon(iconId);

        if (_fastSpinConditionProvider.IsFastSpinEnabled())
        {
            return Task.CompletedTask;
        }
        return _animationController.SetIconsOnReelAsync(_jackpots, _iconsConfig.JackpotIcons,
            engineIndex, iconId, token);
    }

    public Task PlayUnlockAnimAsync(CancellationToken token)
    {
        if (_fastSpinConditionProvider.IsFastSpinEnabled())
        {
            return Task.CompletedTask;
        }
        // Skips the animation controller entirely when no jackpot controls are held.
        if (!_jackpots.Any())
        {
            return Task.CompletedTask;
        }

        return _animationController.UnlockAnimAsync(_jackpots, token);
    }

    public Task PlayWinAnimAsync(Slot361JackpotUiControl icon, CancellationToken token)
    {
        if (_fastSpinConditionProvider.IsFastSpinEnabled())
        {
            return Task.CompletedTask;
        }
        return _animationController.PlayWinAnimAsync(new List<Slot361JackpotUiControl> { icon }, token);
    }

    /// <summary>
    /// Not guarded by fast spin, so it always reaches the animation controller.
    /// </summary>
    public void StopAll()
    {
        _animationController.StopAll(_jackpots);
    }

    public void Dispose()
    {
        StopAll();
    }
}
