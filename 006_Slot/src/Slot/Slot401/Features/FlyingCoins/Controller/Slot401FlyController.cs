/*
 * Plays the coin-collect sequence for revealed sticky coins. For each coin, a flying control
 * starts at the coin's reel position and moves to a shared target node. The coin's value is then
 * added to the tally, and for a jackpot coin a jackpot popup is queued and shown. Coins are
 * visited reel by reel and staggered by the delays of the coins before them. Every step runs as
 * one action tree on the frame pulse, and the holder of flying controls is cleared when the tree
 * ends, is cancelled or fails.
 */
using System.Collections.Concurrent;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Core.Utils;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups.Jackpot.Controllers;
using TelmeRia.Shared.Popups.Jackpot.Data;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot401.Configs;
using TelmeRia.Slot.Slot.Slot401.Features.FlyingCoins.Ui;
using TelmeRia.Slot.Slot.Slot401.Features.Respins.StickyCoins.Providers;
using TelmeRia.Slot.Slot.Slot401.Features.Respins.StickyCoins.Ui;
using TelmeRia.Slot.Slot.Slot401.Features.Respins.Tally;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;
using Slots.Common.Machines.Resources;

namespace TelmeRia.Slot.Slot.Slot401.Features.FlyingCoins.Controller
{
    public class Slot401FlyController
    {
        /// <summary>
        /// Gap between consecutive coin starts. It equals the fly duration in
        /// Slot401FlyObjectControl, so a regular coin's flight ends as the next one starts.
        /// </summary>
        private const int FlySequenceDelay = 625;
        /// <summary>
        /// Used in place of FlySequenceDelay after a jackpot coin, which adds 4000 before the next
        /// coin starts.
        /// </summary>
        private const int FlySequenceJackpotDelay = 4625;
        private const string FlyHolderNode = "fly_holder";
        private const string FlyTargetNode = "fly_target";
        private readonly IFramePulse _framePulse;
        private readonly ISlotUiControlFactory _slotUiControlFactory;
        private readonly IMultiReelEngine _reelEngines;
        private readonly Slot401StickyCoinDataProvider _stickyCoinDataProvider;
        private readonly Slot401MainConfig _config;

        private readonly Lazy<ContainerNode> _flyHolder;
        private readonly Lazy<ContainerNode> _flyTarget;
        private readonly Slot401TallyController _tallyController;
        private readonly IJackpotPopupController _popupController;
        private readonly JackpotPopupDataQueue _jackpotPopupDataQueue;
        private readonly Slot401StickyHelper _slot401StickyHelper;

        public Slot401FlyController(IFramePulse framePulse,
            ISlotUiControlFactory slotUiControlFactory,
            IMultiReelEngine reelEngines,
            ISlotSceneProvider sceneProvider,
            Slot401MainConfig config,
            Slot401StickyCoinDataProvider stickyCoinDataProvider,
            Slot401TallyController tallyController, IJackpotPopupController popupController,
            JackpotPopupDataQueue jackpotPopupDataQueue, Slot401StickyHelper slot401StickyHelper)
        {
            _framePulse = framePulse;
            _slotUiControlFactory = slotUiControlFactory;
            _reelEngines = reelEngines;
            _config = config;
            _stickyCoinDataProvider = stickyCoinDataProvider;
            _tallyController = tallyController;
            _popupController = popupController;
            _jackpotPopupDataQueue = jackpotPopupDataQueue;
            _slot401StickyHelper = slot401StickyHelper;

            _flyHolder = new Lazy<ContainerNode>(() => sceneProvider.SlotScene.FindById<ContainerNode>(FlyHolderNode));
            _flyTarget = new Lazy<ContainerNode>(() => sceneProvider.SlotScene.FindById<ContainerNode>(FlyTargetNode));
        }

        public async Task FlyIconsAnimationAsync(ConcurrentDictionary<KeyValuePair<int, int>, Slot401StickyCoinUiControl> stickyDictionary, CancellationToken token)
        {
            try
            {
                var flyActions = new List<AbstractIntervalAction>();
                var revealedStickyIcons = _stickyCoinDataProvider.GetRestoredStickyData();
                var delay = 0;
                // The delay map and the order come from the same reel-then-line walk over the
                // sticky data, so every ordered coin has a delay entry.
                Dictionary<KeyValuePair<int, int>, int> iconOrderDelay = GetStickyIconDelay(revealedStickyIcons);
                List<IconIndex> iconsOrder = GetOrderedFlyingIcons(revealedStickyIcons);
                foreach (var iconIndex in iconsOrder)
                {
                    // The engine index is line + 1, the same offset the sticky data uses as its
                    // key. The control starts at the icon's middle in that engine.
                    var flyingObject = await CreateUiControl(iconIndex.Line + 1, iconIndex, token);
                    _flyHolder.Value.AddChild(flyingObject);
                    AbstractNode destination = GetDestination();
                    // The dictionary passed in must hold a control for every ordered (reel, line).
                    // Otherwise the indexer throws KeyNotFoundException, and the catch below
                    // clears the holder and rethrows.
                    var stickyUiControl = stickyDictionary[new KeyValuePair<int, int>(iconIndex.Reel, iconIndex.Line)];
                    var iconReplacement = _stickyCoinDataProvider.GetStickyIconReplacement(iconIndex.Reel,
                        iconIndex.Line, false);
                    var currentDelay = iconOrderDelay[new KeyValuePair<int, int>(iconIndex.Reel, iconIndex.Line)];
                    // Each coin runs these steps in order: wait for its start offset, collect the
                    // sticky coin while its copy flies, add Item3 to the tally, check for a
                    // jackpot popup, and return the coin to idle. The last coin only then waits
                    // currentDelay minus 625, so a final jackpot coin keeps the sequence running
                    // 4000 longer.
                    flyActions.Add(new SeriesAction(
                        new DelayAction(delay),
                        new ParallelInterval(
                            stickyUiControl.CoinCollectAction(),
                            flyingObject.FlyAnimation(flyingObject, destination)
                        ),
                        _tallyController.AddValueToTally(iconReplacement.Item3),
                        new FuncIntervalAction(DetectAndShowJackpotPopupAction(iconReplacement, token), true),
                        new FuncIntervalAction(() => stickyUiControl.CoinIdle(), true),
                        new DelayActionIf(currentDelay - FlySequenceDelay,
                            () => Equals(iconsOrder.Last(), iconIndex))));

                    // Offsets accumulate: for a regular coin, then a jackpot coin, then a regular
                    // coin, the starts are 0, 625 and 625 + 4625 = 5250.
                    delay += currentDelay;
                }

                // All coin series run in parallel against their own offsets, and ClearHolder runs
                // only after the longest one finishes.
                await _framePulse.StartActionAsync(new SeriesAction(new ParallelInterval(flyActions), ClearHolder()), token).WithCancellation(token);
            }
            catch (OperationCanceledException)
            {
                // Cancellation is absorbed here: any flying controls already added are removed and
                // disposed, and the method returns without rethrowing.
                await _framePulse.StartActionAsync(ClearHolder(), token).WithCancellation(token);
            }
            catch (Exception)
            {
                await _framePulse.StartActionAsync(ClearHolder(), token).WithCancellation(token);
                throw;
            }
        }

        /// <summary>
        /// Lists the revealed sticky positions reel by reel, ascending by line within each reel,
        /// with NoIcon as each entry's icon.
        /// </summary>
        private List<IconIndex> GetOrderedFlyingIcons(Dictionary<int, List<KeyValuePair<int, int>>> revealedStickyIcons)
        {
            var orderer = new List<IconIndex>();
            for (var i = 0; i < _config.ParamsConfig.ReelCount; i++)
            {
                for (var j = 0; j < _config.ParamsConfig.LineCount; j++)
                {
                    // The ContainsKey check guards the helper, which indexes the dictionary by j +
                    // 1 without checking.
                    if (revealedStickyIcons.ContainsKey(j + 1)
                        && !_slot401StickyHelper.DoesNotContainSticky(revealedStickyIcons, i, j))
                    {
                        orderer.Add(new IconIndex(i, j, _config.Icons.NoIcon, true));
                    }
                }
            }

            return orderer;
        }

        /// <summary>
        /// Maps each revealed position to its stagger. A position gets FlySequenceJackpotDelay when
        /// its replacement's Item1 resolves to a jackpot id other than -1, or when it is among the
        /// respin model's major jackpot icons; otherwise it gets FlySequenceDelay.
        /// </summary>
        private Dictionary<KeyValuePair<int, int>, int> GetStickyIconDelay(Dictionary<int, List<KeyValuePair<int, int>>> revealedStickyIcons)
        {
            var orderer = new Dictionary<KeyValuePair<int, int>, int>();
            List<KeyValuePair<int, int>> majorJackpot = _stickyCoinDataProvider.GetMajorJackpotIconsFromRespinModel();
            for (var i = 0; i < _config.ParamsConfig.ReelCount; i++)
            {
                for (var j = 0; j < _config.ParamsConfig.LineCount; j++)
                {
                    if (revealedStickyIcons.ContainsKey(j + 1)
                        && !_slot401StickyHelper.DoesNotContainSticky(revealedStickyIcons, i, j))
                    {
                        var iconReplacement = _stickyCoinDataProvider.GetStickyIconReplacement(i, j, false);
                        var currentDelay =
                            _config.JackpotsConfig.GetJackpotId(iconReplacement.Item1) != -1 || _slot401StickyHelper.ContainsMajorJackpot(majorJackpot, i, j)
                            ? FlySequenceJackpotDelay
                            : FlySequenceDelay;
                        orderer.Add(new KeyValuePair<int, int>(i, j), currentDelay);
                    }
                }
            }
            return orderer;
        }

        /// <summary>
        /// Puts the popup data on the queue first, then asks the controller to show the popup; the
        /// returned task is the controller's.
        /// </summary>
        public Task ShowJackpotPopupAsync(int jackpotId, long totalWinAmount, CancellationToken token)
        {
            var jackpotData = new JackpotPopupDto(jackpotId, 1, totalWinAmount);
            _jackpotPopupDataQueue.Put(jackpotData);
            return _popupController.ShowPopupAsync(token);
        }

        private AbstractNode GetDestination()
        {
            return _flyTarget.Value;
        }

        /// <summary>
        /// A new action is built for each use because the same removal runs at the end of the
        /// sequence and in both catch paths; it disposes every child of the fly holder.
        /// </summary>
        private AbstractIntervalAction ClearHolder()
        {
            return new FuncIntervalAction(() => { _flyHolder.Value.RemoveAllChildren(ComponentRemoveMode.Dispose); }, true);
        }

        /// <summary>
        /// The control is positioned at the icon's middle in the given engine before it is added to
        /// the holder.
        /// </summary>
        private async Task<Slot401FlyObjectControl> CreateUiControl(int engineIndex, IconIndex iconIndex, CancellationToken token)
        {
            var control = await _slotUiControlFactory.CreateAndInitializeAsync<Slot401FlyObjectControl>(token);
            var positionInReel = GetReelEngine(engineIndex).GetIconMiddlePosition(iconIndex.AsPoint());
            control.TransformModel.Position = positionInReel;
            return control;
        }

        /// <summary>
        /// The async lambda becomes an Action, so it returns at its first pending await and the
        /// series moves on while the popup is still showing. Any exception inside is caught and
        /// dropped.
        /// </summary>
        private Action DetectAndShowJackpotPopupAction(Tuple<int, string, long> iconReplacement, CancellationToken token)
        {
            return async () =>
            {
                try
                {
                    // A lookup result of -1 means the coin is not a jackpot, so no popup is shown.
                    var jackpotId = _config.JackpotsConfig.GetJackpotId(iconReplacement.Item1);
                    if (jackpotId != -1)
                    {
                        await ShowJackpotPopupAsync(jackpotId, iconReplacement.Item3, token);
                    }
                }
                catch (Exception)
                {
                }
            };
        }

        private IReelEngine GetReelEngine(int engineIndex)
        {
            return _reelEngines.ReelEngines[engineIndex];
        }
    }
}
