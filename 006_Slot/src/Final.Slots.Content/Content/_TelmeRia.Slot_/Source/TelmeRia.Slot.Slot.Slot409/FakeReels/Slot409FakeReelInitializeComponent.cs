/*
 * After base initialization, calls SetRandomBgIconsForZeroLine once on the injected background
 * icons setter.
 */
using TelmeRia.Slot.Slot.Slot409.ReSpins.IconsSetter;
using TelmeRia.Slot.Components;

namespace TelmeRia.Slot.Slot.Slot409.FakeReels;

internal class Slot409FakeReelInitializeComponent : SlotComponent
{
    private readonly Slot409BgIconsSetter _iconsSetterBase;

    public Slot409FakeReelInitializeComponent(Slot409BgIconsSetter iconsSetter)
    {
        _iconsSetterBase = iconsSetter;
    }

    public override void Initialize()
    {
        base.Initialize();

        _iconsSetterBase.SetRandomBgIconsForZeroLine();
    }
}
