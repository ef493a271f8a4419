/*
 * Builds the per-reel anticipation effect for Slot278 and defines the two UI controls it shows.
 * CreateAsync picks the scatter control when the result's anticipated icons share an id with the
 * configured scatter icons, and the respin control otherwise. It creates the control for the
 * result's reel index, adds it to the 'anticipators_bg_0' container and places it at row 0 of that
 * reel. The control is wrapped with its container in a DisposeReelAnticipator and joined by reel
 * acceleration and an acceleration sound in one composite. Both controls drive their scene node's
 * state machine with 'show' and 'default' events.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot278.Configuration;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.Anticipation.ReelAnticipator;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Machines.Resources;
using Slots.Common.Scene.Resources;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Screen;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot278.Anticipation
{
    public class Slot278ReelAnticipatorFactory : IReelAnticipatorFactory
    {
        private readonly ISlotUiControlFactory _controlFactory;
        /// <summary>
        /// Lazy defers the scene lookup until the first anticipator is created; after that, the
        /// same node is reused for every later one.
        /// </summary>
        private readonly Lazy<ContainerNode> _container;

        private readonly IRhombusReelEngine _reelEngine;
        private readonly IReelSoundModel _soundModel;
        private readonly ISlot278Config _config;

        public Slot278ReelAnticipatorFactory(
            IRhombusReelEngine reelEngine,
            IReelSoundModel soundModel,
            ISlot278Config config,
            ISlotSceneProvider sceneProvider,
            ISlotUiControlFactory controlFactory)
        {
            _config = config;
            _reelEngine = reelEngine;
            _soundModel = soundModel;
            _controlFactory = controlFactory;

            _container = new Lazy<ContainerNode>(() => sceneProvider.SlotScene.FindById<ContainerNode>("anticipators_bg_0"));
        }

        public async Task<IReelAnticipator> CreateAsync(IReelAnticipationResult result, CancellationToken token)
        {
            // The token is checked on entry, and the awaited control creation also receives it.
            token.ThrowIfCancellationRequested();

            var anticipators = new List<IReelAnticipator>();

            // One shared id is enough: a result anticipating both a scatter and a non-scatter icon
            // still gets the scatter control.
            if (_config.ScatterIconIds.HasIntersection(result.AnticipatedIcons))
            {
                var controller = await _controlFactory.CreateAndInitializeAsync<Slot278ScatterAnticipator>(token, result.ReelIndex);
                _container.Value.AddChild(controller);

                // Point(ReelIndex, 0) places the control at the first icon position of the
                // anticipated reel.
                controller.TransformModel.Position = _reelEngine.GetIconPositionOnReels(new Point(result.ReelIndex, 0));
                anticipators.Add(new DisposeReelAnticipator<Slot278ScatterAnticipator>(_container.Value, controller));
            }
            else
            {
                var controller = await _controlFactory.CreateAndInitializeAsync<Slot278RespinAnticipator>(token, result.ReelIndex);
                _container.Value.AddChild(controller);

                controller.TransformModel.Position = _reelEngine.GetIconPositionOnReels(new Point(result.ReelIndex, 0));
                anticipators.Add(new DisposeReelAnticipator<Slot278RespinAnticipator>(_container.Value, controller));
            }

            // Accelerate anticipator
            anticipators.Add(new ReelAccelerateAnticipator(_reelEngine, result.ReelIndex, 100, 100));
            // Sounds
            anticipators.Add(new AccelerateSoundReelAnticipator(_soundModel.GetReelAccelerationSound()));

            return new CompositeReelAnticipator(anticipators);
        }
    }

    /// <summary>
    /// Both controls carry NotUniquePerMoment(5) and a resource path with a {0} placeholder. This
    /// respin variant loads the '_respins' object.
    /// </summary>
    [NotUniquePerMoment(5)]
    [DynamicSlotResource("slot/anticipators/scatter_{0}_respins.object")]
    public class Slot278RespinAnticipator : UiControl, IReelAnticipator
    {
        private ControlNode _sceneNode;

        public Slot278RespinAnticipator(AbstractNode rootNode) : base(rootNode)
        {
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();
            // The cast requires the loaded scene object to be a ControlNode. StartAnticipation and
            // EndAnticipation use _sceneNode, so initialization must run before either is called.
            _sceneNode = (ControlNode)_sceneObject;
        }

        public void StartAnticipation()
        {
            // 'show' and 'default' are events posted to the scene node's state machine;
            // EndAnticipation posts 'default'.
            _sceneNode.PostStateMachineEvent("show");
        }

        public void EndAnticipation()
        {
            _sceneNode.PostStateMachineEvent("default");
        }
    }

    /// <summary>
    /// Matches the respin control in every member and differs only in its resource path.
    /// </summary>
    [NotUniquePerMoment(5)]
    [DynamicSlotResource("slot/anticipators/scatter_{0}.object")]
    public class Slot278ScatterAnticipator : UiControl, IReelAnticipator
    {
        private ControlNode _sceneNode;

        public Slot278ScatterAnticipator(AbstractNode rootNode) : base(rootNode)
        {
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();
            _sceneNode = (ControlNode)_sceneObject;
        }

        public void StartAnticipation()
        {
            _sceneNode.PostStateMachineEvent("show");
        }

        public void EndAnticipation()
        {
            _sceneNode.PostStateMachineEvent("default");
        }
    }
}
