/*
 * Builds the reel stop for a re-spin: only the re-spin row engines move, and each stops just its
 * reels whose cell holds no sticky icon, minus the reels the giant conditions take away. After
 * each such reel lands, a plus-one icon or a bag icon that is not yet sticky gets an anticipation
 * animation from the landing icon animator, followed by a pause. Engine e's reel r is read from
 * the current response at ViewReels[r][e - 4] and from the sticky holder at Point(r, e - first
 * re-spin engine index).
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.Actions;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.MultiEngine;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot339.ReSpins.StickyIcons.ActionProviders;

internal class Slot339ReSpinsSlotStopActionProvider : ISlotActionProvider
{
    /// <summary>
    /// Used both as the delay passed for each engine in GetAction and as the pause after every reel
    /// stop.
    /// </summary>
    private const int DelayPerReelStop = 300;
    /// <summary>
    /// Row offset for reading ViewReels in IsPlusOneIcon and IsBagIcon; GetStopReels takes the same
    /// offset from the first of Slot339Constants.ReSpinsEngineIndexes, so both must equal 4 for the
    /// lookups to refer to the same row.
    /// </summary>
    private const int ReSpinsEngineStartIndex = 4;

    private readonly IMultiReelEngine _multiReelEngine;
    private readonly IMultiEngineResponseHolder _responseHolder;
    private readonly IReelSoundModel _soundModel;
    private readonly IResponseProvider<SpinResponse> _responseProvider;
    private readonly Slot339IconsConfig _iconsConfig;
    private readonly Slot339StickyIconsHolder _stickyIconsHolder;
    private readonly Slot339ReSpinLandingIconAnimator _iconAnimator;
    private readonly ICondition _isLeftReSpin;
    private readonly ICondition _isRightReSpin;

    public Slot339ReSpinsSlotStopActionProvider(
        IMultiReelEngine multiReelEngine,
        IMultiEngineResponseHolder responseHolder,
        IReelSoundModel soundModel,
        IResponseProvider<SpinResponse> responseProvider,
        Slot339IconsConfig iconsConfig,
        Slot339StickyIconsHolder stickyIconsHolder,
        Slot339ReSpinLandingIconAnimator iconAnimator,
        IConditionProvider conditionProvider)
    {
        _multiReelEngine = multiReelEngine;
        _responseHolder = responseHolder;
        _soundModel = soundModel;
        _responseHolder = responseHolder;
        _iconsConfig = iconsConfig;
        _stickyIconsHolder = stickyIconsHolder;
        _responseProvider = responseProvider;
        _iconAnimator = iconAnimator;
        // Looked up by name once, here; GetStopReels asks them again on every build, so they
        // reflect the state at stop time.
        _isLeftReSpin = conditionProvider.GetCondition<ICondition>("IsReSpinWithGiantLeft");
        _isRightReSpin = conditionProvider.GetCondition<ICondition>("IsReSpinWithGiantRight");
    }

    public AbstractIntervalAction GetAction()
    {
        var reelsAction = MultiEngineUtils.CreateAllEnginesParallelActionWithDelay(_multiReelEngine.ReelEngines, GetSingleEngineAction, DelayPerReelStop);
        return reelsAction;
    }

    private AbstractIntervalAction GetSingleEngineAction(int engineIndex)
    {
        // Engines outside the re-spin rows (regular and free spins) get a zero-length action, so
        // they stand still while the parallel action runs.
        if (!Slot339Constants.ReSpinsEngineIndexes.Contains(engineIndex))
        {
            return new EmptyIntervalAction(0f);
        }

        var builder = new SlotStopActionBuilder(
                _multiReelEngine.ReelEngines[engineIndex],
                _soundModel)
            .AddMultipleReelsStopAction(GetStopReels(engineIndex), (sb, reelIndex) =>
            {
                // Per stopped reel: stop on the engine's part of the answer, wait until it has
                // really stopped, then run the anticipation only if the landed icon qualifies,
                // then pause DelayPerReelStop.
                sb
                    .AddReelStop(_responseHolder.SubViewReels[engineIndex][reelIndex])
                    .AddWaitReelStop()
                    .AddCustomIf(new LazyTaskAction(c => AnticipateAsync(engineIndex, reelIndex, c), CancellationToken.None),() => IsPlusOneIcon(engineIndex, reelIndex))
                    .AddCustomIf(new LazyTaskAction(c => AnticipateAsync(engineIndex, reelIndex, c), CancellationToken.None),() => IsBagIcon(engineIndex, reelIndex))
                    .AddDelay(DelayPerReelStop);
            })
            .AddFadeSlotStopSound();

        var action = builder.Build();
        return action;
    }

    private Task AnticipateAsync(int engineIndex, int reelIndex, CancellationToken token)
    {
        return _iconAnimator.RunIconAnticipationAsync(engineIndex, reelIndex, token);
    }
    
    private bool IsPlusOneIcon(int engineIndex, int reelIndex)
    {
        // Example: engine 5, reel 2 reads ViewReels[2][1], the cell in the second re-spin row.
        return _responseProvider.Current.ViewReels[reelIndex][engineIndex - ReSpinsEngineStartIndex] == _iconsConfig.PlusOneIconId;
    }
    
    private bool IsBagIcon(int engineIndex, int reelIndex)
    {
        // Bag icons already held as sticky are skipped, so only a newly landed bag icon gets the
        // anticipation.
        return _iconsConfig.BagIcons.Contains(_responseProvider.Current.ViewReels[reelIndex][engineIndex - ReSpinsEngineStartIndex]) && !IsSticked(reelIndex, engineIndex - ReSpinsEngineStartIndex);
    }

    private int[] GetStopReels(int engineIndex)
    {
        var stopReels = new List<int>();

        var firstReSpinEngineIndex = Slot339Constants.ReSpinsEngineIndexes.First();
        // Row of this engine in the sticky holder: 0 for the first re-spin engine, 1 for the next,
        // and so on.
        var stickyEngineIndex = engineIndex - firstReSpinEngineIndex;
        var engine = _multiReelEngine.ReelEngines[engineIndex];

        for (var i = 0; i < engine.ReelConfig.ReelCount; i++)
        {
            // A reel whose cell in this row holds a sticky icon is left out and does not spin; for
            // example with five reels and sticky icons at (1,0) and (3,0), engine 4 stops reels 0,
            // 2 and 4.
            if (!_stickyIconsHolder.ContainsIcon(new Monosyne.Point(i, stickyEngineIndex)))
            {
                stopReels.Add(i);
            }
        }
        
        // When a giant re-spin condition holds, the reels listed for that side are also dropped
        // from the stop list.
        if (_isLeftReSpin.IsSatisfied())
        {
            stopReels.RemoveAll(x => Slot339Constants.ReSpinGiantLeftStopReels.Contains(x));
        }

        if (_isRightReSpin.IsSatisfied())
        {
            stopReels.RemoveAll(x => Slot339Constants.ReSpinGiantRightStopReels.Contains(x));
        }

        return stopReels.ToArray();
    }

    private bool IsSticked(int reel, int line)
    {
        return _stickyIconsHolder.ContainsIcon(new Monosyne.Point(reel, line));
    }
}
