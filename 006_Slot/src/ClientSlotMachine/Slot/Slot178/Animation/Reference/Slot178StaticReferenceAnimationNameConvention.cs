/*
 * State names the static activator posts: "wild0" starts the wild animation and "empty" stops it.
 */
namespace TelmeRia.Slot.Slot.Slot178.Animation.Reference
{
    using TelmeRia.Slot.ReferenceAnticipators;

    internal class Slot178StaticReferenceAnimationNameConvention : AnimationNameConvention
    {
        public override string GetStartStateName()
        {
            return "wild0";
        }

        public override string GetStopStateName()
        {
            return "empty";
        }
    }
}
