/*
 * Supplies the state names posted to start and stop anticipation animations; subclasses can
 * override both.
 */
namespace TelmeRia.Slot.ReferenceAnticipators
{
    public class AnimationNameConvention
    {
        public virtual string GetStartStateName() => "show";
        public virtual string GetStopStateName() => "default";
    }
}
