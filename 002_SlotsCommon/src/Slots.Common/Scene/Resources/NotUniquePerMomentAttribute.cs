namespace Slots.Common.Scene.Resources
{
    using System;

    /// <summary>
    /// Marks a scene resource of which several instances may live at one moment (up to MaxInstanceCount);
    /// a resource without it is unique per moment.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public class NotUniquePerMomentAttribute : Attribute
    {
        public NotUniquePerMomentAttribute(int maxInstanceCount = int.MaxValue)
        {
            MaxInstanceCount = maxInstanceCount;
        }

        public NotUniquePerMomentAttribute(short notUniquePerMomentCount) : this((int)notUniquePerMomentCount)
        {
        }

        public NotUniquePerMomentAttribute(long maxCount) : this((int)Math.Min(maxCount, int.MaxValue))
        {
        }

        public NotUniquePerMomentAttribute(ResourceMoment moment) : this()
        {
            Moment = moment;
        }

        public int MaxInstanceCount { get; }

        public ResourceMoment? Moment { get; }
    }
}
