/*
 * Tracks the card prices of the book feature's current page and uses their minimum to decide
 * whether enough gems are held to buy a card. Prices are read once at Initialize from the stored
 * start-game response, and again whenever a new start-game response arrives. A new response also
 * sends a gems-count change through the event aggregator.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Slot.SlotMarket;
using Slots.Common;
using Slots.Common.Slot;
using XLog;
using SharedSlot179Events = TelmeRia.Shared.Slot.SlotCommon.Slot179.Slot179Events;
using StartGameResponse = TelmeRia.Core.ReelNetAPI.StartGameResponse;

namespace TelmeRia.Slot.Slot.Slot185
{
    /// <summary>
    /// The farm market's requests (as 179's monster book's): the state, the items bought and collected; and the prices
    /// of the farm's plots on the book's current page, which the drops must reach.
    /// </summary>
    internal class Slot185RequestHelperComponent : BaseSlotMarketRequestHelperComponent
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("Slot185RequestHelperComponent");

        /// <summary>
        /// Empty until a response with a current page arrives. It is never null, because GetPrices
        /// falls back to a new list.
        /// </summary>
        private List<int> _currentPrices = new List<int>();

        public Slot185RequestHelperComponent(IGameService gameService) : base(gameService, Log)
        {
        }

        public override void Initialize()
        {
            base.Initialize();
            _currentPrices = GetPrices(MachineEnvironment.ResponseWrapper.REStartGameResponse);
        }

        protected override void OnStartGameReceived(StartGameResponse startGame)
        {
            _currentPrices = GetPrices(startGame);

            MachineEnvironment.EventAggregator.SendMessageAsync(
                new SharedSlot179Events.GemsCountChanged(startGame.SpinResponse.GetAdditionalItemsFeature()));
        }

        public List<int> GetCurrentPrices()
        {
            return _currentPrices;
        }

        public override bool IsEnoughGemsToBuyCard(int gemsCount)
        {
            // Empty prices give false. For example, with prices 30, 50 and 80 the minimum is 30,
            // so 40 gems gives true and 20 gems gives false.
            return _currentPrices.Count > 0 && gemsCount >= _currentPrices.Min();
        }

        private static List<int> GetPrices(StartGameResponse startGame)
        {
            // A null anywhere in the chain (the response, its spin response or the page) yields an
            // empty list.
            var page = startGame?.SpinResponse?.GetBookFeatureCurrentPage();
            return page?.cardPrices ?? new List<int>();
        }
    }
}
