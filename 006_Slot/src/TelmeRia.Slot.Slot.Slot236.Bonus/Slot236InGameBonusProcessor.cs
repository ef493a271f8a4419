/*
 * Runs a two-stage pick bonus inside a popup: first a free-spins stage, then a wilds pick. Each
 * pick sends the chosen index to the server, reveals the chosen prize and the other items' prizes,
 * then updates its counter. StartAsync must run before ProcessNextAsync, because it creates the
 * popup and registers cleanup on cancellation. EndAsync or cancellation removes the popup. Server
 * prize ids are resolved to messages from StartResponse, and the number shown depends on the prize
 * type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.Counters;
using TelmeRia.Slot.Components.InGameBonus;
using TelmeRia.Slot.Scene;
using Monosyne;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common;
using Slots.Common.API.Model.Machine;
using Slots.Common.Helpers;
using Slots.Common.Machines;
using Slots.Common.Machines.Resources;
using Slots.Common.Screen;
using Slots.Common.Slot;
using ISlotUiControlFactory = Slots.Common.Machines.Resources.ISlotUiControlFactory;

namespace TelmeRia.Slot.Slot.Slot236.Bonus
{
    public class Slot236InGameBonusProcessor : InGameBonusProcessor<BonusLevelResponse<Slot236BonusPrizeMessage>, object, object>
    {
        private readonly ISlotUiControlFactory _factory;
        private readonly ContainerNode _container;
        private readonly ICounter _fsCounter;
        private readonly ICounter _wildsCounter;
        /// <summary>
        /// Null until StartAsync creates it. ProcessNextAsync reads it for both picks.
        /// </summary>
        private Slot236ScatterBonusPopup _popup;

        /// <summary>
        /// Links RemovePopup to cancellation of CancelToken. It is disposed inside RemovePopup.
        /// </summary>
        private System.Threading.CancellationTokenRegistration _registration;

        public Slot236InGameBonusProcessor(ISlotRequestFacade requestFacade, IGameService gameService, IEventAggregator eventAggregator, MinigameStartParams startParams, ISlotUiControlFactory factory, ContainerNode container, System.Threading.CancellationToken slotToken, ICounter fsCounter, ICounter wildsCounter)
            : base(requestFacade, gameService, eventAggregator, startParams, slotToken)
        {
            _factory = factory;
            _container = container;
            _fsCounter = fsCounter;
            _wildsCounter = wildsCounter;
        }

        /// <summary>
        /// The base start runs first. The token check after it keeps the popup from being created
        /// if the slot was cancelled meanwhile.
        /// </summary>
        public override async Task StartAsync()
        {
            await base.StartAsync();
            CancelToken.ThrowIfCancellationRequested();

            _registration = CancelToken.Register(RemovePopup);
            _popup = await _factory.CreateAndInitializeAsync<Slot236ScatterBonusPopup>();
            _container.AddChild(_popup);
        }

        public override async Task<object> ProcessNextAsync(object item)
        {
            CancelToken.ThrowIfCancellationRequested();

            // With no preset values in the start response, the player picks the free-spins item.
            // Otherwise the first value is taken as the free-spins prize id and shown without a
            // pick.
            if (StartResponse.values.IsNullOrEmpty())
            {
                var result = await TaskHelpers.FromEvent<Slot236ScatterBonusPickItem>(e => _popup.FreeSpinsItemSelected += e,
                    e => _popup.FreeSpinsItemSelected -= e, CancelSource.Token);

                await ProcessSelectedItemAsync(result, _fsCounter);
            }
            else
            {
                _fsCounter.Show();
                // values[0] is a prize id. It is resolved to a message in StartResponse and turned
                // into a count according to the prize type.
                var value = GetPrizeValue(GetMessage(StartResponse.values[0]));
                _fsCounter.SetCount(value);
            }

            // The same popup is reused for the second pick. It is reset to the wild stage before
            // the wait for WildsCountSelected begins.
            await _popup.ResetToWildAsync();
            CancelToken.ThrowIfCancellationRequested();

            // The two lambdas subscribe to and unsubscribe from the popup event around a single
            // wait. CancelSource.Token is passed so the wait can be cancelled.
            var wildsResult = await TaskHelpers.FromEvent<Slot236ScatterBonusPickItem>(e => _popup.WildsCountSelected += e,
                e => _popup.WildsCountSelected -= e, CancelSource.Token);
            await ProcessSelectedItemAsync(wildsResult, _wildsCounter);

            CancelToken.ThrowIfCancellationRequested();

            // The result carries no data and only marks that both picks are done.
            return Unit.Nothing;
        }

        /// <summary>
        /// Sends the picked index, then reveals. The chosen item gets the prize for levelAmount and
        /// plays its win animation. The remaining items get prizes from response.icons in order and
        /// dim together. Example: with 5 items and index 2 picked, icons [a,b,c,d] go to items 0,
        /// 1, 3 and 4.
        /// </summary>
        private async Task ProcessSelectedItemAsync(Slot236ScatterBonusPickItem result, ICounter counter)
        {
            var response = await base.DoRequestAsync(result.Index);
            CancelToken.ThrowIfCancellationRequested();

            // levelAmount and each entry of icons are prize ids, cast to int for the message
            // lookup.
            var message = GetMessage((int)response.levelAmount);
            result.Value = GetPrizeValue(message);
            await result.WinAsync();

            var animationTasks = new List<Task>();
            var values = response.icons.Select(i => GetMessage((int)i))
                    .Select(GetPrizeValue)
                    .ToList();

            var otherItems = _popup.Items.Where(i => i.Index != result.Index)
                .ToList();

            // If icons has fewer entries than there are other items, the extra items keep their
            // value and do not dim. Surplus icons are ignored.
            int length = Math.Min(otherItems.Count, values.Count);
            for (int i = 0; i < length; i++)
            {
                otherItems[i].Value = values[i];
                animationTasks.Add(otherItems[i].DimAsync());
            }

            // The counter is updated only after every dim animation has finished.
            await Task.WhenAll(animationTasks);

            counter.Show();
            counter.SetCount(result.Value);
        }

        /// <summary>
        /// FREE_SPINS prizes yield FreeSpinsNumber and WINDOW_FW prizes yield Value. Any other type
        /// yields 0.
        /// </summary>
        private int GetPrizeValue(Slot236BonusPrizeMessage message)
        {
            var result = 0;
            switch ((BonusPrizeType)message.type)
            {
                case BonusPrizeType.FREE_SPINS:
                    result = message.FreeSpinsNumber;
                    break;
                case BonusPrizeType.WINDOW_FW:
                    result = message.Value;
                    break;
            }

            return result;
        }

        /// <summary>
        /// GetPrizeValue reads the returned message's fields directly, so every id passed here
        /// needs a matching message in StartResponse.
        /// </summary>
        private Slot236BonusPrizeMessage GetMessage(int id)
        {
            return StartResponse.GetPrizeMessage<Slot236BonusPrizeMessage>(i => i.id == id);
        }

        /// <summary>
        /// Performs the same cleanup as cancellation and has nothing to await.
        /// </summary>
        public override Task EndAsync()
        {
            RemovePopup();
            return Task.CompletedTask;
        }

        /// <summary>
        /// Called from EndAsync and from the cancellation callback. The registration is disposed
        /// before the popup is taken out of the container.
        /// </summary>
        private void RemovePopup()
        {
            _registration.Dispose();
            _container.RemoveChild(_popup);
        }
    }
}
