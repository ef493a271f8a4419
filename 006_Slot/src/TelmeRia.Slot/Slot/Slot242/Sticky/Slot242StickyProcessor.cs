/*
 * Keeps two lists of pig icons for the respin lines. The first holds pigs queued by PreStickIcons,
 * whose scenes are already loaded and priced. The second holds pigs already stuck. StickIconsAsync
 * sorts the queued pigs by position and hands them to the pig processor controller in four groups,
 * played one after another. It passes the stuck list by reference, so those processors can change
 * it. Each pig hides the matching reel entity on its line's engine and shows its own scene in that
 * line's sticky holder. UnStickIcons disposes the scenes and shows the entities again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot242.PigProcessors;
using TelmeRia.Slot.SlotCommon.Slot242;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot242.Sticky
{
    /// <summary>
    /// The pigs of slot 242's respins: each pig landed on a respin line (an engine a line) gets its scene over the reels
    /// with its price (its pay table prize, or its dynamic value, times the bet), and the pig processors play the bank,
    /// plus spin, copper and red pigs in turn (as 287's sticky icon processor, written after it).
    /// </summary>
    internal class Slot242StickyProcessor : ISlot242StickyProcessor
    {
        /// <summary>
        /// Id of the text nodes in a pig scene that show its price.
        /// </summary>
        private const string PriceTextName = "coin_txt";

        private readonly Slot242Config _config;
        private readonly Slot242PigProcessorController _pigs;
        private readonly ISlotSceneProvider _sceneProvider;
        private readonly IMultiEngineSlotParams _multiParams;
        private readonly ISlotUiControlFactory _uiControlFactory;
        private readonly IResponseProvider<SpinResponse> _spinResponse;
        private readonly IStartGameResponseProvider _startResponse;
        private readonly IStageHolder _stageHolder;
        private readonly IBetManagerProvider _betManagerProvider;
        private readonly IMultiReelEngine _engines;
        private readonly ActionLauncher _actionLauncher;

        /// <summary>
        /// Two pigs count as the same when they share a reel and line, so a cell never gets a
        /// second sticky scene while its pig is queued or stuck.
        /// </summary>
        private readonly Slot242StickedIconComparer _comparer = new Slot242StickedIconComparer();
        /// <summary>
        /// One holder per non-regular engine, in engine order; it is indexed later by the pig's
        /// line.
        /// </summary>
        private readonly List<ContainerNode> _stickyHolders = new List<ContainerNode>();
        private IList<ReelEngine> _rotationEngines = new List<ReelEngine>();
        /// <summary>
        /// Queued pigs whose scenes are loaded but not yet played; both lists are cleared by
        /// InitPigCounters and UnStickIcons.
        /// </summary>
        private List<Slot242StickedIcon> _iconsToStick = new List<Slot242StickedIcon>();
        private List<Slot242StickedIcon> _stickedIcons = new List<Slot242StickedIcon>();

        public Slot242StickyProcessor(Slot242Config config, Slot242PigProcessorController pigs, ISlotSceneProvider sceneProvider,
            IMultiEngineSlotParams multiParams, ISlotUiControlFactory uiControlFactory, IResponseProvider<SpinResponse> spinResponse,
            IStartGameResponseProvider startResponse, IStageHolder stageHolder, IBetManagerProvider betManagerProvider,
            IMultiReelEngine engines, ActionLauncher actionLauncher)
        {
            _config = config;
            _pigs = pigs;
            _sceneProvider = sceneProvider;
            _multiParams = multiParams;
            _uiControlFactory = uiControlFactory;
            _spinResponse = spinResponse;
            _startResponse = startResponse;
            _stageHolder = stageHolder;
            _betManagerProvider = betManagerProvider;
            _engines = engines;
            _actionLauncher = actionLauncher;
        }

        /// <summary>The respin lines' engines (one a line) and the holders their pigs' scenes go in.</summary>
        public void Initialize(IList<ReelEngine> rotationEngines)
        {
            _rotationEngines = rotationEngines;
            for (var i = 0; i < _multiParams.Params.Count; i++)
            {
                if (i != _config.Regular.RegularEngineIndex)
                {
                    // The holder name is the engine's resource convention formatted with the
                    // engine index i, so each respin line engine finds its own holder.
                    var holderName = string.Format(_multiParams.Params[i].ResourceConvention.AnimIconHolderName, i);
                    _stickyHolders.Add(_sceneProvider.SlotScene.BfSearch<ContainerNode>(holderName));
                }
            }
        }

        public void InitPigCounters()
        {
            _iconsToStick.Clear();
            _stickedIcons.Clear();
        }

        public async void PreStickIcons(int reel = -1)
        {
            // Reel -1 takes pigs from every reel; a reel number limits the search to that reel.
            _iconsToStick.AddRange(await GetIconsToStickAsync(reel));
        }

        public async Task StickIconsAsync()
        {
            // With no queued pigs, no sequence is built and nothing plays.
            if (_iconsToStick.Count == 0)
            {
                return;
            }

            // Sorted line by line, then reel by reel; the filters below keep that order within
            // each group.
            var icons = _iconsToStick.SortByPosition();
            // The four groups play in sequence: bank pigs, plus-spin pigs, copper pigs (the copper
            // and copper plus-spin ranges), then red pigs (the red and red plus-spin ranges).
            var sequence = new SequenceInterval(
                _pigs.GetBankPigAnimation(ref _stickedIcons, Of(icons, _config.Respins.BankPigIcons)),
                _pigs.GetPlusSpinPigAnimation(ref _stickedIcons, icons.Where(x => _pigs.IsPlusSpinIcon(x.Icon.DrawableIndex)).ToList()),
                _pigs.GetCopperPigAnimation(ref _stickedIcons, Of(icons, _config.Respins.CopperPigIcons, _config.Respins.CopperPlusSpinPigIcons)),
                _pigs.GetRedPigAnimation(ref _stickedIcons, Of(icons, _config.Respins.RedPigIcons, _config.Respins.RedPigPlusSpinIcons)));
            // Cleared before the animation is awaited, so pigs queued while it plays wait for the
            // next call instead of playing twice.
            _iconsToStick.Clear();
            await _actionLauncher.StartActionAsync(sequence);
        }

        /// <summary>The bank pigs of the regular reels play their animation (before the super jackpot is shown).</summary>
        public AbstractIntervalAction GetBankPigIconsWinAnimation()
        {
            var engine = _engines.ReelEngines[_config.Regular.RegularEngineIndex];
            // Reads the current response's view with the bank pig filter. Each animation starts on
            // the regular engine's force-stopped entity at the pig's reel and line, and only when
            // its interval runs.
            var animations = GetIcons(_spinResponse.Current, _pigs.IsBankPigIcon)
                .Select(icon => (AbstractIntervalAction)new FuncIntervalAction(() =>
                    engine.StartAnimation(engine.GetForceStopedEntity(icon.Reel, icon.Line), "anim", null)))
                .ToList();
            // With no bank pig, a zero-length empty action is returned.
            return animations.Count == 0 ? new EmptyIntervalAction(0) : new ParallelInterval(animations);
        }

        public AbstractIntervalAction GetWinAnimation()
        {
            // Stuck pigs with no scene or no win animation are skipped.
            var animations = _stickedIcons.Select(x => x.IconScene?.GetAnimation("win")).Where(x => x != null).ToList();
            return animations.Count == 0 ? new EmptyIntervalAction(0) : new ParallelInterval(animations);
        }

        public void UnStickIcons()
        {
            // Pigs in both lists are disposed, since queued pigs already own loaded scenes.
            _iconsToStick.Concat(_stickedIcons).ToList().ForEach(x => x.IconScene?.RemoveFromParentAndDispose());
            _iconsToStick.Clear();
            _stickedIcons.Clear();
            // Every entity of every respin line engine is made visible again, undoing the hiding
            // done when the pigs were queued.
            foreach (var engine in _rotationEngines)
            {
                foreach (var entity in engine.EntitiesEngine.GetAllEntities().Array)
                {
                    engine.SetVisible(entity, true);
                }
            }
        }

        private async Task<List<Slot242StickedIcon>> GetIconsToStickAsync(int reel)
        {
            var token = _stageHolder.CurrentStage.StageCancellationToken;
            var icons = GetIcons(_spinResponse.Current ?? _startResponse.Response.SpinResponse, _pigs.IsPigIcon)
                .Where(x => reel < 0 || x.Reel == reel)
                .Select(x => new Slot242StickedIcon(x))
                .Except(_stickedIcons, _comparer)
                .Except(_iconsToStick, _comparer)
                .ToList();
            // A cancelled stage, no new pigs or no respin line engines gives an empty list, and
            // nothing is loaded.
            if (token.IsCancellationRequested || icons.Count == 0 || _rotationEngines.Count == 0)
            {
                return new List<Slot242StickedIcon>();
            }

            try
            {
                foreach (var icon in icons)
                {
                    // Each respin line engine shows one row, so the pig's line picks the engine
                    // and the pig's reel on row 0 is the entity hidden under the sticky scene.
                    var engine = _rotationEngines[icon.Icon.Line];
                    var entity = engine.GetForceStopedEntity(icon.Icon.Reel, 0);
                    if (entity != null)
                    {
                        engine.SetVisible(entity, false);
                    }

                    icon.IconScene = await LoadStickyObjectAsync(_pigs.GetPigName(icon), engine, icon.Icon, token);
                    SetIconPrice(icon);
                    // A pig found for one reel plays "anim"; a search over the whole view plays
                    // "show".
                    icon.IconScene.PostStateMachineEvent(reel >= 0 ? "anim" : "show");
                }
            }
            catch (OperationCanceledException)
            {
                // On cancellation only pigs whose scene was assigned are kept, so no queued pig is
                // left without a scene.
                icons = icons.Where(x => x.IconScene != null).ToList();
            }

            return icons;
        }

        private async Task<ControlNode> LoadStickyObjectAsync(string pigName, ReelEngine engine, IconIndex icon, CancellationToken token)
        {
            // The pig name fills in the scene resource name of Slot242StickyUiControl.
            var root = await _uiControlFactory.CreateAndInitializeAsync<Slot242StickyUiControl>(token, pigName);
            // Placed at the engine's position for the pig's reel on row 0, then added to the
            // holder of the pig's line.
            root.TransformModel.Position = engine.GetIconPositionOnReels(icon.Reel, 0);
            _stickyHolders[icon.Line].AddChild(root);
            // Returns the first child when it is a control node, else the root itself.
            return root.Children.FirstOrDefault() as ControlNode ?? root;
        }

        private void SetIconPrice(Slot242StickedIcon icon)
        {
            var bet = _betManagerProvider.BetManager.FeatureValue;
            // The pay table's first prize times the feature bet gives the base price. With no pay
            // table entry or no prizes, the price keeps its value, which is zero for a new pig.
            if (_startResponse.Response.Paytable.TryGetValue(icon.Icon.DrawableIndex, out var item) && item.Prizes.Count > 0)
            {
                icon.Price = item.Prizes.First() * bet;
            }

            var position = icon.Icon.Line * _config.Regular.ReelCount + icon.Icon.Reel;
            var dynamicIcon = _spinResponse.Current?.GetDynamicIcons().FirstOrDefault(x => x.position == position);
            if (dynamicIcon != null)
            {
                icon.Price = dynamicIcon.value * bet;
            }

            // Every price text node of the scene gets the shortened form of the price.
            icon.IconScene.FindAllById<AbstractTextRendererNode>(PriceTextName).ForEach(x => x.TextRenderer.Text = icon.Price.ToShortenedStringEx());
        }

        private static List<IconIndex> GetIcons(SpinResponse response, Func<int, bool> filter)
        {
            var icons = new List<IconIndex>();
            // Scans reel by reel, then line by line; a null response or null view reels gives an
            // empty list.
            for (var reel = 0; reel < (response?.ViewReels?.Count ?? 0); reel++)
            {
                for (var line = 0; line < response.ViewReels[reel].Count; line++)
                {
                    if (filter(response.ViewReels[reel][line]))
                    {
                        icons.Add(new IconIndex(reel, line, response.ViewReels[reel][line]));
                    }
                }
            }

            return icons;
        }

        /// <summary>
        /// Keeps the pigs whose drawable index lies in any of the given ranges; null range entries
        /// are ignored.
        /// </summary>
        private static List<Slot242StickedIcon> Of(IEnumerable<Slot242StickedIcon> icons, params Tuple<TelmeRia.Range, string>[] pigs) =>
            icons.Where(x => pigs.Any(p => p != null && p.Item1.Contains(x.Icon.DrawableIndex))).ToList();
    }
}
