using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot310.Map.UiControls.Tiles
{
    /// <summary>
    /// A shore or water tile of the slot 310 map (its tile tag names the scene: shore_l, shore_r, water_l, water_r):
    /// the shore's foam rolls on, the water waves in one of its wave animations.
    /// </summary>
    [NotUniquePerMoment(200)]
    [DynamicSceneResource("game310/slot/tilemap/tiles/{water}.object")]
    public class Slot310TileWithWaterUiControl : UiControl
    {
        protected ControlNode _anim;

        public Slot310TileWithWaterUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        public void Anim_FoamRepeat()
        {
            _anim.PostStateMachineEvent("Foam_Repeat");
        }

        public void MakeWaves(int waveId)
        {
            _anim.PostStateMachineEvent($"Waves_{waveId}");
        }

        protected override void InitializeComponents()
        {
            _anim = _sceneObject.FindById<ControlNode>("anim");
            base.InitializeComponents();
        }
    }
}
