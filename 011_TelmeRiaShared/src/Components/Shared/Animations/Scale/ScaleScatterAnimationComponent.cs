/*
 * Supplies the scatter win animation for the scaled layout. It builds a ScatterScaleAction with
 * the regular spin config, the win and start-spin sounds from the regular sound model, the scatter
 * icon indexes and the node found by holder name.
 */
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using ReelsEngine;

namespace TelmeRia.Slot.Actions.Scale.Animations
{
    internal class ScaleScatterAnimationComponent : ScatterAnimationComponent
    {
        private string _holderName;
        private readonly IReelEngine _reelEngine;
        private readonly IGraphicsSlotParams _slotParams;
        private readonly ISlotSceneProvider _sceneProvider;

        public ScaleScatterAnimationComponent(string holderName, IReelEngine reelEngine, IGraphicsSlotParams slotParams,
            ISlotSceneProvider sceneProvider)
        {
            _holderName = holderName;
            _reelEngine = reelEngine;
            _slotParams = slotParams;
            _sceneProvider = sceneProvider;
        }

        protected override AbstractIntervalAction BuildScatterLineAnimation(SpinResponse response)
        {
            // The start-spin sound is passed so the action can stop it when every win line has
            // line index 0.
            return new ScatterScaleAction(_reelEngine, response.ViewReels, response.WinLines, GetRegularSpinConfig(), "repeated",
                GetRegularSoundModel().GetWinSound(),
                GetRegularSoundModel().GetStartSpinSound(),
                _slotParams.ScatterIcons.Select(icon => icon.IconIndex).ToList(),
                GetObjectToScale());
        }

        private AbstractNode GetObjectToScale()
        {
            // Looked up on each call, so the holder node must already be in the slot scene.
            return _sceneProvider.SlotScene.FindById<AbstractNode>(_holderName);
        }
    }
}
