/*
 * Connects the icon value provider to the golden egg icons on the reels. It builds a controller
 * over the coin_txt text nodes of those icons, and each time the provider's values change it
 * writes them into those texts.
 */
using TelmeRia.Slot.Components;

namespace TelmeRia.Slot.Slot.Slot218.IconsPriceProvider
{
    /// <summary>
    /// Компонент, управляющий значением приза в иконках в ленте.
    /// </summary>
    public class Slot218ReelIconsValueComponent : SlotComponent
    {
        private readonly IIconsValueProvider _iconsValueProvider;
        private readonly IIconsValueControllerFactory _factory;

        private IIconsValueController _controller;

        public Slot218ReelIconsValueComponent(IIconsValueProvider iconsValueProvider,
                                              IIconsValueControllerFactory factory)
        {
            _iconsValueProvider = iconsValueProvider;
            _factory = factory;
        }

        public override void Initialize()
        {
            base.Initialize();
            _controller = _factory.Create(MachineEnvironment.IconModel, Slot218Constants.GoldenEggIds, "coin_txt");
            // Only changes raised after this subscription reach the icons. Values the provider set
            // earlier are not applied here.
            _iconsValueProvider.OnValuesChanged += _iconsValueProvider_OnValuesChanged;
        }

        private void _iconsValueProvider_OnValuesChanged()
        {
            _controller.UpdateValues(_iconsValueProvider.IconValues);
        }
    }
}
