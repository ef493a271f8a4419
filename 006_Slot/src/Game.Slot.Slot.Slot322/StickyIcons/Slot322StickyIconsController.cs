/*
 * Creates, labels and removes sticky overlays for kite and scatter symbols on the current spin's
 * visible reels. Kite positions are collected into a map with a used flag, and overlays for them
 * are loaded once and stored by position index. Each bonus prize, or each restored bonus item,
 * then claims the first unused position to set its text and state. Scatter overlays are loaded
 * only when a dragon icon is visible and are labelled with bet times icon price. Entering the
 * init-game state subscribes the reel-acceleration and bonus-to-end-free-spin handlers, and both
 * of them clear every overlay and position map. Dispose also clears them and unsubscribes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot292;
using TelmeRia.Slot.Slot.Slot322.Config;
using TelmeRia.Slot.Slot.Slot322.SlotKiteBonus;
using TelmeRia.Slot.Slot.Slot322.StickyIconsModule.Ui;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Shared;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Utils;
using Slots.Common.API.Model.Machine.Features;
using Slots.Common.Helpers;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot322.StickyIconsModule
{
    public class Slot322StickyIconsController : IDisposable
    {
        /// <summary>
        /// ScatterState is the state every scatter overlay is set to. FeatureType selects the
        /// golden kite feature from the start game response by its trigger type.
        /// </summary>
        private const string ScatterState = "scat";
        private const string FeatureType = "GOLDEN_KITE_BONUS_FEATURE";
        
        private readonly IResponseProvider<SpinResponse> _spinResponseProvider;
        private readonly ISlot322StickyIconsLoader _stickyIconLoader;
        private readonly ISlotIconPositionIndexProvider _iconPositionIndexProvider;
        private readonly ISlotSceneProvider _slotSceneProvider;
        private readonly IStartGameResponseProvider _startGameResponseProvider;
        private readonly Slot322Config _config;
        private readonly IGameStateMachine<SpinResponse> _stateMachine;
        private readonly Slot322EngineProvider _engineProvider;
        
        /// <summary>
        /// Kite overlay controls keyed by icon position index. They are filled only when this map
        /// is empty and are cleared by RemoveStickyObjects.
        /// </summary>
        private readonly Dictionary<int, Slot322StickyIconUiControl> _existingStickyIconsByPosition = 
            new Dictionary<int, Slot322StickyIconUiControl>();

        /// <summary>
        /// Maps position index to a flag saying whether a prize has already claimed that position.
        /// GetNewPositionIndexes flips entries to true in enumeration order.
        /// </summary>
        private Dictionary<int, bool> _kitePositionsOnReels = new Dictionary<int, bool>();
        /// <summary>
        /// Maps scatter position index to the icon id found there, which GetIconPrice uses to build
        /// the label.
        /// </summary>
        private Dictionary<int, int> _scatPositionsOnReels = new Dictionary<int, int>();
        /// <summary>
        /// Scatter overlay controls by position index. RemoveStickyObjects uses this map to find
        /// their holder and clear them.
        /// </summary>
        private Dictionary<int, Slot322StickyIconUiControl> _existingScatIcons = new Dictionary<int, Slot322StickyIconUiControl>();

        public Slot322StickyIconsController(
            ISlot322StickyIconsLoader stickyIconsLoader,
            IResponseProvider<SpinResponse> spinResponseProvider,
            ISlotIconPositionIndexProvider iconPositionIndexProvider,
            IGameStateMachine<SpinResponse> stateMachine,
            IStartGameResponseProvider startGameResponseProvider,
            Slot322Config config,
            ISlotSceneProvider slotSceneProvider,
            Slot322EngineProvider engineProvider)
        {
            _stickyIconLoader = stickyIconsLoader;
            _spinResponseProvider = spinResponseProvider;
            _iconPositionIndexProvider = iconPositionIndexProvider;
            _startGameResponseProvider = startGameResponseProvider;
            _config = config;
            _slotSceneProvider = slotSceneProvider;
            _engineProvider = engineProvider;
            _stateMachine = stateMachine;

            // Only the init subscription is made here. The engine provider is initialised on init
            // entry, before its ReelAccelerated event is subscribed.
            stateMachine.GetInitGame().Entered += OnGameInitEntered;
        }

        /// <summary>
        /// For each bonus item in the start response's golden kite feature that has a configured
        /// kite id and was rewarded, this claims the next unused kite position. It then sets the
        /// reward text and the state "{state}_{iconId}", and all the animations run together.
        /// </summary>
        public async Task AddRestoredStickIconsAsync(CancellationToken token, string state = "show")
        {
            // Positions are read from the current spin only while the map is empty, so repeated
            // calls reuse the same positions and used flags until RemoveStickyObjects clears them.
            if (!_kitePositionsOnReels.Any())
            {
                GetKitePositionsOnReels();
            }
            
            // If no kite is visible, nothing is loaded and no feature lookup is made.
            if (_kitePositionsOnReels.IsNullOrEmpty())
            {
                return;
            }

            await GetIconPositionIndexes(token);

            // Takes the first value of the first feature whose trigger type matches. A missing
            // feature yields null through the null-conditional chain and returns below.
            var goldenKiteFeature = (GoldenKiteFeatureInfo)_startGameResponseProvider.Response.SpinResponse.Features
                .Where(o => o.TriggerType == FeatureType).FirstOrDefault()?.Values.FirstOrDefault();
            if (goldenKiteFeature == null || goldenKiteFeature.BonusItems.IsNullOrEmpty())
            {
                return;
            }

            var tasks = new List<Task>();
            
            foreach (var kiteItem in goldenKiteFeature.BonusItems)
            {
                // Items that aren't kites, or weren't rewarded, don't consume a kite position.
                if (!_config.KiteIds.Contains(kiteItem.IconId) || !kiteItem.Rewarded)
                {
                    continue;
                }
                
                tasks.Add(RunTransitionAnimation(GetNewPositionIndexes(), kiteItem.Reward.ToShortenedStringDigitsEx(),
                    $"{state}_{kiteItem.IconId}", token));
            }

            await Task.WhenAll(tasks);
        }

        /// <summary>
        /// Shows one bonus prize on the next unused kite position. For example, state "show" with
        /// prize id 3 gives the state "show_3", and the text is the shortened prize win amount.
        /// </summary>
        public async Task StickIconsAsync(Slot322BonusResponse response, CancellationToken token, string state = "show")
        {
            if (!_kitePositionsOnReels.Any())
            {
                GetKitePositionsOnReels();
            }
            
            if (_kitePositionsOnReels.IsNullOrEmpty())
            {
                return;
            }

            await GetIconPositionIndexes(token);

            var newPositionIndexes = GetNewPositionIndexes();
            
            await RunTransitionAnimation(newPositionIndexes, response.PrizeResult.PrizeWinAmount.ToShortenedStringDigitsEx(),
                $"{state}_{response.PrizeResult.PrizeId}", token);
        }

        /// <summary>
        /// Scatter overlays are added only when a dragon id is visible. Positions are collected
        /// once and then loaded and labelled.
        /// </summary>
        public async Task AnimateScatterIconsAsync(CancellationToken token)
        {
            if (!IsDragonKiteOnReels())
            {
                return;
            }

            if (!_scatPositionsOnReels.Any())
            {
                GetScatPositionsOnReels();
            }

            if (_scatPositionsOnReels.IsNullOrEmpty())
            {
                return;
            }

            await LoadAndAnimateStickyObjectsAsync(token);
        }

        /// <summary>
        /// Clears any overlays first, then detaches the three handlers that this class subscribes.
        /// </summary>
        public void Dispose()
        {
            RemoveStickyObjects();
            _engineProvider.ReelAccelerated -= ReelEngineOnReelAccelerated;
            _stateMachine.GetBonusToEndFreeSpin().Triggered -= OnBonusPickFinished;
            _stateMachine.GetInitGame().Entered -= OnGameInitEntered;
        }

        /// <summary>
        /// Loads overlays for every current kite position, but only when none are stored yet, so a
        /// set of positions gets its overlays once.
        /// </summary>
        private async Task GetIconPositionIndexes(CancellationToken token)
        {
            var stickyPositions = new List<int>(_kitePositionsOnReels.Keys);

            if (!_existingStickyIconsByPosition.Any())
            {
                await LoadAndSaveStickyObjectsAsync(stickyPositions, token).WithCancellation(token);
            }
        }

        /// <summary>
        /// The engine provider is initialised before its ReelAccelerated event is subscribed.
        /// </summary>
        private void OnGameInitEntered()
        {
            _engineProvider.Initialize();
            _engineProvider.ReelAccelerated += ReelEngineOnReelAccelerated;
            _stateMachine.GetBonusToEndFreeSpin().Triggered += OnBonusPickFinished;
        }

        private void OnBonusPickFinished(Event obj)
        {
            RemoveStickyObjects();
        }

        /// <summary>
        /// Any reel acceleration clears every overlay and both position maps. The reel index
        /// argument is ignored.
        /// </summary>
        private void ReelEngineOnReelAccelerated(int obj)
        {
            RemoveStickyObjects();
        }

        private void RemoveStickyObjects()
        {
            // Removes all children of the first scatter overlay's parent, so every overlay sharing
            // that holder goes at once. The scatter position map is cleared too, so the next call
            // rescans the reels.
            if (!_existingScatIcons.IsNullOrEmpty())
            {
                var firstElement = _existingScatIcons.First().Value;
                var existingParentNode = firstElement.Parent as ContainerNode;
                existingParentNode.RemoveAllChildren();
                _existingScatIcons.Clear();
                _scatPositionsOnReels.Clear();
            }
            
            if (_existingStickyIconsByPosition.IsNullOrEmpty())
            {
                return;
            }
            var firstUiConstructor = _existingStickyIconsByPosition.First().Value;
            var parentNode = firstUiConstructor.Parent as ContainerNode;
            // Unlike the scatter branch, a missing parent here only skips the node removal, and
            // the maps are still cleared.
            if (parentNode != null)
            {
                parentNode.RemoveAllChildren();
            }
            
            _existingStickyIconsByPosition.Clear();
            // Clearing the kite positions makes the next StickIconsAsync or restore call re-read
            // them from the current spin.
            _kitePositionsOnReels.Clear();
        }

        private void GetKitePositionsOnReels()
        {
            for (var columnIndex = 0; columnIndex < _spinResponseProvider.Current.ViewReels.Count; columnIndex++)
            {
                var reel = _spinResponseProvider.Current.ViewReels[columnIndex];
                for (var rowIndex = 0; rowIndex < reel.Count; rowIndex++)
                {
                    var symbolIndex = reel[rowIndex];
                    if (!_config.KiteIds.Contains(symbolIndex))
                    {
                        continue;
                    }

                    // Converts column and row into a position index, with 5 as the third argument.
                    // Dictionary.Add throws on a repeated key, which the callers' emptiness check
                    // keeps from happening.
                    var index = _iconPositionIndexProvider.GetIconPositionIndex(columnIndex, rowIndex, 5);
                    _kitePositionsOnReels.Add(index, false);
                }
            }
        }

        /// <summary>
        /// The label is the bet value times the icon price from the start response, shortened. For
        /// example, a bet of 2 and a price of 5 give 10 before formatting.
        /// </summary>
        private string GetIconPrice(int iconId)
        {
            var bonusIconsList = _startGameResponseProvider.Response;
            var iconPrice = bonusIconsList.GetIconPrice(iconId);
            return (_spinResponseProvider.Current.Bet.Value * iconPrice).ToShortenedStringDigitsEx();
        }

        private void GetScatPositionsOnReels()
        {
            for (var columnIndex = 0; columnIndex < _spinResponseProvider.Current.ViewReels.Count; columnIndex++)
            {
                var reel = _spinResponseProvider.Current.ViewReels[columnIndex];
                for (var rowIndex = 0; rowIndex < reel.Count; rowIndex++)
                {
                    var symbolIndex = reel[rowIndex];
                    if (!_config.ScatterIconIds.Contains(symbolIndex))
                    {
                        continue;
                    }

                    var index = _iconPositionIndexProvider.GetIconPositionIndex(columnIndex, rowIndex, 5);
                    // Stores the icon id itself, so GetIconPrice can price each scatter
                    // separately.
                    _scatPositionsOnReels.Add(index, symbolIndex);
                }
            }
        }

        /// <summary>
        /// Scans every column, using the first column's row count for all of them, and returns true
        /// at the first dragon id.
        /// </summary>
        private bool IsDragonKiteOnReels()
        {
            for (var columnIndex = 0; columnIndex < _spinResponseProvider.Current.ViewReels.Count; columnIndex++)
            {
                for (var rowIndex = 0; rowIndex < _spinResponseProvider.Current.ViewReels.First().Count; rowIndex++)
                {
                    if (_config.DragonIds.Contains(_spinResponseProvider.Current.ViewReels[columnIndex][rowIndex]))
                    {
                        return true;
                    }
                }
            }

            return false;
        }
        
        /// <summary>
        /// Looks the overlay up by position index, which throws if no control was stored for it. It
        /// then sets the text and returns the state-change task for the caller to await.
        /// </summary>
        private Task RunTransitionAnimation(int newIconPositionIndexes, String displayValue, string state, CancellationToken token)
        {
            var mvControl = _existingStickyIconsByPosition[newIconPositionIndexes];
            mvControl.ChangeText(displayValue);
            return mvControl.SetState(state, token);
        }

        /// <summary>
        /// Every scatter overlay is set to the same ScatterState. Only the text differs, taken from
        /// its price.
        /// </summary>
        private Task RunScatTransitionAnitation(List<Slot322StickyIconUiControl> stickyIconObjects, int index, String displayValue, CancellationToken token)
        {
            var mvControl = stickyIconObjects[index];
            mvControl.ChangeText(displayValue);
            return mvControl.SetState(ScatterState, token);
        }

        /// <summary>
        /// Takes the first unused entry in dictionary enumeration order and marks it used. For
        /// example, {3:true, 7:false, 12:false} returns 7 and sets that entry to true.
        /// </summary>
        private int GetNewPositionIndexes()
        {
            var notUsedIconPositionIndex = _kitePositionsOnReels
                .FirstOrDefault(i => !i.Value);

            _kitePositionsOnReels[notUsedIconPositionIndex.Key] = true;
            return notUsedIconPositionIndex.Key;
        }

        private async Task LoadAndAnimateStickyObjectsAsync(CancellationToken token)
        {
            // One overlay is requested per scatter position, in the order of the map's keys.
            var scatStickyIconUi =
                await _stickyIconLoader.LoadStickyIconsAsync<Slot322StickyIconUiControl>(_scatPositionsOnReels.Keys.ToList(),
                    token).WithCancellation(token);
            // The scatter sound plays once per call, before any overlay changes state.
            _slotSceneProvider.SoundScene.FindById<ControlNode>("icon_27_sound").ExtractSound().PlaySound();
            for (var index = 0; index < scatStickyIconUi.Count; index++)
            {
                // The state-change tasks are not awaited, so this method finishes once loading is
                // done. Control i is paired with map entry i, which relies on the loader keeping
                // input order.
                RunScatTransitionAnitation(scatStickyIconUi, index, GetIconPrice(_scatPositionsOnReels.ElementAt(index).Value), token);
                _existingScatIcons.Add(_scatPositionsOnReels.ElementAt(index).Key, scatStickyIconUi[index]);
            }
        }

        private async Task LoadAndSaveStickyObjectsAsync(IList<int> stickyPositions, CancellationToken token)
        {
            var stickyIconObjects =
                await _stickyIconLoader.LoadStickyIconsAsync<Slot322StickyIconUiControl>(stickyPositions, token).WithCancellation(token);
            SaveStickyIcons(stickyPositions, stickyIconObjects);
        }

        /// <summary>
        /// Pairs positions and controls by index. After a cancelled load the loader returns an
        /// empty list, so nothing is stored and a later call loads again.
        /// </summary>
        private void SaveStickyIcons(IList<int> positionIndexList, List<Slot322StickyIconUiControl> stickyIconObjects)
        {
            for (var index = 0; index < stickyIconObjects.Count; index++)
            {
                _existingStickyIconsByPosition.Add(positionIndexList[index], stickyIconObjects[index]);
            }
        }
    }
}
