/*
 * Manages the sticky icons shown during re-spins: as each reel stops, icons picked by the icons
 * data provider are loaded as separate scene objects over the reels, the reel entities under them
 * are hidden, and the objects are queued as pending. StickIconsAsync then plays the win phases for
 * the pending icons through the action launcher, and UnStickIcons disposes every sticky object and
 * shows all reel entities again. SetEngines must run before Initialize, which subscribes to reel
 * stops and scene activity; Dispose removes those subscriptions. Two small providers at the end
 * turn the current spin response into re-spin win, jackpot and count values for the end popup.
 */
using System;
using System.Threading;
using System.Linq;
using System.Collections.Generic;
using System.Threading.Tasks;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Components;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using Monosyne.Scene.V3;
using Monosyne.Ext;
using Monosyne.Entities;
using Slots.Common.API.Model;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups.ReSpins.Data.End;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot242.Sticky;
using TelmeRia.Slot.Slot.Slot287.Banks;
using TelmeRia.Slot.Slot.Slot287.Config;
using Slots.Common.Machines.Resources;
using Slots.Common.Screen;
using Slots.Common.Utils;
using Slots.Common.StagesBase;
using XLog;

namespace TelmeRia.Slot.Slot.Slot287.ReSpins
{
    internal class Slot287StickyIconProcessor : ISlot242StickyProcessor
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(Slot287StickyIconProcessor));

        private const string PriceTextName = "coin_txt";

        private readonly IStageHolder _stageHolder;
        private readonly Slot287CommonConfig _config;
        private readonly ISlotSceneProvider _sceneProvider;
        private readonly Slot287IconsDataProvider _iconsProvider;
        private readonly IStartGameResponseProvider _startResponse;
        private readonly IResponseProvider<SpinResponse> _spinResponse;
        private readonly Slot287BankIconController _bankController;
        private readonly ISlotUiControlFactory _slotUiControlFactory;
        private readonly Slot287BankIconController _bankIconController;
        private readonly Slot287StickyIconController _controller;
        private readonly IMultiEngineSlotParams _multiParams;
        private readonly Slot287BetProvider _betProvider;
        private readonly ActionLauncher _actionLauncher;
        private readonly IMultiReelEngine _engines;

        /// <summary>
        /// One reel engine per line: the processor looks up engines, holders and entities by an
        /// icon's Line, and by an icon's Reel within that engine.
        /// </summary>
        private IList<ReelEngine> _rotationEngines;
        /// <summary>
        /// Filled in Initialize with one holder for each engine index that is not a regular engine,
        /// in engine order, and indexed later by line.
        /// </summary>
        private readonly List<ContainerNode> _stickyHolders = new List<ContainerNode>();
        private readonly Slot242StickedIconComparer _overlayIconsAnimationComparer = new Slot242StickedIconComparer();
        /// <summary>
        /// Icons loaded on reel stops that have not yet gone through StickIconsAsync.
        /// </summary>
        private List<Slot242StickedIcon> _iconsToStick = new List<Slot242StickedIcon>();
        /// <summary>
        /// Icons already settled; the bank controller animation getters receive this list by ref
        /// and may replace it.
        /// </summary>
        private List<Slot242StickedIcon> _stickedIcons = new List<Slot242StickedIcon>();

        public Slot287StickyIconProcessor(
            ISlotSceneProvider sceneProvider,
            Slot287IconsDataProvider iconsProvider,
            IStageHolder stageHolder,
            Slot287BankIconController bankIconController,
            Slot287CommonConfig config,
            IMultiEngineSlotParams multiParams,
            ISlotUiControlFactory slotUiControlFactory,
            Slot287StickyIconController controller,
            IMultiReelEngine engines,
            ActionLauncher actionLauncher,
            Slot287BankIconController bankController,
            Slot287BetProvider betProvider,
            IStartGameResponseProvider startResponse,
            IResponseProvider<SpinResponse> spinResponse)
        {
            _slotUiControlFactory = slotUiControlFactory;
            _bankIconController = bankIconController;
            _actionLauncher = actionLauncher;
            _bankController = bankController;
            _sceneProvider = sceneProvider;
            _iconsProvider = iconsProvider;
            _startResponse = startResponse;
            _spinResponse = spinResponse;
            _betProvider = betProvider;
            _stageHolder = stageHolder;
            _multiParams = multiParams;
            _controller = controller;
            _engines = engines;
            _config = config;
        }

        public void SetEngines(IList<ReelEngine> engines)
        {
            _rotationEngines = engines;
        }

        public void Initialize()
        {
            // Needs SetEngines to have run first, otherwise _rotationEngines is null here.
            for (var i = 0; i < _rotationEngines.Count; i++)
            {
                if (!_config.RegularEngineIndexes.Contains(i))
                {
                    var holderName = _multiParams.Params[i].ResourceConvention.AnimIconHolderName;
                    // The holder name from the resource convention is a format string filled with
                    // the engine index.
                    var holder = _sceneProvider.SlotScene.BfSearch<ContainerNode>(string.Format(holderName, i));
                    _stickyHolders.Add(holder);
                }
            }

            // Only the first engine's stops are observed; each stop queues the icons of that reel
            // across all lines.
            _rotationEngines.First().ReelStoped += OnRespinReelStopped;

            _sceneProvider.GameScene.ActiveChanged += OnActiveChanged;
        }

        public void InitPigCounters()
        {
            _controller.InitCounters();
        }

        private void OnActiveChanged(GameComponent pulser)
        {
            // Freezes running sticky animations while the game scene is inactive and resumes them
            // when it becomes active again.
            _actionLauncher.Pause = !pulser.Active;
        }

        private void OnRespinReelStopped(int reelIndex)
        {
            PreStickIcons(reelIndex);
        }

        private void SetIconPrice(Slot242StickedIcon icon)
        {
            // Price from the paytable: first prize times the current bet.
            if (_startResponse.Response.Paytable.TryGetValue(icon.Icon.DrawableIndex, out var item))
            {
                var price = item.Prizes.First() * _betProvider.GetBet();
                SetIconPrice(icon, price);
            }

            // A dynamic icon at the same position overrides the paytable price, since it is
            // applied second.
            var dynamicIcons = _spinResponse.Current.GetDynamicIcons();
            var position = icon.Icon.Line * _config.ReelCount + icon.Icon.Reel;
            var dynamicIcon = dynamicIcons.FirstOrDefault(x => x.position == position);
            if (dynamicIcon != null)
            {
                var price = dynamicIcon.value * _betProvider.GetBet();
                SetIconPrice(icon, price);
            }
        }

        private void SetIconPrice(Slot242StickedIcon icon, double price)
        {
            // Every text node with this id in the icon scene gets the shortened price, and the raw
            // value is kept on the icon.
            icon.IconScene.FindAllById<AbstractTextRendererNode>(PriceTextName)
                .ForEach(x => x.TextRenderer.Text = price.ToShortenedStringEx());
            icon.Price = price;
        }

        /// <summary>
        /// Async void, so callers cannot await it; the restored icons join the settled list only
        /// once their objects have loaded.
        /// </summary>
        public async void RestoreStickedIcons()
        {
            var icons = await GetIconsToStickAsync(-1);
            _stickedIcons.AddRange(icons);
        }

        /// <summary>
        /// Async void as well: the new icons join the pending list only after loading finishes, so
        /// StickIconsAsync called earlier will not see them.
        /// </summary>
        public async void PreStickIcons(int reel)
        {
            var iconsToStick = await GetIconsToStickAsync(reel);
            _iconsToStick.AddRange(iconsToStick);
        }


        /// <summary>
        /// A reel of -1 (or any negative value) means every reel, used when restoring; a reel index
        /// from 0 means one live reel stop, which plays sounds and the "anim" state instead of
        /// "show".
        /// </summary>
        private async Task<IList<Slot242StickedIcon>> GetIconsToStickAsync(int reel)
        {
            var iconsToStick = new List<Slot242StickedIcon>();

            // Taken once so that a stage cancelled mid-load stops all later object loads.
            var stageCancellationToken = _stageHolder.CurrentStage.StageCancellationToken;
            if (stageCancellationToken.IsCancellationRequested)
            {
                return iconsToStick;
            }

            // Falls back to the start-game spin response when no spin has happened yet, as on
            // restore.
            var data = _spinResponse.Current ?? _startResponse.Response.SpinResponse;
            iconsToStick = _iconsProvider.GetIcons(
                    data,
                    _bankController.IsPigIcon)
                .Select(x => new Slot242StickedIcon(x))
                .ToList();

            if (iconsToStick.Count == 0)
            {
                return iconsToStick;
            }

            iconsToStick = iconsToStick
                .Where(x => reel < 0 || x.Icon.Reel == reel)
                .ToList();
            // Drops icons already settled or already pending, matched by the sticky comparer, so
            // repeated stops never load an icon twice.
            iconsToStick = iconsToStick.Except(_stickedIcons, _overlayIconsAnimationComparer)
                .Except(_iconsToStick, _overlayIconsAnimationComparer)
                .ToList();

            if (iconsToStick.Count == 0)
            {
                return iconsToStick;
            }

            if (reel >= 0)
            {
                var blackIcons = _iconsProvider.GetBlackIcons(iconsToStick);
                // The emerald sound choice depends on whether any of the new icons is black.
                _controller.PlayEmeraldSound(blackIcons.Count > 0);
            }

            // Hidden before loading, so the reel entity and its sticky replacement are never shown
            // together.
            HideEntities(iconsToStick);

            var iconsByReels = iconsToStick.GroupBy(x => x.Icon.Line);
            try
            {
                foreach (var iconByReels in iconsByReels)
                {
                    var line = iconByReels.Key;
                    var rotationEngine = _rotationEngines.ElementAt(line);
                    foreach (var icon in iconByReels)
                    {
                        var iconName = _bankController.GetPigName(icon);
                        var root = await LoadStickyObjectAsync(
                            iconName,
                            rotationEngine,
                            icon.Icon.Reel,
                            line,
                            stageCancellationToken);
                        // The loaded root wraps the icon scene as its first child.
                        icon.IconScene = root.Children[0] as ControlNode;
                        SetIconPrice(icon);
                        // Resetting to "default" before the target state makes the "anim" or
                        // "show" event start from a known state.
                        icon.IconScene.PostStateMachineEvent("default");
                        icon.IconScene.PostStateMachineEvent(reel >= 0 ? "anim" : "show");
                    }
                }
            }
            catch (OperationCanceledException)
            {
                // On cancellation only icons whose scene already loaded are returned; the rest are
                // dropped from the result.
                iconsToStick = iconsToStick.Where(x => x.IconScene != null).ToList();
            }

            return iconsToStick;
        }

        private void HideEntities(List<Slot242StickedIcon> icons)
        {
            foreach (var icon in icons)
            {
                var reelEngine = _rotationEngines.ElementAt(icon.Icon.Line);
                // Row 0 of the icon's reel in the engine for its line, matching where
                // LoadStickyObjectAsync places the sticky object.
                var entity = reelEngine.GetForceStopedEntity(icon.Icon.Reel, 0);
                if (entity != null)
                {
                    reelEngine.SetVisible(entity, false);
                }
            }
        }

        private void ShowAllEntities()
        {
            // Returns quietly when UnStickIcons runs before SetEngines or with no engines.
            if (_rotationEngines.IsNullOrEmpty())
            {
                return;
            }

            foreach (var reelEngine in _rotationEngines)
            {
                foreach (var entity in reelEngine.EntitiesEngine.GetAllEntities().Array)
                {
                    reelEngine.SetVisible(entity, true);
                }
            }
        }

        public async Task StickIconsAsync()
        {
            try
            {
                if (_iconsToStick.Count == 0)
                {
                    return;
                }

                // Sorting first makes the animation phases below run in board-position order.
                _iconsToStick = _iconsProvider.SortByPosition(_iconsToStick);

                var plusSpinIcons = _iconsProvider.GetPlusSpinIcons(_iconsToStick);
                var greenIcons = _iconsProvider.GetGreenIcons(_iconsToStick);
                var blackIcons = _iconsProvider.GetBlackIcons(_iconsToStick);
                var bankIcons = _iconsProvider.GetBankIcons(_iconsToStick);

                // Phases run strictly one after another in this order; any missing phase becomes a
                // zero-length empty action so the sequence shape stays fixed.
                var preWin = GetPreWinAnimation(_iconsToStick, bankIcons) ?? new EmptyIntervalAction(0);
                var bankWin = _bankController.GetBankPigAnimation(ref _stickedIcons, bankIcons) ?? new EmptyIntervalAction(0);
                var plusSpin = _bankController.GetPlusSpinPigAnimation(ref _stickedIcons, plusSpinIcons) ?? new EmptyIntervalAction(0);
                var copperPigWin = _bankController.GetCopperPigAnimation(ref _stickedIcons, greenIcons) ?? new EmptyIntervalAction(0);
                var redPigWin = _bankController.GetRedPigAnimation(ref _stickedIcons, blackIcons) ?? new EmptyIntervalAction(0);

                var sequence = new SequenceInterval(preWin, bankWin, plusSpin, copperPigWin, redPigWin);
                await _actionLauncher.StartActionAsync(sequence);
                // Cleared only after the whole sequence finishes; if anything throws, the error is
                // logged and the pending icons stay queued.
                _iconsToStick.Clear();
            }
            catch (System.Exception ex)
            {
                Log.Error(ex.Message);
            }
        }

        public AbstractIntervalAction GetBankPigIconsWinAnimation()
        {
            // Reads the current spin response only, with no start-game fallback, so a spin
            // response must already exist.
            var bankIcons = _iconsProvider.GetIcons(_spinResponse.Current, _bankIconController.IsBankPigIcon);
            if (bankIcons.Count == 0)
            {
                return new EmptyIntervalAction(0);
            }

            var animations = bankIcons
                .Select(x => GetStartIconAnimation(_engines.ReelEngines.First(), x, "anim"))
                .ToList();
            animations.Add(_controller.GetBankWinSoundAction());
            return new ParallelInterval(animations);
        }

        public AbstractIntervalAction GetStartIconAnimation(ReelEngine reelEngine, IconIndex icon, string animation)
        {
            // The wait action ends only when the animation completion callback sets Skip, so the
            // series lasts as long as the reel animation.
            var waitAction = new WaitAction();
            var animAction = new FuncIntervalAction(() =>
            {
                // The entity is looked up when the action runs, not when it is built, so it
                // reflects the reel state at play time.
                var entity = reelEngine.GetForceStopedEntity(icon.Reel, icon.Line);
                reelEngine.StartAnimation(entity, animation,
                    () => { waitAction.Skip = true; });
            }, true);

            return new SeriesAction(animAction, waitAction);
        }

        public void UpdatePigCounters()
        {
            // Same fallback as GetIconsToStickAsync, letting counters update on restore before any
            // spin.
            var data = _spinResponse.Current ?? _startResponse.Response.SpinResponse;
            _controller.UpdateCounters(data);
        }

        private AbstractIntervalAction GetPreWinAnimation(List<Slot242StickedIcon> icons, List<Slot242StickedIcon> bankIcons)
        {
            var animations = new List<AbstractIntervalAction>();

            // Bank icons get their own phase, so they are excluded here; this Except uses the icon
            // type's default equality, not the sticky comparer.
            var filteredIcons = icons.Except(bankIcons).ToList();
            if (filteredIcons.Count == 0)
            {
                // An empty list yields an empty action and skips the emerald sound.
                return new EmptyIntervalAction(0);
            }

            var blackIcons = _iconsProvider.GetBlackIcons(filteredIcons);
            animations.Add(_controller.GetEmeraldSoundAction(blackIcons.Count > 0) ?? new EmptyIntervalAction(0));

            foreach (var iconAnimationObject in filteredIcons)
            {
                // Icons whose scene has no "additional_win" animation contribute a zero-length
                // empty action.
                animations.Add(iconAnimationObject.IconScene.GetAnimation("additional_win") ?? new EmptyIntervalAction(0));
            }

            return new ParallelInterval(animations);
        }

        public AbstractIntervalAction GetWinAnimation()
        {
            var animations = new List<AbstractIntervalAction>();
            // Only settled icons are included; icons whose scene has no "win" animation are
            // skipped.
            foreach (var iconAnimationObject in _stickedIcons)
            {
                var animation = iconAnimationObject.IconScene.GetAnimation("win");
                if (animation != null)
                {
                    animations.Add(animation);
                }
            }

            // The re-spin end sound, when present, plays in parallel with the icon win animations.
            if (_controller.GetRespinEndSoundAction() != null)
            {
                animations.Add(_controller.GetRespinEndSoundAction());
            }

            return new ParallelInterval(animations);
        }

        private async Task<AbstractNode> LoadStickyObjectAsync(string iconName, ReelEngine engine, int reelIndex, int lineIndex, CancellationToken token)
        {
            // Loading honours the stage token, so cancellation surfaces as
            // OperationCanceledException in GetIconsToStickAsync.
            var root = await _slotUiControlFactory.CreateAndInitializeAsync<Slot287StickyUiControl>(token, iconName);
            // Placed at row 0 of the given reel, since each line has its own engine with its own
            // row.
            root.TransformModel.Position = engine.GetIconPositionOnReels(reelIndex, 0);
            _stickyHolders[lineIndex].AddChild(root);
            return root;
        }

        public void UnStickIcons()
        {
            // Disposes the scene objects of both pending and settled icons before emptying the
            // lists, then makes every reel entity visible again.
            _iconsToStick.ForEach(x => x.IconScene.RemoveFromParentAndDispose());
            _iconsToStick.Clear();
            _stickedIcons.ForEach(x => x.IconScene.RemoveFromParentAndDispose());
            _stickedIcons.Clear();

            ShowAllEntities();
        }

        public void Dispose()
        {
            // Guards against Dispose running before SetEngines.
            if (_rotationEngines != null)
            {
                _rotationEngines.First().ReelStoped -= OnRespinReelStopped;
            }

            if (_sceneProvider?.GameScene != null)
            {
                _sceneProvider.GameScene.ActiveChanged -= OnActiveChanged;
            }

            // Disposes the launcher this processor received through its constructor.
            _actionLauncher?.Dispose();
        }
    }

    internal class Slot382EndReSpinsPopupDataProvider : IEndReSpinsPopupDataProvider
    {
        private readonly Slot382RespinWinDataProvider _dataProvider;
        
        public Slot382EndReSpinsPopupDataProvider(Slot382RespinWinDataProvider dataProvider)
        {
            _dataProvider = dataProvider;
        }
        
        public EndReSpinPopupDto GetPopupData()
        {
            // The popup total adds the red pig re-spin win and any jackpot win; the count is the
            // response's total re-spins.
            return new EndReSpinPopupDto(_dataProvider.GetRespinWin() + _dataProvider.GetJackpotWin(), _dataProvider.GetTotalReSpinCount());
        }
    }
    
    internal class Slot382RespinWinDataProvider
    {
        private readonly IResponseProvider<SpinResponse> _spinResponse;
        private readonly Slot287IconsDataProvider _iconsProvider;
        private readonly Slot287RespinsConfig _respinConfig;
        private readonly Slot287CommonConfig _commonConfig;
        private readonly Slot287BetProvider _betProvider;

        /// <summary>
        /// True only when the global progress exactly equals its configured maximum.
        /// </summary>
        private bool IsOnSuperRespins => CurrentProgress == _commonConfig.ProgressMaxSize;

        private int CurrentProgress => _spinResponse.Current.GetProgressValue(_commonConfig.GlobalProgressId);

        public Slot382RespinWinDataProvider(
            IResponseProvider<SpinResponse> spinResponse,
            Slot287IconsDataProvider iconsProvider,
            Slot287BetProvider betProvider,
            Slot287CommonConfig commonConfig,
            Slot287RespinsConfig respinConfig)
        {
            _iconsProvider = iconsProvider;
            _spinResponse = spinResponse;
            _commonConfig = commonConfig;
            _respinConfig = respinConfig;
            _betProvider = betProvider;
        }

        public int GetTotalReSpinCount()
        {
            return _spinResponse.Current.TotalReSpins;
        }

        public long GetRespinWin()
        {
            var bet = _betProvider.GetBet();
            // The red pig win is computed by the icons provider from the current response at the
            // current bet.
            return _iconsProvider.GetRedPigWin(_spinResponse.Current, bet);
        }

        public long GetJackpotWin()
        {
            // Returns 0 unless the current response carries the named communal jackpot feature.
            if (_spinResponse.Current.IsFeatureExists("COMMUNAL_JACKPOT_FEATURE"))
            {
                // The long cast drops any fractional part, e.g. 1234.9 becomes 1234.
                return (long)_spinResponse.Current.GetSocialJackpotFeature().JackpotWin;
            }
            return 0;
        }
    }
}
