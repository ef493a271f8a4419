/*
 * Carries a feature type and value for a multi-wheel feature. Triggering it does no work.
 */
using System.Threading.Tasks;
using TelmeRia.Slot.Components.RandomFeature;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot205.Bugs {

    internal class Slot205MultiWheelFeatureItem : IMultiWheelFeatureItem {
        public RandomFeatureType FeatureType { get; }
        public int FeatureValue { get; }
        public Slot205MultiWheelFeatureItem(RandomFeatureType featureType, int featureValue) {
            FeatureType = featureType;
            FeatureValue = featureValue;
        }

        /// <summary>
        /// Returns an already completed task, so a caller awaiting the trigger continues at once.
        /// </summary>
        public Task TriggerAsync() {
            return Task.FromResult(0);
        }
    }
}
