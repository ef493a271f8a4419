using TelmeRia.Slot.Components;

namespace TelmeRia.Shared.Slot.Components.Sku
{
    /// <summary>
    /// Listens for the base game's sku features, as every machine's scope binds it (SlotEnvironmentModule); the Maas
    /// machines have their own (MaasPowerPlaySkuFeatureListenerComponent).
    /// </summary>
    public class BaseGameSkuFeatureListenerComponent : SlotComponent
    {
    }
}
