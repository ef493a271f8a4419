/*
 * Creates a coin fly object, places it over a given reel icon and turns it to face the target. The
 * control is created through the UI control factory. Its position is taken from the reel engine.
 * Its rotation is then worked out from its world position and the target's, both expressed in the
 * origin's local space.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Shared;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot237.Progress.Resources;
using Slots.Common.Machines.Resources;
using Monosyne.Models;

namespace TelmeRia.Slot.Slot.Slot237.Progress
{
    public class Slot237FlyProgressFactory : ISlot237FlyProgressFactory
    {
        /// <summary>
        /// Added to the computed direction angle, so the coin graphic's own orientation lines up
        /// with the flight direction.
        /// </summary>
        private const float FlyRotationAngleOffset = 90;

        protected readonly IReelEngine _reelEngine;
        protected readonly ISlotUiControlFactory _slotUiControlFactory;

        public Slot237FlyProgressFactory(IReelEngine reelEngine, ISlotUiControlFactory slotUiControlFactory)
        {
            _reelEngine = reelEngine;
            _slotUiControlFactory = slotUiControlFactory;
        }

        /// <summary>
        /// Both points are mapped into the origin's local space and subtracted; e.g. coin at (0, 0)
        /// and target at (10, 0) give the vector (10, 0), whose angle plus the offset becomes the
        /// rotation.
        /// </summary>
        protected virtual float GetFlyObjectRotation(TransformModel flyObject, TransformModel origin, TransformModel target)
        {
            var flyObjectTransform = flyObject.WorldTransform;
            var originTransform = origin;
            var targetTransform = target;
            var flyObjectPoint = originTransform.InvertTransformVector(ref flyObjectTransform.Position);
            var targetPoint = originTransform.InvertTransformVector(ref targetTransform.WorldTransform.Position);
            return (float)(targetPoint - flyObjectPoint).CalculateToAngle() + FlyRotationAngleOffset;
        }

        public async Task<IFlyObjectControl> CreateAsync(IconIndex icon, TransformModel origin, TransformModel target, CancellationToken token)
        {
            var control = await _slotUiControlFactory.CreateAndInitializeAsync<CoinsFlyObjectControl>(token);
            control.ThrowCanceledIfNull();
            // The position must be set before the transform model is calculated on the next line,
            // so the rotation is measured from the icon's location.
            control.SetPosition(_reelEngine.GetIconPositionOnReels(icon));
            var flyObjectModel = control.Node.CalculateTransformModel();
            // Origin is passed through so the angle is computed in the same space as the node the
            // coin will be added to.
            control.SetAngle(GetFlyObjectRotation(flyObjectModel, origin, target));
            return control;
        }
    }
}
