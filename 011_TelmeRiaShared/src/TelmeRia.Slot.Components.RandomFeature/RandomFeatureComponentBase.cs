/*
 * Base for slot components that act as random features: it stores the feature type given at
 * construction and, unless a subclass overrides it, triggers by returning an already completed
 * task.
 */
using System.Threading.Tasks;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Components.RandomFeature
{
    public abstract class RandomFeatureComponentBase : SlotComponent, IRandomFeatureItem
    {
        protected RandomFeatureComponentBase( RandomFeatureType featureType )
        {
            FeatureType = featureType;
        }

        public RandomFeatureType FeatureType { get; }

        public virtual Task TriggerAsync()
        {
            return Task.FromResult( 0 );
        }
    }
}
