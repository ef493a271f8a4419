/*
 * Turns a Slot376 spin model into the client-facing SpinResponse, copying reel, win, bet and
 * free-spin data and adding feature messages. Map fills the base fields first. It then appends
 * per-bet progress and items-on-reels features, a dynamic icon feature when a mystery replacement
 * becomes the first configured wild icon, and progressive state from the progress provider.
 * Features of the same trigger type are merged into one message whose Values list grows, so
 * several bets give one PROGRESS_FEATURE_BY_BET message with one entry per bet.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Slot.Slot.Slot376.Model;
using TelmeRia.Slot.Slot.Slot376.Api.Dto.ProgressiveWildBet;
using TelmeRia.Slot.Slot.Slot376.Configs;
using TelmeRia.Slot.Slot.Slot355.Providers.Progressions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using FeatureMessage = TelmeRia.Core.ReelNetAPI.Model.FeatureMessage;
using Slots.Common.API.Model.Machine;
using Slots.Common.API.Model.Machine.Features;
using Slots.Common.API.Model.Machine.Features.ByBet;

namespace TelmeRia.Slot.Slot.Slot376.BuyBonus.Service.Providers;

public class Slot376BuyBonusSpinResponseProvider : IProvider<Slot376MaasSpinModel, SpinResponse>
{
    private readonly ISlot355MaasProgressProvider _progressProvider;
    private readonly Slot376IconsConfig _iconsConfig;

    public Slot376BuyBonusSpinResponseProvider(ISlot355MaasProgressProvider progressProvider, Slot376IconsConfig iconsConfig)
    {
        _progressProvider = progressProvider;
        _iconsConfig = iconsConfig;
    }

    public SpinResponse ConvertObject(Slot376MaasSpinModel obj)
    {
        SpinResponse model = new();
        Map(obj, model);

        return model;
    }

    public void Map(Slot376MaasSpinModel source, SpinResponse target)
    {
        target.AsyncFlows = new AsyncFlowModel
        {
            LevelExperience = true,
            ExtraWin = false,
        };

        target.ViewReels = source.ViewReels;
        target.WinType = source.WinType;
        target.WinLines = source.WinLines;
        target.WinAmount = source.WinAmount;
        target.CollapsingWinAmount = source.WinAmount;
        target.Bet = new Bet { Value = source.Bet };
        target.CurrentFreeSpins = source.CurrentFreeSpinCount;
        target.TotalFreeSpins = source.TotalFreeSpinCount;
        target.FreeSpinsAmount = source.FreeSpinAccumulatedWin;
        // IsBegin is true when free spins exist and either the current count still equals the
        // total or new spins were awarded this spin. For example, current 10 and total 10 gives
        // true, while current 7, total 10 and new 0 gives false.
        target.FreeSpins = new FreeSpin
        {
            Count = source.CurrentFreeSpinCount,
            IsBegin = source.IsAnyFreeSpins && (source.CurrentFreeSpinCount == source.TotalFreeSpinCount || source.NewFreeSpinCount > 0),
        };
        // A spin counts as scatter exactly when it awarded new free spins.
        target.IsScatter = source.NewFreeSpinCount > 0;
        // Features starts as an empty list here, because the Add helpers below search it and
        // append to it.
        target.Features = new List<FeatureMessage>();
        target.freeSpinModeId = source.FreeSpinModeId;
        target.NewFreeSpinsCount = source.NewFreeSpinCount;

        // Each bet entry adds to both the progress feature and the items-on-reels feature, so the
        // two Values lists keep the same bet order.
        if (source.WildReelsByBet != null)
        {
            foreach (Slot376BetProgressionInfo wildReelsByBetInfo in source.WildReelsByBet.WildReelsByBetInfos)
            {
                AddProgressByBetFeature(target, ConvertProgressToFeature(wildReelsByBetInfo));
                AddItemsOnReelByBetFeature(target, ConvertItemsOnReelsToFeature(wildReelsByBetInfo));
            }
        }

        // Only the first WildIcons entry is compared, and First is evaluated only when there are
        // replacements to check. It throws if the configured list is empty.
        if (source.MysteryIconReplacements != null && source.MysteryIconReplacements.MysteryIconReplacements
                .Any(x => x.ToIconId == _iconsConfig.WildIcons.First()))
        {
            AddDynamicIconsFeature(target);
        }

        // A full ProgressState takes precedence over an incremental ProgressUpdate. With neither
        // one, ProgressiveStates is left unset.
        if (source.ProgressState != null)
        {
            target.ProgressiveStates = _progressProvider.CreateProgressiveState(source.ProgressState);
        }
        else if (source.ProgressUpdate != null)
        {
            target.ProgressiveStates = _progressProvider.UpdateProgressiveState(source.ProgressUpdate);
        }
    }

    /// <summary>
    /// Appends to an existing PROGRESS_FEATURE_BY_BET message or creates one, so a response built
    /// by Map holds at most one message of this type.
    /// </summary>
    private void AddProgressByBetFeature(SpinResponse spin, ProgressByBet progressByBet)
    {
        FeatureMessage progressFeature = spin.Features.FirstOrDefault(x => x.TriggerType == "PROGRESS_FEATURE_BY_BET");
        if (progressFeature != null)
        {
            progressFeature.Values.Add(progressByBet);
        }
        else
        {
            spin.Features.Add(new FeatureMessage
            {
                TriggerType = "PROGRESS_FEATURE_BY_BET",
                Values = new List<object> { progressByBet },
            });
        }
    }

    /// <summary>
    /// Size is the progression's total spins and Value its current spin; for example, TotalSpins 20
    /// and CurrentSpin 5 gives 5 of 20 for that bet.
    /// </summary>
    private ProgressByBet ConvertProgressToFeature(Slot376BetProgressionInfo betProgression)
    {
        return new ProgressByBet
        {
            Size = betProgression.TotalSpins,
            Value = betProgression.CurrentSpin,
            BetValue = betProgression.Bet,
        };
    }

    /// <summary>
    /// Uses the same merge rule as AddProgressByBetFeature, keyed on ITEMS_ON_REELS_BY_BET.
    /// </summary>
    private void AddItemsOnReelByBetFeature(SpinResponse spin, ItemsOnReelsByBet itemsOnReelsByBet)
    {
        FeatureMessage itemsOnReelsFeature = spin.Features.FirstOrDefault(x => x.TriggerType == "ITEMS_ON_REELS_BY_BET");
        if (itemsOnReelsFeature != null)
        {
            itemsOnReelsFeature.Values.Add(itemsOnReelsByBet);
        }
        else
        {
            spin.Features.Add(new FeatureMessage
            {
                TriggerType = "ITEMS_ON_REELS_BY_BET",
                Values = new List<object> { itemsOnReelsByBet },
            });
        }
    }

    /// <summary>
    /// Badges per reel become the item counts, tagged with the bet they belong to.
    /// </summary>
    private ItemsOnReelsByBet ConvertItemsOnReelsToFeature(Slot376BetProgressionInfo betProgression)
    {
        return new ItemsOnReelsByBet
        {
            BetValue = betProgression.Bet,
            ItemsCountByReel = betProgression.Badges,
        };
    }

    /// <summary>
    /// Adds a new message holding a default DynamicIcon without merging, since Map calls this at
    /// most once.
    /// </summary>
    private void AddDynamicIconsFeature(SpinResponse spin)
    {
        spin.Features.Add(new FeatureMessage
        {
            TriggerType = "DYNAMIC_ICON",
            Values = new List<object> { new DynamicIcon() },
        });
    }
}
