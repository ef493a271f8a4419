using TelmeRia.Core.AnimationActivators;

namespace TelmeRia.Slot.ReferenceAnticipators
{
    /// <summary>
    /// What the reference anticipators of a slot are made from: the names of their nodes (from the resource convention),
    /// the icons that are anticipated, and the activators made for them.
    /// </summary>
    public class ReferenceAnticipatorDto
    {
        public string AnticipatorTemplate;
        public string AnticipatorBgTemplate;
        public string AnticipatorsContainerTemplate;
        public string AnticipatorsBgContainerTemplate;
        public string SlotStartTemplate;
        public int[] AnticipationIcons;

        public IReelAnimationActivator AnticipatorsActivator;
        public IReelAnimationActivator AnticipatorsBgActivator;
    }
}
