using TelmeRia.Slot.Components;

namespace TelmeRia.Slot.Slot.Slot210
{
    /// <summary>
    /// Slot 210's ReSpins component: its builder adds it and its module gives it the icons holder's name
    /// ("anim_icons_holder_0"); nothing calls a member of its own, and what it shows is not in the sources.
    /// </summary>
    internal class Slot210ReSpinsComponent : SlotComponent
    {
        private readonly string _iconsHolderName;

        public Slot210ReSpinsComponent(string iconsHolderName)
        {
            _iconsHolderName = iconsHolderName;
        }
    }
}
