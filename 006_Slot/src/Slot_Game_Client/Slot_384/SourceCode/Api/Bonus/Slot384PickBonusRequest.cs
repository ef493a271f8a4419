/*
 * Pick request body: base spin request fields plus a public pickId field.
 */
using TelmeRia.Shared.Maas.Api.Dto;

namespace TelmeRia.Slot.Slot.Slot384.Api.Dto.Bonus
{
    public class Slot384PickBonusRequest : DefaultMaasSpinRequestBase
    {
        public int pickId;
    }
}
