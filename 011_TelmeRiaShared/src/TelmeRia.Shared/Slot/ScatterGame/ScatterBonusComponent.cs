using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.ProgressPanel;

namespace TelmeRia.Shared.Slot.ScatterGame
{
    /// <summary>
    /// Runs a slot bonus when the state machine enters the scatter state: a machine derives and says, in
    /// ScatterOnEntered, when its bonus runs and, in ProcessResult, what its result does to the spin (then resumes).
    /// </summary>
    internal abstract class ScatterBonusComponent : SlotComponent
    {
        protected readonly ISlotBonus _scatterBonus;

        protected ScatterBonusComponent(ISlotBonus scatterBonus)
        {
            _scatterBonus = scatterBonus;
        }

        public override void Initialize()
        {
            base.Initialize();
            _scatterBonus.InitializeData(MachineEnvironment);
        }

#pragma warning disable CS0618 // the older slots' scatter bonuses read the state machine of the component
        public override void Subscribe()
        {
            base.Subscribe();
            GameStateMachine.Scatter.Entered += ScatterOnEntered;
        }

        public override void Unsubscribe()
        {
            if (GameStateMachine != null)
            {
                GameStateMachine.Scatter.Entered -= ScatterOnEntered;
            }

            base.Unsubscribe();
        }

        public override void Deinitialize()
        {
            _scatterBonus.UnloadBonus();
            base.Deinitialize();
        }
#pragma warning restore CS0618

        protected abstract void ProcessResult(ProgressBonusResult result);

        protected abstract void ScatterOnEntered();
    }
}
