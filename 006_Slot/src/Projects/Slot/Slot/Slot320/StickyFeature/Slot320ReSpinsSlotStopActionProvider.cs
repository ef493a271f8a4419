/*
 * Builds the action that stops the reels during respins. Every reel engine gets its own action,
 * and the engines run in parallel, staggered by DelayPerReelStop. Only the engines listed in
 * RespinsReelsEngineIndexes actually stop reels. Inside each of those engines the reels stop one
 * after another, and each reel that lands a sticky icon gets an overlay before the next reel
 * stops. When all engines are done, the respins counter animates if the response carries more
 * respins than the counter shows. The sticky holder is shared with the processors, so icons stuck
 * earlier are left out of later stop lists.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot290.ReSpins.StickyIcons;
using TelmeRia.Slot.Slot.Slot320.BonusReel;
using TelmeRia.Slot.Slot.Slot320.Configs;
using TelmeRia.Slot.Slot.Slot320.RespinsCounter;
using Monosyne.Actions;
using Monosyne.Actions.Interval;

#nullable disable
namespace TelmeRia.Slot.Slot.Slot320.StickyFeature;

public class Slot320ReSpinsSlotStopActionProvider : ISlotActionProvider
{
    /// <summary>
    /// Serves both as the stagger between engines and as the pause after each reel stop.
    /// </summary>
    private const int DelayPerReelStop = 300;
    /// <summary>
    /// Runs in parallel with the counter animation and so sets how long that step lasts at minimum.
    /// </summary>
    private const int DelayCounterAnimation = 700;
    private readonly ISlot290StickyIconProcessor _stickyIconProcessor;
    private readonly IMultiReelEngine _multiReelEngine;
    private readonly IMultiEngineResponseHolder _responseHolder;
    private readonly ISlot320RespinsConfig _respinsConfig;
    private readonly ISlot320StickyIconConfig _stickyIconConfig;
    private readonly Slot320StickyIconsHolder _stickyIconsHolder;
    private readonly IReelSoundModel _soundModel;
    private readonly IResponseProvider<SpinResponse> _responseProvider;
    private readonly Slot320RespinsCounterController _respinsCounterController;
    private readonly Slot320BonusStateHolder _bonusStateHolder;
    private readonly ICondition _hasNextRsSession;
    private readonly ICondition _endOfRespins;

    public Slot320ReSpinsSlotStopActionProvider(
        ISlot290StickyIconProcessor stickyIconProcessor,
        IConditionProvider conditionProvider,
        IMultiReelEngine multiReelEngine,
        IMultiEngineResponseHolder responseHolder,
        Slot320StickyIconsHolder iconsHolder,
        IReelSoundModel soundModel,
        Slot320RespinsCounterController respinsCounterController,
        Slot320BonusStateHolder bonusStateHolder,
        IResponseProvider<SpinResponse> responseProvider,
        ISlot320RespinsConfig respinsConfig,
        ISlot320StickyIconConfig stickyIconConfig)
    {
        this._stickyIconProcessor = stickyIconProcessor;
        this._multiReelEngine = multiReelEngine;
        this._responseHolder = responseHolder;
        this._stickyIconsHolder = iconsHolder;
        this._soundModel = soundModel;
        this._respinsCounterController = respinsCounterController;
        this._bonusStateHolder = bonusStateHolder;
        this._responseProvider = responseProvider;
        this._respinsConfig = respinsConfig;
        this._stickyIconConfig = stickyIconConfig;
        // Both conditions are looked up by name once; each is evaluated when it is used.
        this._hasNextRsSession = conditionProvider.GetCondition<ICondition>("HasNextReSpinsSession");
        this._endOfRespins = conditionProvider.GetCondition<ICondition>("CustomEndOfRsCondition");
    }

    public AbstractIntervalAction GetAction()
    {
        List<AbstractIntervalAction> actions = new List<AbstractIntervalAction>();
        AbstractIntervalAction action = MultiEngineUtils.CreateAllEnginesParallelActionWithDelay(_multiReelEngine.ReelEngines, GetSingleEngineAction, DelayPerReelStop);
        actions.Add(action);


        // GetReSpinsCount returns 0 while another respins session follows, so the counter is not
        // updated then. Example: a response count of 3 against a counter of 2 plays the win
        // animation and sets the counter to 3.
        if (GetReSpinsCount() > _respinsCounterController.CurrentCounter)
        {
            actions.Add(new ParallelInterval(
                new FuncIntervalAction(
                    () => _respinsCounterController.WinAnimation()),
                new FuncIntervalAction(
                    () => _respinsCounterController.UpdateRespinsCounter(GetReSpinsCount())),
                new DelayAction(DelayCounterAnimation)));
        }


        // The series makes the counter step start only after every engine has finished stopping.
        return new SeriesAction(actions);
    }

    private AbstractIntervalAction GetSingleEngineAction(int engineIndex)
    {
        // Engines outside the respins set still get an action, but it is empty so the parallel
        // group keeps one entry per engine.
        if (!Slot320Constants.RespinsReelsEngineIndexes.Contains(engineIndex))
        {
            return new Monosyne.Actions.Interval.EmptyIntervalAction();
        }

        return new SlotStopActionBuilder(
                _multiReelEngine.ReelEngines[engineIndex],
                _soundModel,
                BuildType.Series)
            .AddCustomIf(new FuncIntervalAction(UpdateReels), () => _endOfRespins.IsSatisfied())
            .AddMultipleReelsStopAction(GetStopReels(engineIndex), (sb, reelIndex) => sb
                .AddReelStop(_responseHolder.SubViewReels[engineIndex][reelIndex])
                .AddWaitReelStop()
                .AddCustomIf(
                    new LazyTaskAction(
                        c => StickyIconAsync(reelIndex, engineIndex - 1, c),
                        default),
                    () => ShouldBeSticked(reelIndex, engineIndex - 1))
                .AddDelay(DelayPerReelStop))
            .AddFadeSlotStopSound()
            .Build();
    }

    /// <summary>
    /// For engines 1 to 3, turns every row-0 icon that is neither sticky nor empty into the first
    /// configured sticky icon, in both SubViewReels and ViewReels. Example: engine 2, reel 4
    /// holding icon 7 sets SubViewReels[2][4][0] and ViewReels[4][1]. Cells that are already sticky
    /// or empty are skipped, so running it again changes nothing more.
    /// </summary>
    private void UpdateReels()
    {
        // First throws if StickyIcons is empty.
        var stickyIndex = _stickyIconConfig.StickyIcons.First();

        for (var ri = 1; ri < 4; ri++)
        {
            int engineIndex = ri - 1;
            List<List<int>>? reels = _responseHolder.SubViewReels[ri];
            for (var i = 0; i < reels.Count; i++)
            {
                int iconIndex = reels[i][0];
                if(iconIndex == stickyIndex || iconIndex == _stickyIconConfig.EmptyIcon) continue;

                reels[i][0] = stickyIndex;
                _responseProvider.Current.ViewReels[i][engineIndex] = stickyIndex;
            }
        }

    }

    /// <summary>
    /// Lists the reels that must still stop in this engine: a reel is left out if its cell already
    /// holds a sticky icon or if it is disabled.
    /// </summary>
    private int[] GetStopReels(int engineIndex)
    {
        var stopReels = new List<int>();

        for (var reelIndex = 0; reelIndex < _multiReelEngine.ReelEngines[engineIndex].ReelConfig.ReelCount; reelIndex++)
        {
            if(!IsSticked(reelIndex, engineIndex - 1) && IsReelEnabled(reelIndex))
            {
                stopReels.Add(reelIndex);
            }
        }

        return stopReels.ToArray();
    }


    private int GetReSpinsCount()
    {
        var reSpinCount = _responseProvider.Current.ReSpinCount;
        if (_hasNextRsSession.IsSatisfied())
        {
            reSpinCount = 0;
        }

        return reSpinCount;

    }

    private Task StickyIconAsync(int reel,int line, CancellationToken token)
    {
        return _stickyIconProcessor.ProcessIconAsync(new Monosyne.Point(reel, line), token);
    }

    /// <summary>
    /// Checks the main ViewReels grid, which UpdateReels may have rewritten.
    /// </summary>
    private bool ShouldBeSticked(int reel,int line)
    {
        var iconId = _responseProvider.Current.ViewReels[reel][line];
        return !IsSticked(reel, line) && IsReelEnabled(reel)
                                      && _stickyIconConfig.StickyIcons.Contains(iconId);
    }

    private bool IsSticked(int reel,int line)
    {
        return _stickyIconsHolder.IsExist(new Monosyne.Point(reel, line));
    }

    /// <summary>
    /// Example: with LastReSpinReelId 5 and BonusReelState 1, reels 0 to 3 are enabled.
    /// </summary>
    private bool IsReelEnabled(int reel)
    {
        return reel < _respinsConfig.LastReSpinReelId - _bonusStateHolder.GetState().BonusReelState;
    }
}
