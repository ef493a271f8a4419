using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.MultiEngine.Actions.Lines;

namespace TelmeRia.Slot.Slot.Slot189
{
    /// <summary>The regular spin of slot 189's engines (the multi engine regular spin).</summary>
    public class Slot189RegularSpinAnimationComponent : MultiEngineRegularSpinAnimationComponent
    {
    }

    /// <summary>The scatter (free spins trigger) spin of slot 189's engines.</summary>
    public class Slot189ScatterAnimationComponent : MultiEngineScatterAnimationComponent
    {
    }

    /// <summary>The bonus spin of slot 189's engines.</summary>
    public class Slot189BonusAnimationComponent : MultiEngineBonusAnimationComponent
    {
    }

    /// <summary>The free spins of slot 189, that respins may interrupt (the respins free spin animation).</summary>
    public class Slot189FreeSpinsAnimationComponent : MultiEngineRespinFreeSpinAnimationComponent
    {
        public Slot189FreeSpinsAnimationComponent(IGameStateMachine<SpinResponse> stateMachine) : base(stateMachine)
        {
        }
    }
}
