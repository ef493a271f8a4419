using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Components
{
    /// <summary>
    /// Machine component interface
    /// </summary>
    public interface ISlotComponent : IDisposable
    {
        /// <summary>
        /// Organizes multithreading data exchange between components.
        /// <seealso cref="MachineEnvironment"/>
        /// </summary>
        void SetGameEnvironment(MachineEnvironment environment);

        /// <summary>
        /// Triggers when the game scene is loaded.
        /// Adds the scene nodes to the specific container node <see cref="ContainerNode"/> or immediately initializes component.
        /// </summary>
        void OnGameSceneLoaded(ContainerNode scene);

        /// <summary>
        /// Initializes the specific <see cref="IStateMachine{T}"/> state.
        /// </summary>
        void InitializeStateMachine();

        /// <summary>
        /// Adds the specific scene to the main scene.
        /// </summary>
        /// <param name="context"> Scene name. <see cref="LoadContext"/> </param>
        void Load(LoadContext context);
        
        /// <summary>
        /// Removes the specific scene from the main scene.
        /// </summary>
        /// <param name="context"> Scene name. <see cref="LoadContext"/>  </param>
        void Unload(LoadContext context);

        /// <summary>
        /// Initializes the specific component such as: create a specific object, fill the data, synchronize multithreaded data, etc.
        /// </summary>
        [System.Obsolete("Don`t use this method, it will be removed. Use InitializeAsync instead.", false)]
        void Initialize();
        
        /// <summary>
        /// Warning!!! This method is not used by all components yet, all components
        /// will be updated to use it.
        /// Initializes the specific component such as: create a specific object, fill the data, synchronize multithreaded data, etc.
        /// </summary>
        Task InitializeAsync(CancellationToken token);
        
        /// <summary>
        /// The opposite method to <see cref="Initialize"/>
        /// </summary>
        void Deinitialize();

        /// <summary>
        /// Subscribe to events, such as IStateMAchine or specific events that are required by the above component.
        /// </summary>
        void Subscribe();

        /// <summary>
        /// The opposite method to <see cref="Subscribe"/>
        /// </summary>
        void Unsubscribe();
    }
}
