/*
 * Runs the prize wheel step for free-spin shapes at the end of a spin. AwardStopTask shows each
 * shape's start button and registers the shapes by name, ordered by Slot379ShapesComparer. It then
 * waits on an Awaiter that receives one AddRef per shape and one Release per handled shape. A
 * shape opens either on click or when the 10-second reveal timer picks the first remaining entry,
 * and while one opens the others refuse touch. Opening sets the server reward on the strip's
 * target item, rolls the wheel, pauses, then awards the prize, toggling Maxi/Mega jackpot
 * anticipation by shape area.
 */
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Components.StickyIcons;
using TelmeRia.Slot.Slot.Slot379.Configs;
using TelmeRia.Slot.Slot.Slot379.Features.SocialJackpot;
using TelmeRia.Slot.Slot.Slot379.Model;
using Monosyne;
using Monosyne.Ext;
using Slots.Common.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Scene.V3.Widgets;
using TelmeRia.Slot.Actions;

namespace TelmeRia.Slot.Slot.Slot379.Features.FreeSpins.Shapes
{
    public class Slot379PrizeWheelController
    {
        private readonly IStickyIconController _stickyIconController;

        private readonly Slot379FreeSpinsAwardsController _awardsController;
        private readonly IResponseProvider<Slot379MaasSpinModel> _spinResponseProvider;
        private readonly Slot379StickyIconsProvider _slot379StickyIconsProvider;

        private readonly IFramePulse _framePulse;

        /// <summary>
        /// A once-mode timer that is stopped right after construction. ShowShapeButtonAsync starts
        /// it, and each opened shape resets or stops it.
        /// </summary>
        private readonly GameTimer _revealTimer;

        private const int PrizeWinDelay = 1100;
        private const int RevealDelay = 10000;
        /// <summary>
        /// Strip slot that receives the actual server reward, which is the item_20 node.
        /// </summary>
        private const int PrizeNodeIndex = 19;
        private readonly  Slot379JackpotsConfig _jackpotsConfig;

        private readonly Slot379SocialJackpotItemWinAggregator _socialJackpotAnticipatorAggregator;

        /// <summary>
        /// Recreated on every AwardStopTask call, so the refs and releases of one round never mix
        /// with another.
        /// </summary>
        private Awaiter _awaiter;

        /// <summary>
        /// Keyed by shape name, so two shapes with the same name make Add throw.
        /// </summary>
        private Dictionary<string, Slot379FsShapeUiControl> _prizeWheels;

        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger(nameof(Slot379PrizeWheelController));

        public Slot379PrizeWheelController(
            IStickyIconController stickyIconController,
            IResponseProvider<Slot379MaasSpinModel> spinResponseProvider,
            Slot379StickyIconsProvider slot379StickyIconsProvider,
            IFramePulse framePulse,
            Slot379FreeSpinsAwardsController awardsController,
            Game game,
            Slot379JackpotsConfig jackpotsConfig,
            Slot379SocialJackpotItemWinAggregator socialJackpotAnticipatorAggregator
        )
        {
            _stickyIconController = stickyIconController;
            _spinResponseProvider = spinResponseProvider;
            _slot379StickyIconsProvider = slot379StickyIconsProvider;
            _framePulse = framePulse;
            _awardsController = awardsController;
            _jackpotsConfig = jackpotsConfig;
            _socialJackpotAnticipatorAggregator = socialJackpotAnticipatorAggregator;

            _prizeWheels = new Dictionary<string, Slot379FsShapeUiControl>();
            _revealTimer = new GameTimer(RevealDelay, game.FramePulse, GameTimer.TimerMode.Once);
            _revealTimer.Elapsed += RevealNextPrize;
            _revealTimer.Stop();
        }

        /// <summary>
        /// Cancellation propagates to the caller. Any other error is only logged, which lets the
        /// spin flow continue.
        /// </summary>
        public async Task AwardStopTask(CancellationToken token)
        {
            try
            {
                _awaiter = new Awaiter();
                await ShowShapeButtonAsync(token);
                await _awaiter.Task;
            }
            catch (OperationCanceledException)
            {
                throw;
            }
            catch (Exception e)
            {
                Log.Error(e.Message);
            }
        }

        public Task ShowShapeButtonAsync(CancellationToken token)
        {
            var tasks = new List<Task>();

            foreach (var position in _spinResponseProvider.Current.ShapesPositions)
            {
                var coords = _slot379StickyIconsProvider.ConvertToPointCoordinates(position.Positions);

                // The shape control is the sticky icon stored at the shape's first cell.
                var prizeWheelNode = _stickyIconController.GetIcon<Slot379FsShapeUiControl>(coords[0]);
                prizeWheelNode.ShapeName = position.Name;

                tasks.Add(_framePulse.StartActionAsync(prizeWheelNode.ShowStartButton(), token));
                _awaiter.AddRef();

                prizeWheelNode.OpenStartPrizeWheelClicked += OnShapeOpenStartClicked;

                _prizeWheels.Add(position.Name, prizeWheelNode);
            }
          
            // Re-sorted so that RevealNextPrize takes shapes in comparer order.
            _prizeWheels = _prizeWheels.OrderBy(pair => pair.Value, new Slot379ShapesComparer()).ToDictionary(pair => pair.Key, pair => pair.Value);

            _revealTimer.Start();
            return Task.WhenAll(tasks).WithCancellation(token);
        }

        /// <summary>
        /// Runs as async void from the click event or from RevealNextPrize. Every remaining shape
        /// has touch turned off and is unsubscribed, so only one prize plays out at a time.
        /// </summary>
        private async void OnShapeOpenStartClicked(Slot379FsShapeUiControl shape, bool isAutoTriggered)
        {
            try
            {
                shape.AcceptTouch = false;
                shape.OpenStartPrizeWheelClicked -= OnShapeOpenStartClicked;

                _prizeWheels.Remove(shape.ShapeName);

                foreach (var prize in _prizeWheels)
                {
                    prize.Value.AcceptTouch = false;
                    prize.Value.OpenStartPrizeWheelClicked -= OnShapeOpenStartClicked;
                }

                // With no shapes left the timer is stopped; otherwise the 10-second countdown
                // restarts for the next automatic reveal.
                if (_prizeWheels.Count == 0)
                {
                    _revealTimer.Stop();
                }
                else
                {
                    _revealTimer.Reset();
                }

                var shapeReward = _spinResponseProvider.Current.ShapesRewards
                    .Find(reward => reward.ShapeName == shape.ShapeName);

                var tasks = new List<Task>();

                // Jackpot anticipation is chosen by shape area, Height × Width, as judged by the
                // jackpots config.
                if (_jackpotsConfig.IsMaxiJackpot(shape.Dimension.Height * shape.Dimension.Width))
                {
                    _socialJackpotAnticipatorAggregator.GetAnticipationController(NamedJackpot.Maxi).Enable();
                }

                if (_jackpotsConfig.IsMegaJackpot(shape.Dimension.Height * shape.Dimension.Width))
                {
                    _socialJackpotAnticipatorAggregator.GetAnticipationController(NamedJackpot.Mega).Enable();
                }

                // The reward is placed on slot 19 while the roll and bonus events run in parallel;
                // the reward value is truncated to long.
                tasks.Add(shape.SetPrize(PrizeNodeIndex, shapeReward.RewardType, (long)shapeReward.Value));
                tasks.Add(shape.RollWheel());
                tasks.Add(shape.ShowBonus());

                await Task.WhenAll(tasks);

                await _framePulse.StartActionSafeAsync(new DelayAction(PrizeWinDelay));

                await _awardsController.AwardPrizeAsync(shapeReward, CancellationToken.None);

                _socialJackpotAnticipatorAggregator.GetAnticipationController(NamedJackpot.Maxi).Disable();
                _socialJackpotAnticipatorAggregator.GetAnticipationController(NamedJackpot.Mega).Disable();

                // After an automatic reveal the remaining shapes stay untouchable and the timer
                // keeps revealing them one by one.
                if (!isAutoTriggered)
                {
                    foreach (var prize in _prizeWheels)
                    {
                        prize.Value.AcceptTouch = true;
                        prize.Value.OpenStartPrizeWheelClicked += OnShapeOpenStartClicked;
                    }
                }
            }
            catch (Exception)
            {
            }

            _awaiter.Release();
        }
        /// <summary>
        /// OnShapeOpenStartClicked removes the shape from _prizeWheels before its first await, so
        /// the Remove call here finds nothing and returns false. The timer is then reset, or
        /// stopped once no shapes remain.
        /// </summary>
        private void RevealNextPrize()
        {
            var prize = _prizeWheels.FirstOrDefault();
            OnShapeOpenStartClicked(prize.Value, true);
            _prizeWheels.Remove(prize.Value.ShapeName);
            _revealTimer.Reset();
            if (_prizeWheels.Count == 0)
            {
                _revealTimer.Stop();
            }
        }
    }
}
