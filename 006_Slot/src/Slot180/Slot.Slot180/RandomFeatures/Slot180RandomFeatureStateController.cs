using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Components.CommonInterfaces;
using TelmeRia.Slot.Components.RandomFeature;

namespace TelmeRia.Slot.Slot.Slot180.RandomFeatures
{
    /// <summary>
    /// The random features of the panel, spin by spin: each spin's features become the current set and the
    /// last spin's the previous one (the panel shifts the previous set's first ones in).
    /// </summary>
    internal class Slot180RandomFeatureStateController : IStateController<IRandomFeatureItem>
    {
        public bool IsActive { get; set; } = true;

        public IList<IRandomFeatureItem> CurrentSet { get; private set; } = new List<IRandomFeatureItem>();

        public IList<IRandomFeatureItem> PreviousSet { get; private set; } = new List<IRandomFeatureItem>();

        public Task UpdateAsync(IList<IRandomFeatureItem> items, CancellationToken token)
        {
            PreviousSet = CurrentSet;
            CurrentSet = new List<IRandomFeatureItem>(items);
            return Task.FromResult(0);
        }

        public void Reset()
        {
            CurrentSet = new List<IRandomFeatureItem>();
            PreviousSet = new List<IRandomFeatureItem>();
        }
    }
}
