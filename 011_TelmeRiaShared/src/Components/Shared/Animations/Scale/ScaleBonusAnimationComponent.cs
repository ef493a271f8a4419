/*
 * Supplies the bonus win animation for the scaled layout. It builds a BonusScaleAction from the
 * spin response, the regular spin config and win sound, the scatter icon indexes and the scene
 * node found by holder name. The node is looked up again each time an animation is created.
 */
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using ReelsEngine;

namespace TelmeRia.Slot.Actions.Scale.Animations
{
    public class ScaleBonusAnimationComponent : BonusAnimationComponent
    {
        private string _holderName;
        private readonly IReelEngine _reelEngine;
        private readonly IGraphicsSlotParams _slotParams;
        private readonly ISlotSceneProvider _sceneProvider;

        public ScaleBonusAnimationComponent(string holderName, IReelEngine reelEngine, IGraphicsSlotParams slotParams, ISlotSceneProvider sceneProvider)
        {
            _holderName = holderName;
            _reelEngine = reelEngine;
            _slotParams = slotParams;
            _sceneProvider = sceneProvider;
        }

        protected override AbstractIntervalAction CreateBonusAnimation(SpinResponse response)
        {
            // The animation name "repeated" is fixed here, and scatter icon entries are reduced to
            // their drawable indexes.
            return new BonusScaleAction(_reelEngine, response.ViewReels, response.WinLines, GetRegularSpinConfig(), "repeated",
                GetRegularSoundModel().GetWinSound(),
                _slotParams.ScatterIcons.Select(icon => icon.IconIndex).ToList(), GetObjectToScale());
        }

        private AbstractNode GetObjectToScale()
        {
            // Looked up on each call, so the holder node must be in the slot scene by the time an
            // animation is built.
            return _sceneProvider.SlotScene.FindById<AbstractNode>(_holderName);
        }
    }
}
