using Slots.Common;
using TelmeRia.Shared.Slot.Footer;

namespace TelmeRia.Shared.Slot.Coins
{
    /// <summary>
    /// The coins a slot's feature wins outside its spin answers (a bonus, a prize, a collect): the total win is
    /// shown in the footer's win box (DefaultUpdateWinEvent, as the footer workers send it), the coins go to the
    /// player's balance (IGameSession.AddToCoinsFromSlot).
    /// </summary>
    public class SlotCoinsController : ISlotCoinsController
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IGameSession _gameSession;

        public SlotCoinsController(IEventAggregator eventAggregator, IGameSession gameSession)
        {
            _eventAggregator = eventAggregator;
            _gameSession = gameSession;
        }

        public void UpdateTotalWin(double totalWin)
        {
            _eventAggregator.SendMessageAsync(new DefaultUpdateWinEvent(totalWin));
        }

        public void UpdateBalance(double coins)
        {
            _gameSession.AddToCoinsFromSlot((long)coins);
        }
    }
}
