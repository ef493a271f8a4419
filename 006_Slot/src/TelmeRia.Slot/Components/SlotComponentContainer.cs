using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Scene.V3;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.Components
{
    /// <summary>
    /// The components a slot is built of: passes each step of the slot's loading, start and closing on to all of them,
    /// in the order they were added.
    /// </summary>
    public class SlotComponentContainer : IEnumerable<ISlotComponent>
    {
        private readonly List<ISlotComponent> _components = new List<ISlotComponent>();

        public IEnumerable<IRunnerComponent> RunnerComponents => _components.OfType<IRunnerComponent>();

        public IEnumerable<EnvironmentComponent> EnvironmentComponents => _components.OfType<EnvironmentComponent>();

        public void Add(ISlotComponent component) => _components.Add(component);

        public void SetGameEnvironment(MachineEnvironment environment) =>
            _components.ForEach(component => component.SetGameEnvironment(environment));

        public void Load(LoadContext context) => _components.ForEach(component => component.Load(context));

        public void InitializeStateMachine() => _components.ForEach(component => component.InitializeStateMachine());

        public void OnGameSceneLoaded(ContainerNode scene) => _components.ForEach(component => component.OnGameSceneLoaded(scene));

        public void ProcessEnvironment()
        {
            foreach (var component in EnvironmentComponents)
            {
                component.ProcessEnvironment();
            }
        }

        public void Subscribe() => _components.ForEach(component => component.Subscribe());

        public void Unsubscribe() => _components.ForEach(component => component.Unsubscribe());

        public async Task InitializeAsync(CancellationToken token)
        {
            foreach (var component in _components)
            {
                token.ThrowIfCancellationRequested();
                // SlotComponent.InitializeAsync calls its Initialize (obsolete for callers)
                await component.InitializeAsync(token);
            }
        }

        public void Deinitialize() => _components.ForEach(component => component.Deinitialize());

        // The components are the slot's lifetime scope's (SlotBootstrapper resolves them there), which disposes them with the
        // components builder; the slot forgets them.
        public void Clear() => _components.Clear();

        public IEnumerator<ISlotComponent> GetEnumerator() => _components.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
