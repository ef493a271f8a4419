/*
 * Forwards control creation to the environment's factory. Every overload returns the factory's own
 * task or control unchanged. DeInitialize also goes to that factory, so it acts on the factory
 * shared by all holders.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Layouts;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Slots.Common.Machines.Resources;
using Slots.Common.Screen;
using TelmeRia.Slot.Components;

namespace TelmeRia.Shared.Slot.EnvironmentComponents.Decorators
{
    /// <summary>The slot's control factory (its resources, as the slot game gives them) as a service, read from the machine environment.</summary>
    public class SlotUiControlFactoryDecoratorComponent : SlotComponent, ISlotUiControlFactory
    {
        /// <summary>
        /// Read per call, so a replaced factory is used from the next call on.
        /// </summary>
        private ISlotUiControlFactory Factory => MachineEnvironment.SlotUiControlFactory;

        public Task<T> CreateAndInitializeAsync<T>(params object[] attributeValues) where T : UiControl
            => Factory.CreateAndInitializeAsync<T>(attributeValues);

        /// <summary>
        /// CancellationToken matches this parameter exactly, so a token passed first picks this
        /// overload instead of being boxed into attributeValues.
        /// </summary>
        public Task<T> CreateAndInitializeAsync<T>(CancellationToken token, params object[] attributeValues) where T : UiControl
            => Factory.CreateAndInitializeAsync<T>(token, attributeValues);

        /// <summary>
        /// The holder node is passed along; attaching the control to it is left to the factory.
        /// </summary>
        public Task<T> CreateAndInitializeAsync<T>(ContainerNode holder, params object[] attributeValues) where T : UiControl
            => Factory.CreateAndInitializeAsync<T>(holder, attributeValues);

        public Task<T> CreateAndInitializeAsync<T>(LinearLayoutGroupNode holder, params object[] attributeValues) where T : UiControl, ILayoutElementHolder
            => Factory.CreateAndInitializeAsync<T>(holder, attributeValues);

        public Task<T> CreateAsync<T>(params object[] attributeValues) where T : UiControl
            => Factory.CreateAsync<T>(attributeValues);

#pragma warning disable 618
        /// <summary>
        /// Warning 618, the use of an obsolete member, is muted around this synchronous forwarder
        /// only and restored right after it.
        /// </summary>
        public T CreateAndInitialize<T>(params object[] attributeValues) where T : UiControl
            => Factory.CreateAndInitialize<T>(attributeValues);
#pragma warning restore 618

        public void DeInitialize() => Factory.DeInitialize();
    }
}
