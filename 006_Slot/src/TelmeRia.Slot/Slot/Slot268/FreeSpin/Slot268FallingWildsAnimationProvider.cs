using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using TelmeRia.Slot.Scene;

namespace TelmeRia.Slot.Slot.Slot268.FreeSpin
{
    /// <summary>The fall of the wilds on a reel: the state "fall" of "falling_wild_{reel}". The names are a guess.</summary>
    public class Slot268FallingWildsAnimationProvider
    {
        private readonly ISlotSceneProvider _sceneProvider;

        public Slot268FallingWildsAnimationProvider(ISlotSceneProvider sceneProvider)
        {
            _sceneProvider = sceneProvider;
        }

        public AbstractIntervalAction GetAnimation(int reel)
        {
            var node = _sceneProvider.SlotScene?.FindById<ControlNode>("falling_wild_" + reel);
            return new FuncIntervalAction(() => node?.PostStateMachineEvent("fall"), true);
        }
    }
}
