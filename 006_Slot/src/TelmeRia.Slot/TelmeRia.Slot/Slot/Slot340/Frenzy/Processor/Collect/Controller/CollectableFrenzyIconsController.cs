/*
 * Manages one frenzy icon controller per reel, kept in a dictionary keyed by reel index. InitAsync
 * creates the controllers inside scene holders whose ids come from a pattern.
 * ReplaceFrenzyIconsAsync gives every icon a new drawable index and plays the respawn drops reel
 * by reel, unless nothing would change. CollectFrenzyIconsAsync resets the footer, hands the same
 * dictionary to the collector, and afterwards pushes the response's win amount to the balance and
 * the footer. BetChanged re-applies each icon's price and state, and Dispose unsubscribes from the
 * event aggregator and disposes the icons.
 */
namespace TelmeRia.Slot.Slot.Slot340.Frenzy.Processor.Collect.Controller
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using TelmeRia.Core.BaseGame;
    using TelmeRia.Core.ReelNetAPI;
    using TelmeRia.Shared.Slot.Coins;
    using TelmeRia.Shared.Slot.Footer.WinAmount;
    using TelmeRia.Slot.Events.BetEvents;
    using TelmeRia.Slot.Scene;
    using TelmeRia.Slot.Slot.Slot340.Frenzy.Processor.Collect.Collector;
    using TelmeRia.Slot.Slot.Slot340.Frenzy.Processor.Collect.Config;
    using TelmeRia.Slot.Slot.Slot340.Frenzy.Processor.Collect.Controller.Icon;
    using TelmeRia.Slot.Slot.Slot340.Frenzy.Processor.Collect.Controller.Provider;
    using TelmeRia.Slot.SlotCommon;
    using Monosyne;
    using Monosyne.Components;
    using Monosyne.Ext;
    using Monosyne.Scene.V3;
    using Slots.Common;
    using Slots.Common.Helpers;
    using Slots.Common.Utils;
    using Slots.Common.Utils.Machines;

    public class CollectableFrenzyIconsController : ICollectableFrenzyIconsController, IListener<BetChanged>, IDisposable
    {
        private readonly CollectableFrenzyIconControllerFactory _frenzyIconControllerFactory;
        private readonly ICollectableFrenzyIconsCollector _collectableFrenzyIconsCollector;
        private readonly ICollectableFrenzyIconViewProvider _iconViewProvider;
        private readonly IFooterWinAmountController _footerWinAmountController;
        private readonly ISlotCoinsController _slotCoinsController;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IGraphicsSlotParams _slotParams;
        private readonly ISlotSceneProvider _slotSceneProvider;
        private readonly IFrenzyCollectConfig _collectConfig;
        private readonly IEventAggregator _eventAggregator;
        private readonly IFramePulse _framePulse;
        private readonly Lazy<SoundPlayerNode> _respawnSoundNode;

        /// <summary>
        /// InitAsync fills keys 0..ReelCount-1. ReplaceFrenzyIconsAsync and CanSkipFrenzyReplace
        /// both use these keys as positions in the new index list.
        /// </summary>
        private readonly IDictionary<int, CollectableFrenzyIconController> _frenzyIcons =
            new Dictionary<int, CollectableFrenzyIconController>();

        public CollectableFrenzyIconsController(
            CollectableFrenzyIconControllerFactory frenzyIconControllerFactory,
            ICollectableFrenzyIconsCollector collectableFrenzyIconsCollector,
            ICollectableFrenzyIconViewProvider iconViewProvider,
            IGraphicsSlotParams slotParams,
            ISlotSceneProvider slotSceneProvider,
            IFrenzyCollectConfig collectConfig,
            IFramePulse framePulse,
            ISlotCoinsController slotCoinsController,
            IResponseProvider<SpinResponse> responseProvider,
            IFooterWinAmountController footerWinAmountController,
            IEventAggregator eventAggregator)
        {
            _frenzyIconControllerFactory = frenzyIconControllerFactory;
            _collectableFrenzyIconsCollector = collectableFrenzyIconsCollector;
            _iconViewProvider = iconViewProvider;
            _slotParams = slotParams;
            _slotSceneProvider = slotSceneProvider;
            _collectConfig = collectConfig;
            _framePulse = framePulse;
            _slotCoinsController = slotCoinsController;
            _responseProvider = responseProvider;
            _footerWinAmountController = footerWinAmountController;
            _eventAggregator = eventAggregator;
            // Registration happens in the constructor, so BetChanged can arrive before InitAsync;
            // ResetFrenzyIcons then iterates an empty dictionary and does nothing.
            _eventAggregator.AddListener(this);
            _respawnSoundNode =
                new Lazy<SoundPlayerNode>(
                    () => slotSceneProvider.SoundScene
                        .FindById<ControlNode>(collectConfig.ScatterRespawnSoundId).GetSound());
        }

        /// <summary>
        /// All controllers are created concurrently and added only after every creation finishes.
        /// Dictionary.Add throws on a duplicate key, so a second InitAsync without
        /// CleanupFrenzyIcons in between fails.
        /// </summary>
        public async Task InitAsync(CancellationToken token) =>
            (await Task.WhenAll(Enumerable
                .Range(0, _slotParams.ReelCount)
                .Select(index => _frenzyIconControllerFactory.CreateAsync(index, GetHolder(index), token))))
            .ForEach(controller => _frenzyIcons.Add(controller.ReelIndex, controller));

        public async Task ReplaceFrenzyIconsAsync(IList<int> newIconIndexes, CancellationToken token)
        {
            // The new list needs one entry per controller. For example, 5 reels with 4 indexes
            // breaks into an attached debugger and then throws.
            if (_frenzyIcons.Count != newIconIndexes.Count)
            {
                if (Debugger.IsAttached)
                {
                    Debugger.Break();
                }

                throw new InvalidOperationException(
                    $"CollectableFrenzyIconsController - ReplaceFrenzyIconsAsync with data '{newIconIndexes}'");
            }

            // Returns without animation or sound when every reel keeps its drawable index and no
            // icon is collected.
            if (CanSkipFrenzyReplace(newIconIndexes))
            {
                return;
            }

            // Every icon goes back to "default" and loses its collected flag before any respawn
            // starts.
            _frenzyIcons.ForEach(frenzyIcon => frenzyIcon.Value.SetDefaultState());

            // The null-conditional skips the sound when the lookup yields null.
            _respawnSoundNode.Value?.Play();

            // The respawns are awaited one at a time in the dictionary's enumeration order, and
            // each reel takes newIconIndexes at its key.
            foreach (var frenzyIcon in _frenzyIcons)
            {
                await ReplaceFrenzyIconAsync(frenzyIcon.Value, newIconIndexes[frenzyIcon.Key], token);
            }
        }

        private Task ReplaceFrenzyIconAsync(CollectableFrenzyIconController controller, int drawableIndex,
            CancellationToken token)
        {
            ResetFrenzyIcon(controller, drawableIndex);
            return RespawnFrenzyIconAsync(controller, token);
        }

        private void ResetFrenzyIcons() =>
            _frenzyIcons.ForEach(frenzyIcon => ResetFrenzyIcon(frenzyIcon.Value, frenzyIcon.Value.DrawableIndex));

        /// <summary>
        /// Price and state come from the view provider for the drawable index, and ResetWithFields
        /// also clears the collected flag and resets the icon position.
        /// </summary>
        private void ResetFrenzyIcon(CollectableFrenzyIconController controller, int drawableIndex)
        {
            var price = _iconViewProvider.GetPrice(drawableIndex);
            var state = _iconViewProvider.GetState(drawableIndex);
            controller.ResetWithFields(drawableIndex, price, state);
        }

        private Task RespawnFrenzyIconAsync(CollectableFrenzyIconController controller, CancellationToken token)
        {
            return _framePulse.StartActionSafeAsync(controller.GetRespawnIconAction(_collectConfig.ScatterRespawnDelay),
                token).WithCancellation(token);
        }

        /// <summary>
        /// The footer is reset before collecting. Cancellation is swallowed, and the finally block
        /// still runs, so the balance and footer end at the response's win amount even when the
        /// animation is cut short.
        /// </summary>
        public async Task CollectFrenzyIconsAsync(CancellationToken token)
        {
            _footerWinAmountController.Reset();

            try
            {
                await _collectableFrenzyIconsCollector.TryCollectRewardsAsync(_frenzyIcons, token);
            }
            catch (OperationCanceledException)
            {
                return;
            }
            finally
            {
                _slotCoinsController.UpdateBalance(_responseProvider.Current.WinAmount);
                _footerWinAmountController.SetAmount(_responseProvider.Current.WinAmount);
            }
        }

        /// <summary>
        /// Disposing a controller also disposes its holder's children; once the dictionary is
        /// cleared, InitAsync can run again.
        /// </summary>
        public void CleanupFrenzyIcons()
        {
            _frenzyIcons.Values.ForEach(frenzyIcon => frenzyIcon.Dispose());
            _frenzyIcons.Clear();
        }

        /// <summary>
        /// Returns true only when each reel keeps its drawable index and is not collected. For
        /// example, current [2,5,7] with new [2,5,7] skips, but if reel 1 was collected the replace
        /// plays.
        /// </summary>
        private bool CanSkipFrenzyReplace(IList<int> newIconIndexes)
        {
            if (_frenzyIcons.Count != newIconIndexes.Count)
            {
                return false;
            }

            for (var i = 0; i < _frenzyIcons.Count; i++)
            {
                if (_frenzyIcons[i].DrawableIndex != newIconIndexes[i] || _frenzyIcons[i].IsCollected)
                {
                    return false;
                }
            }

            return true;
        }

        private ContainerNode GetHolder(int index)
        {
            // string.Format fills the configured pattern with the reel index to build the holder
            // id.
            var id = string.Format(_collectConfig.ScatterHolderPattern, index);
            return _slotSceneProvider.SlotScene.FindById<ContainerNode>(id);
        }

        /// <summary>
        /// A bet change keeps each icon's drawable index but refreshes its price and state through
        /// ResetFrenzyIcon.
        /// </summary>
        public void Handle(BetChanged message)
        {
            ResetFrenzyIcons();
        }

        /// <summary>
        /// The listener is removed first, so no BetChanged reaches the icons while they are being
        /// disposed.
        /// </summary>
        public void Dispose()
        {
            _eventAggregator.RemoveListener(this);
            CleanupFrenzyIcons();
        }
    }
}
