/*
 * Base for slot components: a set of virtual lifecycle hooks that do nothing by default, so
 * subclasses override only what they need. The environment is set first and the state machine is
 * then resolved from it, so SetGameEnvironment must come before InitializeStateMachine. The
 * response properties read through both of them. The generic parameter sets the type that
 * SpinResult casts to, and the non-generic subclass fixes that type to the base spin result.
 */
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using System.Threading;
using System.Threading.Tasks;
using GameStateMachine = TelmeRia.Core.BaseGame.GameStateMachine.IGameStateMachine<TelmeRia.Core.ReelNetAPI.SpinResponse>;
using SpinResponse = TelmeRia.Core.ReelNetAPI.SpinResponse;

namespace TelmeRia.Slot.Components
{
    public abstract class SlotComponent<TSpinResult> : ISlotComponent, System.IDisposable where TSpinResult : Slots.Common.API.Model.Machine.SpinResult
    {
        [System.Obsolete("Don't use this property, inject it in ctor")]
        protected GameStateMachine GameStateMachine { get; private set; }
        [System.Obsolete("Don't use this property, inject state machine")]
        protected SpinResponse CurrentResponse => GameStateMachine.MakeRequest.CurrentResponse;
        [System.Obsolete("Don't use this property, inject state machine")]
        protected SpinResponse PreviousResponse => GameStateMachine.MakeRequest.PreviousResponse;
        [System.Obsolete("Don't use this property, inject state machine")]
        protected SpinResponse StartGameResponse => MachineEnvironment.ResponseWrapper.REStartGameResponse.SpinResponse;
        [System.Obsolete("Don't use this property, inject state machine")]
        protected SpinResponse LastResponse => CurrentResponse ?? StartGameResponse;
        [System.Obsolete("Please don't use this properties in new slot components, its added to support old machines")]
        protected TSpinResult SpinResult => (TSpinResult)MachineEnvironment.ResponseWrapper.GetSpinResult();

        protected MachineEnvironment MachineEnvironment;

        protected bool _isDisposed;

        public virtual void SetGameEnvironment(MachineEnvironment environment)
        {
            MachineEnvironment = environment;
        }

        public virtual void InitializeStateMachine()
        {
            GameStateMachine = GetStateMachineInternal();
        }

        protected virtual GameStateMachine GetStateMachineInternal()
        {
            // Override point that lets a subclass supply a different state machine to
            // InitializeStateMachine.
            return MachineEnvironment.GetGameStateMachine<GameStateMachine>();
        }

        public virtual void Load(SlotCommon.LoadContext context)
        {
        }

        public virtual void Initialize()
        {
        }

        /// <summary>
        /// By default this runs the synchronous Initialize and returns a completed task, so a
        /// subclass that overrides only Initialize still serves async callers.
        /// </summary>
        public virtual Task InitializeAsync(CancellationToken token)
        {
            Initialize();
            return Task.CompletedTask;
        }

        public virtual void Deinitialize()
        {
        }

        public virtual void OnGameSceneLoaded(Monosyne.Scene.V3.ContainerNode scene)
        {
        }

        public virtual void Subscribe()
        {
        }

        public virtual void Unload(SlotCommon.LoadContext context)
        {
        }

        public virtual void Unsubscribe()
        {
        }

        public virtual void Dispose()
        {
            // Only sets the flag, which subclasses can check through _isDisposed.
            _isDisposed = true;
        }
    }

    public abstract class SlotComponent : SlotComponent<Slots.Common.API.Model.Machine.SpinResult>
    {
    }
}
