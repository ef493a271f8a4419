/*
 * Pick bonus request body: the shared spin request base plus the pick.
 */
using TelmeRia.Shared.Maas.Api.Dto;

namespace TelmeRia.Slot.Slot.Slot377.Api.Request
{
    public class Slot377PickBonusRequest : DefaultMaasSpinRequestBase
    {
        public string pick { get; set; }
    }
}
