/*
 * Mini-game request body that adds the player's choice to the inherited requestGUID.
 */
using TelmeRia.Shared.Maas.Api.Dto;

namespace TelmeRia.Slot.Slot.Slot390.Api.Request
{
    public class Slot390MiniGameRequest : DefaultMaasSpinRequestBase
    {
        public string choice;

        public Slot390MiniGameRequest() 
        {
        }
    }
}
