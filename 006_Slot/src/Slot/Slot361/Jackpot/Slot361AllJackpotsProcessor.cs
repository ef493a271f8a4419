/*
 * Plays and pays out the jackpots collected for the current spin, one after another. Icon ids are
 * gathered in the shared Slot361JackpotDataQueue while reels land. ProcessJackpots sorts them and
 * matches each id to its on-screen jackpot control in Slot361JackpotsAnimController. For each
 * match it runs the win animations and the popup, which returns the running win total, and then
 * drops the control from the animator's list. The queue is cleared at the end, so each call
 * handles one batch. Private helpers split the spin's win into scatter values, jackpot values and
 * the rest.
 */
namespace TelmeRia.Slot.Slot.Slot361.Jackpot;
using System.Linq;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

using Configs;
using Core.Conditions;
using Core.ReelNetAPI;
using KnightFrame;
using Landing;
using Model;
using Monosyne;
using Monosyne.Ext;
using Shared.Slot.Components.Jackpot;
using Shared.Slot.Components.Jackpot.Modular.Common.Data.Panel;
using Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.Data.Type;
using Slots.Common.Helpers;

public class Slot361AllJackpotsProcessor
{
    private readonly IResponseProvider<Slot361MaasSpinModel> _maasSpinResponseProvider;
    private readonly Slot361ScatterIconsValueProvider _scatterIconsValueProvider;
    private readonly IJackpotTypeToIdMappingConfig _typeToIdMappingConfig;
    private readonly IJackpotPanelDataProvider _panelDataProvider;
    private readonly ISlot361JackpotPopupManager _popupManager;
    private readonly Slot361JackpotDataQueue _jackpotDataQueue;
    private readonly ICondition _unlockScattersCondition;
    private readonly IFramePulse _framePulse;
    private readonly Slot361JackpotsAnimController _jackpotsAnimController;
    private readonly Slot361KnightFrameComponent _frameComponent;
    private readonly Slot361IconsConfig _iconsConfig;
    private readonly ICondition _isFreeSpinsCondition;
    private readonly ICondition _isFreeSpinsEndCondition;

    /// <summary>
    /// Returns the queue's own list instance, so Sort and Clear on the queue show up here at once.
    /// </summary>
    public List<int> Jackpots => _jackpotDataQueue.JackpotItems;

    private long _currentWinAmount;

    public Slot361AllJackpotsProcessor(ISlot361JackpotPopupManager popupManager,
        Slot361JackpotDataQueue jackpotDataQueue,
        IFramePulse framePulse,
        IConditionProvider conditionProvider,
        IResponseProvider<Slot361MaasSpinModel> responseProvider,
        IJackpotPanelDataProvider panelDataProvider,
        IJackpotTypeToIdMappingConfig typeToIdMappingConfig,
        Slot361IconsConfig iconsConfig,
        Slot361ScatterIconsValueProvider scatterIconsValueProvider,
        Slot361JackpotsAnimController jackpotsAnimController,
        Slot361KnightFrameComponent frameComponent)
    {
        _popupManager = popupManager;
        _jackpotDataQueue = jackpotDataQueue;
        _framePulse = framePulse;
        _maasSpinResponseProvider = responseProvider;
        _panelDataProvider = panelDataProvider;
        _typeToIdMappingConfig = typeToIdMappingConfig;
        _iconsConfig = iconsConfig;
        _scatterIconsValueProvider = scatterIconsValueProvider;
        _jackpotsAnimController = jackpotsAnimController;
        _frameComponent = frameComponent;

        _unlockScattersCondition = conditionProvider.GetCondition<ICondition>("UnlockScatters");
        _isFreeSpinsCondition = conditionProvider.GetCondition<ICondition>("IsFreeSpins");
        _isFreeSpinsEndCondition = conditionProvider.GetCondition<ICondition>("IsFreeSpinsEnd");
    }


    /// <summary>
    /// Takes the running win amount and returns it increased by each jackpot that was shown. If
    /// nothing is shown, it is returned unchanged.
    /// </summary>
    public async Task<long> ProcessJackpots(long currentWinAmount, CancellationToken token)
    {
        var jackpotValues = _jackpotDataQueue.JackpotItems;
        // jackpotValues refers to the same list, so the loop below sees the sorted order. For
        // example, a queue of [28, 26] is processed as 26, then 28.
        _jackpotDataQueue.SortJackpots();

        // Jackpots are paid only while the UnlockScatters condition holds. Otherwise the ids are
        // simply discarded by the Clear below.
        if (_unlockScattersCondition.IsSatisfied() && !jackpotValues.IsNullOrEmpty())
        {
            foreach (var id in jackpotValues)
            {
                // An id with no matching control is skipped, with no animation and no change to
                // the win amount.
                var node = _jackpotsAnimController.Jackpots.FirstOrDefault(control => control.IconId == id);

                if (node != null)
                {
                    // play win anim
                    await Task.WhenAll(
                            _frameComponent.PlayWinAnimationAsync(token),
                            _jackpotsAnimController.PlayWinAnimAsync(node, token))
                        .WithCancellation(token);

                    // Runs only after both win animations finish, so the unlocked idle loop starts
                    // from a settled frame.
                    await _jackpotsAnimController.PlayUnlockedIdleAnimAsync(node, token);

                    // show popup and update win amount
                    currentWinAmount =
                        await _popupManager.ShowPopupAsync(id, currentWinAmount, token)
                            .WithCancellation(token);
                    
                    // A 500 ms pause, timed by the frame pulse, between consecutive jackpot
                    // popups.
                    await GameTimer.Wait(500, _framePulse, token).WithCancellation(token);
                    
                    // Removes the control from the animator's list, not from jackpotValues, so the
                    // foreach stays valid. A later search for the same id will no longer find this
                    // control.
                    _jackpotsAnimController.Jackpots.Remove(node);
                }
            }
        }

        // Runs whether or not anything was played, so ids never carry over into the next spin.
        _jackpotDataQueue.Clear();
        return currentWinAmount;
    }

    public bool AnyJackpots()
    {
        return _jackpotDataQueue.JackpotItems.Count > 0;
    }

    private long GetAllJackpotValues()
    {
        long sum = 0;

        foreach (var jackpotId in Jackpots)
        {
            // First throws if an id has no entry in the type-to-id mapping. The mapping is
            // searched by value because it is keyed by jackpot type.
            var jackpotType = _typeToIdMappingConfig.TypeToIdMapping
                .First(p => p.Value == jackpotId).Key;

            sum += GetJackpotValue(jackpotType);
        }

        return sum;
    }

    /// <summary>
    /// The Social jackpot amount comes from the current spin response. Every other type uses the
    /// amount shown on the jackpot panel.
    /// </summary>
    private long GetJackpotValue(NamedJackpot type)
    {
        if (type is NamedJackpot.Social)
        {
            return _maasSpinResponseProvider.Current.SocialJpWinAmount;
        }

        return _panelDataProvider.GetDataForType(type).Amount;
    }

    private long GetWinAmountWithoutCashIcons()
    {
        long winAmount = 0;
        // During free spins, or on the spin that ends them, the accumulated free-spin win is used
        // instead of the single spin's win.
        if (_isFreeSpinsCondition.IsSatisfied() || _isFreeSpinsEndCondition.IsSatisfied())
        {
            winAmount = _maasSpinResponseProvider.Current.FreeSpinAccumulatedWin;
        }
        else
        {
            winAmount = _maasSpinResponseProvider.Current.WinAmount;
        }
        
        // Worked example: a win of 1000, with scatter values of 300 and jackpots worth 200, leaves
        // 500.
        return winAmount - GetScatsWinAmount() - GetAllJackpotValues();
    }

    private long GetScatsWinAmount()
    {
        // Finds the configured scatter icons on the visible reels and adds up each one's pay table
        // value, looked up by its drawable index.
        return _maasSpinResponseProvider.Current
            .ViewReels.Find(_iconsConfig.ScatterIcons)
            .Sum(x => _scatterIconsValueProvider.GetIconValue(x.DrawableIndex));
    }
}
