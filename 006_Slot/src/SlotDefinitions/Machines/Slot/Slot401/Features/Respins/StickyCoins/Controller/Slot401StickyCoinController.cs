/*
 * Drives the sticky coin overlays of the respin feature. Each sticky position gets a UI control
 * placed at the middle of its icon on the chosen reel engine. The control is added under one
 * shared scene container and kept in a dictionary keyed by a position pair.
 * StickInitialIconsAsync, StickNewStickyIconsAsync and RestoreStickyIconsAsync fill that
 * dictionary, while RevealInitialIconsAsync and CollectCashIconsAsync look controls up in it by
 * key, so a position must be stuck or restored before it is revealed or collected. Animations are
 * built as interval actions and run on the frame pulse, and ClearStickyIcons empties both the
 * dictionary and the container.
 */
using System.Collections.Concurrent;
using Autofac.Features.AttributeFilters;
using Core.Utils;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.Data.Type;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot370.ErrorHandling;
using TelmeRia.Slot.Slot.Slot401.Configs;
using TelmeRia.Slot.Slot.Slot401.Features.FlyingCoins;
using TelmeRia.Slot.Slot.Slot401.Features.FlyingCoins.Controller;
using TelmeRia.Slot.Slot.Slot401.Features.Respins.StickyCoins.Data;
using TelmeRia.Slot.Slot.Slot401.Features.Respins.StickyCoins.Providers;
using TelmeRia.Slot.Slot.Slot401.Features.Respins.StickyCoins.Ui;
using TelmeRia.Slot.Slot.Slot401.Features.Respins.Tally;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Utils.Extensions;
using Newtonsoft.Json;
using Slots.Common;
using Slots.Common.Helpers;
using Slots.Common.Machines.Resources;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using XLog;

namespace TelmeRia.Slot.Slot.Slot401.Features.Respins.StickyCoins.Controller
{
    public class Slot401StickyCoinController
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(Slot401StickyCoinController));

        private const string StickyHolder = "sticky_holder_1";
        private const string ScatTransformSoundControlNode = "scat_transform_sound";

        private readonly IMultiReelEngine _multiReelEngine;
        private readonly ISlotUiControlFactory _slotUiControlFactory;
        private readonly Slot401StickyCoinDataProvider _stickyCoinDataProvider;
        private readonly Slot401ReSpinReelStateController _reSpinReelStateController;
        private readonly Slot401FlyController _flyController;
        private readonly Slot401MainConfig _mainConfig;
        private readonly IFramePulse _framePulse;
        /// <summary>
        /// Resolved on first use, so the scene lookup for the holder node does not run in the
        /// constructor; every created coin control becomes a child of this node.
        /// </summary>
        private readonly Lazy<ContainerNode> _stickyHolder;
        /// <summary>
        /// Maps a position pair to its coin control; a later TryAdd for a pair already present is
        /// ignored, so the first control stored for a pair stays in place.
        /// </summary>
        private readonly ConcurrentDictionary<KeyValuePair<int, int>, Slot401StickyCoinUiControl> _stickyDictionary;
        private readonly Slot370ErrorHandler _errorHandler;
        private readonly Slot401TallyController _tallyController;
        private readonly IJackpotTypeToIdMappingConfig _jackpotTypeToIdMappingConfig;
        private readonly Slot401StickyHelper _slot401StickyHelper;
        /// <summary>
        /// Found in the sound scene on first use; played once alongside each batch of coin reveals.
        /// </summary>
        private readonly Lazy<SoundPlayerNode> _scatTransformSoundNode;
        private readonly IEventAggregator _eventAggregator;

        public Slot401StickyCoinController(IMultiReelEngine multiReelEngine,
                                            ISlotSceneProvider slotSceneProvider,
                                            ISlotUiControlFactory slotUiControlFactory,
                                            Slot401MainConfig mainConfig,
                                            IFramePulse framePulse,
                                            Slot401StickyCoinDataProvider stickyCoinDataProvider,
                                            Slot401FlyController flyController,
                                            Slot401ReSpinReelStateController reSpinReelStateController,
                                            Slot370ErrorHandler errorHandler,
                                            Slot401TallyController tallyController,
                                            IJackpotTypeToIdMappingConfig jackpotTypeToIdMappingConfig,
                                            Slot401StickyHelper slot401StickyHelper,
                                            IEventAggregator eventAggregator)
        {
            _multiReelEngine = multiReelEngine;
            _slotUiControlFactory = slotUiControlFactory;
            _mainConfig = mainConfig;
            _framePulse = framePulse;
            _stickyCoinDataProvider = stickyCoinDataProvider;
            _flyController = flyController;
            _reSpinReelStateController = reSpinReelStateController;
            _errorHandler = errorHandler;
            _tallyController = tallyController;
            _jackpotTypeToIdMappingConfig = jackpotTypeToIdMappingConfig;
            _slot401StickyHelper = slot401StickyHelper;
            _eventAggregator = eventAggregator;

            _stickyDictionary = new ConcurrentDictionary<KeyValuePair<int, int>, Slot401StickyCoinUiControl>();
            _stickyHolder = new Lazy<ContainerNode>(() => slotSceneProvider.SlotScene.FindById<ContainerNode>(StickyHolder));

            _scatTransformSoundNode = new Lazy<SoundPlayerNode>(() => slotSceneProvider.SoundScene.FindById<ControlNode>(ScatTransformSoundControlNode).ExtractSound());
        }

        /// <summary>
        /// Creates a control for every initial sticky position in the spin response, with all
        /// creations running concurrently, then plays PawStatic on all of them in parallel. The
        /// outer key is used as the reel engine index and each inner pair as the position; empty
        /// data returns before anything is created.
        /// </summary>
        public async Task StickInitialIconsAsync(CancellationToken token)
        {
            Dictionary<int, List<KeyValuePair<int, int>>> stickyDictionary = _stickyCoinDataProvider.GetInitialStickyFromSpinResponse();

            if (!stickyDictionary.Any())
            {
                return;
            }

            List<Task<Slot401StickyCoinUiControl>> createAndStoreStickyIconsTasks = new List<Task<Slot401StickyCoinUiControl>>();

            foreach (var kvp1 in stickyDictionary)
            {
                foreach (var kvp2 in kvp1.Value)
                {
                    createAndStoreStickyIconsTasks.Add(CreateAndStoreStickyIconAsync(kvp1.Key, kvp2.Key, kvp2.Value, token));
                }
            }

            var stickyUiControls = await Task.WhenAll(createAndStoreStickyIconsTasks).WithCancellation(token);

            var pawAndChangeIconActions = stickyUiControls.Select(uiControl => uiControl.PawStatic()).ToList();

            await _framePulse.StartActionAsync(new ParallelInterval(pawAndChangeIconActions), token).WithCancellation(token);
        }

        /// <summary>
        /// Adds controls for positions that became sticky in the current respin. Each reveal plays
        /// PawStatic while, in the same parallel step, the reel icon at the stored Key and ItemKey
        /// is set to the configured NoIcon. That icon change runs when the action plays, not when
        /// it is built.
        /// </summary>
        public async Task StickNewStickyIconsAsync(CancellationToken token)
        {
            Dictionary<int, List<KeyValuePair<int, int>>> stickyDictionary = _stickyCoinDataProvider.GetNewStickyIconsFromRespinModel();

            if (!stickyDictionary.Any())
            {
                return;
            }

            List<AbstractIntervalAction> revealIconsActions = new List<AbstractIntervalAction>();

            var createAndStoreStickyIconsTasks = new List<Task<Slot401StickyIconData>>();

            foreach (var kvp1 in stickyDictionary)
            {
                foreach (var kvp2 in kvp1.Value)
                {
                    var key = kvp1.Key;
                    var itemKey = kvp2.Key;
                    var itemValue = kvp2.Value;

                    // Pairs the created control with its engine index and first coordinate, with 0
                    // as the fourth field; if creation faults, t.Result rethrows inside the
                    // continuation, faulting it and the WhenAll below.
                    createAndStoreStickyIconsTasks.Add(
                            CreateAndStoreStickyIconAsync(key, itemKey, itemValue, token)
                                .ContinueWith(t => new Slot401StickyIconData(t.Result, key, itemKey, 0), token));
                }
            }

            Slot401StickyIconData[] stickyUiControlses = await Task.WhenAll(createAndStoreStickyIconsTasks);

            for (int i = 0; i < stickyUiControlses.Length; i++)
            {
                var slot401StickyIconDatum = stickyUiControlses[i];

                revealIconsActions.Add(
                    new ParallelInterval(
                            slot401StickyIconDatum.StickyUiControl.PawStatic(),
                            new FuncIntervalAction(() => _reSpinReelStateController.SetIconId(slot401StickyIconDatum.Key, slot401StickyIconDatum.ItemKey, _mainConfig.Icons.NoIcon))));
            }

            await _framePulse.StartActionAsync(new ParallelInterval(revealIconsActions), token).WithCancellation(token);
        }

        /// <summary>
        /// Rebuilds sticky coins from restored data. Unlike the other stick methods, it creates
        /// every control first and only stores and parents them once all creations finish. Each
        /// coin then shows its value from GetStickyRestoreIcons and goes idle, with all coins
        /// animating in parallel; empty data returns early.
        /// </summary>
        public async Task RestoreStickyIconsAsync(CancellationToken token)
        {
            Dictionary<int, List<KeyValuePair<int, int>>> stickyDictionary = _stickyCoinDataProvider.GetRestoredStickyData();

            if (!stickyDictionary.Any())
            {
                return;
            }

            List<AbstractIntervalAction> revealIconsActions = new List<AbstractIntervalAction>();

            var createAndStoreStickyIconsTasks = new List<Task<Slot401StickyIconData>>();

            foreach (var kvp1 in stickyDictionary)
            {
                foreach (var kvp2 in kvp1.Value)
                {
                    var engineIndex = kvp1.Key;
                    var itemKey = kvp2.Key;
                    var itemValue = kvp2.Value;

                    var iconIndex = new IconIndex(itemKey, itemValue, _mainConfig.Icons.ScatterIcons[0], true);

                    createAndStoreStickyIconsTasks.Add(CreateUiControlAsync(engineIndex, iconIndex, token).ContinueWith(t => new Slot401StickyIconData(t.Result, engineIndex, itemKey, itemValue), token));
                }
            }

            Slot401StickyIconData[] stickyUiControlses = await Task.WhenAll(createAndStoreStickyIconsTasks);

            foreach (var stickyUiControlse in stickyUiControlses)
            {
                // Keyed by the ItemKey and ItemValue pair, the same shape
                // CreateAndStoreStickyIconAsync uses.
                _stickyDictionary.TryAdd(new KeyValuePair<int, int>(stickyUiControlse.ItemKey, stickyUiControlse.ItemValue), stickyUiControlse.StickyUiControl);

                stickyUiControlse.StickyUiControl.CoinStaticWithNoValue();

                _stickyHolder.Value.AddChild(stickyUiControlse.StickyUiControl);

                var replacementValue = _stickyCoinDataProvider.GetStickyRestoreIcons(stickyUiControlse.ItemKey, stickyUiControlse.ItemValue);

                revealIconsActions.Add(
                    new SeriesAction(
                            stickyUiControlse.StickyUiControl.SetStickyValue(replacementValue),
                            stickyUiControlse.StickyUiControl.CoinIdleAction()));
            }

            await _framePulse.StartActionAsync(new ParallelInterval(revealIconsActions), token).WithCancellation(token);
        }

        /// <summary>
        /// Collects this respin's new coins one at a time in the order from
        /// GetNewStickyIconsCollectOrder, then reveals their values together, then handles any
        /// major jackpot icons. Cancellation is swallowed; any other exception, including a
        /// KeyNotFoundException for a position that was never stored, is logged and passed to the
        /// error handler.
        /// </summary>
        public async Task CollectCashIconsAsync(CancellationToken token)
        {
            try
            {
                Dictionary<int, List<KeyValuePair<int, int>>> stickyDictionary = _stickyCoinDataProvider.GetNewStickyIconsFromRespinModel();

                if (!stickyDictionary.Any())
                {
                    return;
                }

                var majorJackpotIconsFromResponse = _stickyCoinDataProvider.GetMajorJackpotIconsFromRespinModel();
                List<AbstractIntervalAction> revealIconsActions = new List<AbstractIntervalAction>();

                var orderedNewStickyIcons = GetNewStickyIconsCollectOrder(stickyDictionary);

                foreach (var icon in orderedNewStickyIcons)
                {
                    var stickyUiControl = _stickyDictionary[new KeyValuePair<int, int>(icon.Key, icon.Value)];

                    stickyUiControl.PawIdle();

                    // Awaited inside the loop, so each coin's fly animation finishes before the
                    // next coin starts; the whole dictionary is passed every time.
                    await _flyController.FlyIconsAnimationAsync(_stickyDictionary, token);

                    // Every coin but the last in the order is dimmed; KeyValuePair compares by
                    // value and the order list holds each pair once, so only the final position
                    // stays undimmed.
                    if (!orderedNewStickyIcons.Last().Equals(icon))
                    {
                        stickyUiControl.PawDimmed();
                    }

                    // The helper's check on the major jackpot icons decides which form of
                    // replacement value this position gets.
                    var replacementValue = _stickyCoinDataProvider.GetStickyIconReplacement(icon.Key, icon.Value,
                        _slot401StickyHelper.ContainsMajorJackpot(majorJackpotIconsFromResponse, icon.Key, icon.Value));

                    // Only queued here; none of these series play until the parallel run after the
                    // loop.
                    revealIconsActions.Add(
                        new SeriesAction(
                            stickyUiControl.SetStickyValue(replacementValue),
                            stickyUiControl.PawTransform(),
                            stickyUiControl.CoinIdleAction()));
                }
               
                revealIconsActions.Add(new FuncIntervalAction(() => Utils.PlaySound(_scatTransformSoundNode.Value)));
                await _framePulse.StartActionAsync(new ParallelInterval(revealIconsActions), token);

                if (majorJackpotIconsFromResponse.Any())
                {
                    List<AbstractIntervalAction> revealMajorJackpotActions = new List<AbstractIntervalAction>();
                    // The amount is read once from the first major icon with the jackpot flag set,
                    // and its Item3 is reused for every popup and tally entry below.
                    var majorJackpotReplacementValue = _stickyCoinDataProvider.GetStickyIconReplacement(majorJackpotIconsFromResponse.First().Key, majorJackpotIconsFromResponse.First().Value, true);

                    foreach (var icon in majorJackpotIconsFromResponse)
                    {
                        // Each popup is awaited before its tally entry and before the next icon's
                        // popup, so popups appear strictly one after another.
                        await _flyController.ShowJackpotPopupAsync(_jackpotTypeToIdMappingConfig.TypeToIdMapping[NamedJackpot.Major], majorJackpotReplacementValue.Item3, token);
                        _tallyController.AddMajorJackpotToTally(majorJackpotReplacementValue.Item3);

                        // Read again without the jackpot flag to get the value the coin shows once
                        // collected.
                        var replacementValue = _stickyCoinDataProvider.GetStickyIconReplacement(icon.Key, icon.Value, false);

                        var stickyUiControl = _stickyDictionary[new KeyValuePair<int, int>(icon.Key, icon.Value)];

                        revealMajorJackpotActions.Add(
                            new SeriesAction(
                                stickyUiControl.SetStickyValue(replacementValue),
                                stickyUiControl.CoinCollectAction(),
                                stickyUiControl.CoinIdleAction()));
                    }

                    // Plays all major coin updates together, only after every popup in the loop
                    // has completed.
                    await _framePulse.StartActionAsync(
                        new SeriesAction(
                            new ParallelInterval(revealMajorJackpotActions)
                        ), token);
                }
            }
            catch (OperationCanceledException)
            {
                //must be empty
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                await _errorHandler.Handle(ex, token);
            }
        }

        /// <summary>
        /// Shows the values of the initial sticky coins by looking up the controls stored by
        /// StickInitialIconsAsync, so that method must run first. Each coin plays its value,
        /// transform and idle steps in series, with all coins running in parallel with the
        /// transform sound. Every exception, cancellation included, goes to the error handler.
        /// </summary>
        public async Task RevealInitialIconsAsync(CancellationToken token)
        {
            try
            {
                Dictionary<int, List<KeyValuePair<int, int>>> stickyDictionary = _stickyCoinDataProvider.GetInitialStickyFromSpinResponse();

                if (!stickyDictionary.Any())
                {
                    return;
                }

                var revealIconsActions = new List<AbstractIntervalAction>();

                foreach (var kvp1 in stickyDictionary)
                {
                    foreach (var kvp2 in kvp1.Value)
                    {
                        // The inner pair itself is the key, matching how
                        // CreateAndStoreStickyIconAsync stored it.
                        var stickyUiControl = _stickyDictionary[kvp2];
                        var replacementValue = _stickyCoinDataProvider.GetStickyIconReplacement(kvp2.Key, kvp2.Value, false);

                        revealIconsActions.Add(
                            new SeriesAction(
                                stickyUiControl.SetStickyValue(replacementValue),
                                stickyUiControl.PawTransform(),
                                stickyUiControl.CoinIdleAction()));
                    }
                }

                revealIconsActions.Add(new FuncIntervalAction(() => Utils.PlaySound(_scatTransformSoundNode.Value)));
                await _framePulse.StartActionAsync(new ParallelInterval(revealIconsActions), token).WithCancellation(token);
            }
            catch (Exception ex)
            {
                await _errorHandler.Handle(ex, token);
            }
        }

        /// <summary>
        /// Resets the shared state; touching the holder here resolves its lazy scene lookup if no
        /// coin was created yet.
        /// </summary>
        public void ClearStickyIcons()
        {
            _stickyDictionary.Clear();
            _stickyHolder.Value.RemoveAllChildren();
        }
        
        /// <summary>
        /// Creates and initialises a coin control and moves it to the middle of the given icon on
        /// the engine at engineIndex; it neither stores the control nor adds it to the scene.
        /// </summary>
        private async Task<Slot401StickyCoinUiControl> CreateUiControlAsync(int engineIndex, IconIndex scatId, CancellationToken token)
        {
            var uiControl = await _slotUiControlFactory.CreateAndInitializeAsync<Slot401StickyCoinUiControl>(token);
            var iconPosition = GetReelEngine(engineIndex).GetIconMiddlePosition(scatId.AsPoint());
            uiControl.TransformModel.Position = iconPosition;

            return uiControl;
        }

        /// <summary>
        /// Builds the icon index from the first configured scatter icon, so ScatterIcons must be
        /// non-empty. The control is stored under (i, j), set static without a value and parented
        /// under the holder. If (i, j) was already stored, the new control is still parented but
        /// the dictionary keeps the older one.
        /// </summary>
        private async Task<Slot401StickyCoinUiControl> CreateAndStoreStickyIconAsync(int engineIndex, int i, int j, CancellationToken token)
        {
            var scatId = new IconIndex(i, j, _mainConfig.Icons.ScatterIcons[0], true);
            var stickyUiControl = await CreateUiControlAsync(engineIndex, scatId, token);
            _stickyDictionary.TryAdd(new KeyValuePair<int, int>(i, j), stickyUiControl);

            stickyUiControl.CoinStaticWithNoValue();
            _stickyHolder.Value.AddChild(stickyUiControl);

            return stickyUiControl;
        }

        /// <summary>
        /// Walks reels in order and lines ascending within each reel, keeping a position when the
        /// input has key lineIndex + 1 and the helper reports a sticky at (reelIndex, lineIndex).
        /// With 5 reels and 3 lines it tests (0,0), (0,1), (0,2), (1,0) and so on up to (4,2), so
        /// each kept pair appears once.
        /// </summary>
        private List<KeyValuePair<int, int>> GetNewStickyIconsCollectOrder(Dictionary<int, List<KeyValuePair<int, int>>> newStickyIcons)
        {
            List<KeyValuePair<int, int>> list = new List<KeyValuePair<int, int>>();

            for (int reelIndex = 0; reelIndex < _mainConfig.ParamsConfig.ReelCount; reelIndex++)
            {
                for (int lineIndex = 0; lineIndex < _mainConfig.ParamsConfig.LineCount; lineIndex++)
                {
                    if (newStickyIcons.ContainsKey(lineIndex + 1) &&
                        !_slot401StickyHelper.DoesNotContainSticky(newStickyIcons, reelIndex, lineIndex))
                    {
                        list.Add(new KeyValuePair<int, int>(reelIndex, lineIndex));
                    }
                }
            }

            return list;
        }
        
        /// <summary>
        /// Indexes ReelEngines directly, so an engine index outside the list throws.
        /// </summary>
        private IReelEngine GetReelEngine(int engineIndex) => _multiReelEngine.ReelEngines[engineIndex];
    }
}
