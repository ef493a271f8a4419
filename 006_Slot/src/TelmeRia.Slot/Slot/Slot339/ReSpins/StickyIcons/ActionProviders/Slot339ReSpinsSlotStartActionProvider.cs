/*
 * Builds the reel-start action for a re-spin. After a delay the displayed re-spin counter drops by
 * one, while in parallel each engine gets its own start action. Only engines listed in
 * Slot339Constants.ReSpinsEngineIndexes spin, and within them only reels whose cell holds no
 * sticky icon and that no active giant re-spin holds back. The same reel choice drives the social
 * jackpot anticipation.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.Actions.ActionBuilders;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Animation.Anticipation;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot339.ReSpins.Panel;
using Monosyne.Actions;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot339.ReSpins.StickyIcons.ActionProviders;

internal partial class Slot339ReSpinsSlotStartActionProvider : ISlotActionProvider
{
    private const int DelayPerReelStart = 200;
    private const int DelayCounterUpdate = 500;

    private readonly IMultiReelEngine _multiReelEngine;
    private readonly IMultiGameConfig _gameConfig;
    private readonly IReelSoundModel _soundModel;
    private readonly IMultiEngineReelsLinesObject _linesObject;
    private readonly ISocialJackpotItemAnticipationController _socialJackpotController;

    private readonly Slot339ReSpinPanel _reSpinPanel;
    private readonly Slot339StickyIconsHolder _stickyIconsHolder;
    private readonly ICondition _isLeftReSpin;
    private readonly ICondition _isRightReSpin;

    public Slot339ReSpinsSlotStartActionProvider(
        IMultiReelEngine multiReelEngine,
        IMultiGameConfig gameConfig,
        IReelSoundModel soundModel,
        IMultiEngineReelsLinesObject linesObject,
        ISocialJackpotItemAnticipationController socialJackpotController,
        Slot339ReSpinPanel reSpinPanel,
        Slot339StickyIconsHolder stickyIconsHolder,
        IConditionProvider conditionProvider)
    {
        _multiReelEngine = multiReelEngine;
        _gameConfig = gameConfig;
        _soundModel = soundModel;
        _linesObject = linesObject;
        _socialJackpotController = socialJackpotController;
        _reSpinPanel = reSpinPanel;
        _stickyIconsHolder = stickyIconsHolder;
        _isLeftReSpin = conditionProvider.GetCondition<ICondition>("IsReSpinWithGiantLeft");
        _isRightReSpin = conditionProvider.GetCondition<ICondition>("IsReSpinWithGiantRight");
    }

    public AbstractIntervalAction GetAction()
    {
        // CurrentReSpins is read when the delayed step runs, not when the action is built, so a
        // panel showing 3 is then set to 2.
        var counterAction = new SeriesAction(
            new DelayAction(DelayCounterUpdate),
            new FuncIntervalAction(() => { _reSpinPanel.SetReSpinCounter(_reSpinPanel.CurrentReSpins - 1); })
        );

        var reelsAction = MultiEngineUtils.CreateAllEnginesParallelActionWithDelay(_multiReelEngine.ReelEngines, GetSingleEngineAction, DelayPerReelStart);

        var action = new ParallelInterval(counterAction, reelsAction);
        return action;
    }

    private AbstractIntervalAction GetSingleEngineAction(int engineIndex)
    {
        // Engines outside the re-spin set get a zero-length empty action, so they do not spin.
        if (!Slot339Constants.ReSpinsEngineIndexes.Contains(engineIndex))
        {
            return new EmptyIntervalAction(0f);
        }

        // Clears win lines and adds the jackpot anticipation check. It then starts only the reels
        // from GetStartingReels, each accelerating with the engine's regular spin config, and
        // waits until that reel has accelerated.
        var builder = new SlotStartActionBuilder(
                _multiReelEngine.ReelEngines[engineIndex],
                _soundModel,
                _linesObject.MultiLinesRenderObjects[engineIndex],
                _gameConfig.GameConfigs[engineIndex].RegularSpinConfig)
            .AddClearLines()
            .AddCustom(GetJackpotPanelAnticipationAction())
            .AddExactReelsStart(GetStartingReels(engineIndex), (b, reelIndex) =>
            {
                b.AddStartSpin(
                        _gameConfig.GameConfigs[engineIndex].RegularSpinConfig.AccelerationDuration,
                        _gameConfig.GameConfigs[engineIndex].RegularSpinConfig.SpinSpeed,
                        1)
                    .AddWaitReelAccelerated();
            });

        var action = builder.Build();
        return action;
    }

    private int[] GetStartingReels(int engineIndex)
    {
        var stopReels = new List<int>();

        var firstReSpinEngineIndex = Slot339Constants.ReSpinsEngineIndexes.First();
        // Sticky icons are keyed by reel and by the engine's offset from the first re-spin engine;
        // for example, if that engine were index 2, engine 4 would look up row 2. First() throws
        // when ReSpinsEngineIndexes is empty.
        var stickyEngineIndex = engineIndex - firstReSpinEngineIndex;
        var engine = _multiReelEngine.ReelEngines[engineIndex];

        // Example: with 5 reels and sticky icons at reels 1 and 3, this loop yields [0, 2, 4].
        for (var i = 0; i < engine.ReelConfig.ReelCount; i++)
        {
            if (!_stickyIconsHolder.ContainsIcon(new Monosyne.Point(i, stickyEngineIndex)))
            {
                stopReels.Add(i);
            }
        }
        
        // A giant re-spin also holds back its configured reels: if the left list contained 0, the
        // example above would become [2, 4]. Both conditions can apply on the same spin.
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

    /// <summary>
    /// The social jackpot panel anticipates when one cell alone is left to spin over the re-spin engines:
    /// it is the one that can fill the grid.
    /// </summary>
    private AbstractIntervalAction GetJackpotPanelAnticipationAction()
    {
        // The count is taken when the action runs, so it reflects the sticky icons present at that
        // moment. This action is added to every re-spin engine's builder, so Enable can be called
        // once per re-spin engine on the same spin.
        return new FuncIntervalAction(() =>
        {
            var spinningCells = Slot339Constants.ReSpinsEngineIndexes
                .Sum(engineIndex => GetStartingReels(engineIndex).Length);

            if (spinningCells == 1)
            {
                _socialJackpotController.Enable();
            }
        });
    }
}
