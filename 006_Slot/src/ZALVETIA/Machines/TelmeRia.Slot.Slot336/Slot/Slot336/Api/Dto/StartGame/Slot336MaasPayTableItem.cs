/*
 * One pay table row: an icon id and its integer value.
 */
using JetBrains.Annotations;

namespace TelmeRia.Slot.Slot.Slot336.Api.Dto.StartGame
{
    [UsedImplicitly]
    public class Slot336MaasPayTableItem
    {
        public int IconId { get; set; }
        public int Value { get; set; }
    }
}
