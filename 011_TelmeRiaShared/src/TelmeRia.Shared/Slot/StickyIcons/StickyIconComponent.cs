using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Slot.EnvironmentComponents;

namespace TelmeRia.Shared.Slot.StickyIcons
{
    /// <summary>
    /// The sticky icons of a slot: the icons stuck over the reels (the reel engine's sticky entities, see
    /// <c>CreateStickyWildIconEntity</c>) stay while a feature (free spins, respins) goes on, and are taken away when
    /// the game comes back to idle. Slots that stick icons of their own derive from it.
    /// </summary>
    public class StickyIconComponent : EnvironmentComponent
    {
        public override void Subscribe()
        {
            base.Subscribe();
            GameStateMachine.Idle.Entered += RemoveStickyIcons;
        }

        public override void Unsubscribe()
        {
            GameStateMachine.Idle.Entered -= RemoveStickyIcons;
            base.Unsubscribe();
        }

        private void RemoveStickyIcons()
        {
            MachineEnvironment.ReelEngine.EntitiesEngine.RemoveAllStickyIconEntities();
        }
    }
}
