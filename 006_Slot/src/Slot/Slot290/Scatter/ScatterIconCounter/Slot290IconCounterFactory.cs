/*
 * Builds scatter free-spin counter controls, each labeled with its positioned item's value.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot280.Frame;
using TelmeRia.Slot.Slot.Slot290.Scatter.Counter;
using Slots.Common.Machines.Resources;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot290.Scatter
{
    public class Slot290IconCounterFactory
    {
        private readonly ISlotUiControlFactory _controlFactory;

        public Slot290IconCounterFactory(ISlotUiControlFactory controlFactory)
        {
            _controlFactory = controlFactory;
        }
        
        public async Task<ISlot290IconFreeSpinCounter> CreateIconCounterAsync(Slot280PositionedItemInfo counterDto, CancellationToken token)
        {
            var counter= await _controlFactory.CreateAndInitializeAsync<Slot290ScatterFreeSpinCounter>(token);
            // The label is the item id with a leading plus sign, so ItemId 5 shows "+5".
            counter.SetText($"+{counterDto.ItemId}");
            return counter;
        }
    }
}
