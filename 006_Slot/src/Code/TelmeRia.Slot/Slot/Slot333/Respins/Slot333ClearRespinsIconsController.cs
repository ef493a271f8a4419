using TelmeRia.Slot.Slot.Slot326.SlotSwitcher;

namespace TelmeRia.Slot.Slot.Slot333.Respins;

public class Slot333ClearRespinsIconsController : ISlot326ClearRespinsIconsController
{
    public void ClearTable()
    {
        // Does not support. For games in game mode on the respins engine used other clear icons service
    }
}
