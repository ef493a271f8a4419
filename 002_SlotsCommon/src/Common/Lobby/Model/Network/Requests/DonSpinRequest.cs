/*
 * Builds a DonSpinRequest from the player's choice, the game identifiers and the cheat mode,
 * sending the cheat as text.
 */
using Slots.Common.Helpers;
using Monosyne.Ext;

namespace Slots.Common.Network.ApiRequests
{
    public partial class RequestFactory
    {
        public DonSpinRequest DonSpin(int selection, bool colors, int gameTypeId, int gameSubTypeId, ApiRequest.Cheat cheat)
        {
            // The colors flag becomes a subtype id: true maps to 0 and false to 1.
            return new DonSpinRequest
            {
                gameTypeId = gameTypeId,
                gameSubTypeId = gameSubTypeId,
                cheat = cheat.String(),
                chooseId = selection,
                donSubTypeId = colors ? 0 : 1
            };
        }
    }
}
