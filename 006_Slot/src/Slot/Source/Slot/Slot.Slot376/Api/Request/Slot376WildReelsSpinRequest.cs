/*
 * Spin request body that adds the wild-reel progression count, which SpinAsync reads from shared
 * storage, to the default fields.
 */
using TelmeRia.Shared.Maas.Api.Dto;

namespace TelmeRia.Slot.Slot.Slot376.Api.Request
{
    public class Slot376WildReelsSpinRequest : DefaultMaasSpinRequest
    {
        public int wildReelSpins;
    }
}
