using TelmeRia.Slot.Components.BigIcon.Control;
using TelmeRia.Slot.Components.BigIcon.Factory;

namespace TelmeRia.Slot.Components.BigIcon.Controller
{
    /// <summary>
    /// Plays the single-cell icons that go with a big icon (<see cref="IconTypeEnum.AdditionalBigIcon"/>), as the big icon plays.
    /// </summary>
    public class AdditionalBigIconController : BigIconController
    {
        public override string IconType => nameof(IconTypeEnum.AdditionalBigIcon);

        public AdditionalBigIconController(BigIconHolder bigIconHolder, IBigIconControlFactory bigIconControlFactory)
            : base(bigIconHolder, bigIconControlFactory)
        {
        }
    }
}
