/*
 * Adds a fixed set of injected updatables to a shared update collection when the slot component
 * initializes.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.Common.Environment;
using TelmeRia.Slot.Components;

namespace TelmeRia.Shared.Slot.EnvironmentComponents
{
    public class UpdateComponent : SlotComponent
    {
        readonly IUpdatableCollection _updatableCollection;
        readonly IList<IUpdatable> _updatableList;

        public UpdateComponent(IUpdatableCollection updatableCollection, IList<IUpdatable> updatableList)
        {
            _updatableCollection = updatableCollection;
            _updatableList = updatableList;
        }

        /// <summary>
        /// Runs synchronously, ignores the cancellation token and returns an already completed
        /// task.
        /// </summary>
        public override Task InitializeAsync(CancellationToken token)
        {
            _updatableCollection.UpdateList.AddRange(_updatableList);

            return Task.CompletedTask;
        }
    }
}
