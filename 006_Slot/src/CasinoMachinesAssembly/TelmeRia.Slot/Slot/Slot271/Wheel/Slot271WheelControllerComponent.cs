/*
 * Plugs the slot 271 wheel into the slot 248 train controller component. Each carriage node
 * becomes a Sector. The controller is a Slot271WheelController whose head is the "train" node and
 * whose start, stop and off-screen Y positions come from marker nodes in the slot scene. RollOut
 * and RollStartAsync go straight to that controller.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.SlotCommon.Slot248;
using TelmeRia.Slot.Scene;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.API.Model.Machine;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot271.Wheel
{
    public class Slot271WheelControllerComponent : Slot248TrainControllerComponent
    {
        public Slot271WheelControllerComponent(
            ITrainCarriages trainCarriages,
            ITrainPrizes trainPrizes,
            ITrainSound trainSound,
            ISlotSceneProvider sceneProvider) 
            : base(trainCarriages, trainPrizes, trainSound, sceneProvider)
        {
            
        }
        
        protected override Carriage GetCarriage(AbstractNode car, IReadOnlyList<WheelPrizeView> prizeView)
        {
            return new Sector(car, prizeView);
        }
        
        protected override TrainController GetController()
        {
            var head = _sceneProvider.SlotScene.FindById<AbstractNode>("train");
            var stopPosition = GetPositionY("stop_position");
            var offScreenPosition = GetPositionY("offscreen_position");
            var initialPosition = GetPositionY("initial_position");
            // ToList hands the controller a new list. The controller reads the first two entries
            // to derive spacing, so at least two carriages must exist.
            return new Slot271WheelController(_sceneProvider.GameScene.GetFramePulse(), _trainPrizes.AllPrizes, new CarriageHead(head), _cars.ToList(), initialPosition, stopPosition, offScreenPosition, _trainSound);
        }

        private float GetPositionY(string id)
        {
            // Only the Y of the node's transform position is used; X and Z are ignored.
            return _sceneProvider.SlotScene.FindById<AbstractNode>(id).TransformModel.Position.Y;
        }

        public override void RollOut()
        {
            _trainController.RollOut();
        }

        public override Task RollStartAsync(CancellationToken token)
        {
            return _trainController.RollStartAsync(token);
        }
    }


}
