/*
 * Footer sounds for this slot, identical to the base except for the max-lines handler.
 */
using TelmeRia.Shared.Slot.Footer.Sounds;
using TelmeRia.Slot.Events.FooterEvents;
using TelmeRia.Slot.Footer;

namespace TelmeRia.Slot.Slot.Slot159.ChangeBet
{
	class Slot159FooterSoundComponent : FooterSoundComponent
	{
        public Slot159FooterSoundComponent(IFooterSoundModelFactory factory)
            : base(factory)
		{
		}
		
        /// <summary>
        /// Left empty, so the base handling for MaxLinesPressed never runs here.
        /// </summary>
        public override void Handle(MaxLinesPressed message)
        {
        }
	}
}
