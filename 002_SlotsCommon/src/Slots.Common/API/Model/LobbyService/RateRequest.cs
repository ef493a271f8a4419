/*
 * Request carrying only a rates action type string.
 */
namespace Slots.Common.API.Model.LobbyService
{
    public class RateRequest
    {
        public string ratesActionType;
    }
}
