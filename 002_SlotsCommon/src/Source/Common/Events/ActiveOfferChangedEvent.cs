/*
 * Immutable event carrying the current game offer, which may be null, and whether a popup should
 * be shown for the change.
 */
using JetBrains.Annotations;
using Slots.Common.API.Model.PersonalOffer;

namespace Slots.Common.Events
{
    public class ActiveOfferChangedEvent
    {
        public ActiveOfferChangedEvent(GameOffer gameOffer, bool showPopup)
        {
            _gameOffer = gameOffer;
            _showPopup = showPopup;
        }

        private readonly GameOffer _gameOffer;
        private readonly bool _showPopup;

        [CanBeNull]
        public GameOffer GameOffer => _gameOffer;

        public bool ShowPopup => _showPopup;
    }
}
