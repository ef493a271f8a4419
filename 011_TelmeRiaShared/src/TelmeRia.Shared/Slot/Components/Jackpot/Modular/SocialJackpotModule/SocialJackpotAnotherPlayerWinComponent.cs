/*
 * Plays another player's social jackpot win on the panel item whenever the data provider raises a
 * win while this component is subscribed. Subscribe creates a cancellation source and hooks the
 * win event. Unsubscribe unhooks it first, then cancels and disposes the source, so any win
 * animation still running is stopped. A win only plays when the feature is enabled and its pool
 * index equals the pool the current bet plays for.
 */
namespace TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule
{
    using System;
    using System.Threading;
    using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Controller;
    using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Logic;
    using TelmeRia.Slot.Components;
    using Slots.Common.API.Model.SocialJackpot;
    using Slots.Common.API.Model.SocialJackpot.Model;

    /// <summary>
    /// While the slot runs, a win of the social jackpot by another player (the ticker tells it) is played on the panel,
    /// when it is a win of the pool that the current bet plays for.
    /// </summary>
    public class SocialJackpotAnotherPlayerWinComponent : SlotComponent
    {
        private readonly ISocialJackpotMaxBetLogicProvider _maxBetLogicProvider;
        private readonly ISocialJackpotItemController _itemController;
        private readonly ISocialJackpotDataProvider _dataProvider;
        /// <summary>
        /// Exists only between Subscribe and Unsubscribe; its token cancels any win animation that
        /// is still playing when the component unsubscribes.
        /// </summary>
        private CancellationTokenSource _cancellationTokenSource;

        public SocialJackpotAnotherPlayerWinComponent(ISocialJackpotMaxBetLogicProvider maxBetLogicProvider, ISocialJackpotItemController itemController,
            ISocialJackpotDataProvider dataProvider)
        {
            _maxBetLogicProvider = maxBetLogicProvider;
            _itemController = itemController;
            _dataProvider = dataProvider;
        }

        public override void Subscribe()
        {
            base.Subscribe();
            _cancellationTokenSource = new CancellationTokenSource();
            _dataProvider.JackpotWin += OnJackpotWin;
        }

        public override void Unsubscribe()
        {
            // The handler is removed before cancelling, so no new win can start with a token whose
            // source is being disposed.
            _dataProvider.JackpotWin -= OnJackpotWin;
            _cancellationTokenSource?.Cancel();
            _cancellationTokenSource?.Dispose();
            _cancellationTokenSource = null;
            base.Unsubscribe();
        }

        private async void OnJackpotWin(SocialJackpotWinModel jackpot)
        {
            // A win of another pool is ignored; for example, a win of pool 2 while the bet plays
            // for pool 1 plays nothing.
            if (!_dataProvider.IsEnabled || jackpot.PoolIndex != _maxBetLogicProvider.CurrentPoolIndex)
            {
                return;
            }

            try
            {
                // If the source is already null, the animation runs with no way to cancel it.
                // Cancellation is swallowed because an exception leaving an async void method
                // cannot be caught by any caller.
                await _itemController.PlayOtherWinAsync(jackpot, _cancellationTokenSource?.Token ?? CancellationToken.None);
            }
            catch (OperationCanceledException)
            {
            }
        }
    }
}
