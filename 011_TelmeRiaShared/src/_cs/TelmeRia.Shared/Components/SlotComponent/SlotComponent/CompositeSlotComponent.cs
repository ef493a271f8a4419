/*
 * Passes every lifecycle call on to a list of inner components, so a group of components can be
 * registered as one. Each override runs the base implementation first and then calls the same
 * method on each inner component in list order. Teardown calls (Unload, Deinitialize, Unsubscribe,
 * Dispose) keep this same forward order and are not reversed. The inner components therefore see
 * the same environment, load context and scene as the composite, in the same call sequence.
 */
using System;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using System.Collections.Generic;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Scene.V3;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Components
{
    public class CompositeSlotComponent : SlotComponent
    {
        /// <summary>
        /// The caller's list reference is stored as given, so items the caller adds to it later are
        /// included in later calls. A null list fails on the first forwarded call.
        /// </summary>
        protected readonly IList<ISlotComponent> InnerComponents;

        public CompositeSlotComponent(IList<ISlotComponent> innerComponents)
        {
            InnerComponents = innerComponents;
        }

        public override void SetGameEnvironment(MachineEnvironment environment)
        {
            base.SetGameEnvironment(environment);
            InnerComponents.ForEach(i=>i.SetGameEnvironment(environment));
        }

        public override void InitializeStateMachine()
        {
            base.InitializeStateMachine();
            InnerComponents.ForEach(i=>i.InitializeStateMachine());
        }

        public override void Load(LoadContext context)
        {
            base.Load(context);
            InnerComponents.ForEach(i=>i.Load(context));
        }

        public override void Unload(LoadContext context)
        {
            base.Unload(context);
            InnerComponents.ForEach(i=>i.Unload(context));
        }

        public override void Initialize()
        {
            base.Initialize();
            InnerComponents.ForEach(i=>i.Initialize());
        }

        public override void Deinitialize()
        {
            base.Deinitialize();
            InnerComponents.ForEach(i=>i.Deinitialize());
        }

        public override void OnGameSceneLoaded(ContainerNode scene)
        {
            base.OnGameSceneLoaded(scene);
            InnerComponents.ForEach(i=>i.OnGameSceneLoaded(scene));
        }

        public override void Subscribe()
        {
            base.Subscribe();
            InnerComponents.ForEach(i=>i.Subscribe());
        }

        public override void Unsubscribe()
        {
            base.Unsubscribe();
            InnerComponents.ForEach(i=>i.Unsubscribe());
        }

        /// <summary>
        /// Base disposal runs before any inner component is disposed.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            InnerComponents.ForEach(i=>i.Dispose());
        }
    }
}
