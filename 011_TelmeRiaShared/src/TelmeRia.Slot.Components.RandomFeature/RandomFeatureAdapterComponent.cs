/*
 * Wraps any slot component as a random feature of a given type; triggering is passed on to the
 * wrapped component when that component itself implements IRandomFeatureItem.
 */
using System.Threading.Tasks;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Components.RandomFeature
{
    public class RandomFeatureAdapterComponent : RandomFeatureComponentBase
    {
        private readonly SlotComponent _component;

        public RandomFeatureAdapterComponent( RandomFeatureType featureType, SlotComponent component ) : base( featureType )
        {
            _component = component;
        }

        public override Task TriggerAsync()
        {
            // When the wrapped component is not a feature item, triggering finishes at once with a
            // completed task.
            if ( !(_component is IRandomFeatureItem randomFeatureItem) )
            {
                return Task.FromResult( 0 );
            }
            
            return randomFeatureItem.TriggerAsync();
        }
    }
}
