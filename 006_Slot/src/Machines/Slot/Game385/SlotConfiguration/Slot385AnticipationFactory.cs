/*
 * Builds reel anticipation. When a reel's anticipated icons include the scatter and that reel
 * currently shows no sticky icon, it creates an anticipator control placed over the reel, adds it
 * to the anticipation container and pairs it with the start sound. Otherwise it returns a no-op
 * anticipator. The reel engine, container node and sound are resolved lazily, from the first
 * engine of the regular slot mode and from the slot and sound scenes. The control class switches
 * scene-node state machines between the "default" and "show" states.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using ReelsEngine;

using Monosyne;

using Monosyne.Fsm;
using Monosyne.Scene.V3;

using ZALVETIA.Common.UI;
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;

using Slots.Common.Machines.Resources;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.Utils;
using Slots.Common.Utils.Machines;
using Slots.Common.Helpers;

using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.Anticipation.ReelAnticipator;
using TelmeRia.Shared.Slot.MultiEngine;

using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Scene;

using TelmeRia.Slot.Slot.Slot356.Configs;

namespace TelmeRia.Slot.Slot.Slot385.Anticipation
{
    using REGULAR = Slot385AnticipatorUiControl.States;

    public class Slot385AnticipationFactory : IReelAnticipatorFactory
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly ISlotUiControlFactory _controlFactory;
        private readonly Slot356IconsConfig _iconsConfig;

        private readonly Lazy<IReelEngine> _reelEngine;
        private readonly Lazy<ContainerNode> _anticipationContainer;
        private readonly Lazy<SoundPlayerNode> _anticipationSound;
        /// <summary>
        /// Holds only the scatter id, so only scatter anticipation produces a visible effect.
        /// </summary>
        private readonly IList<int> _anticipationIconIds;

        public Slot385AnticipationFactory(
            IResponseProvider<SpinResponse> responseProvider,
            ISlotSwitcherModesEngineConfig switcherConfig,
            IMultiReelEngine multiReelEngine,
            ISlotUiControlFactory controlFactory,
            ISlotSceneProvider sceneProvider,
            Slot356IconsConfig iconsConfig)
        {
            _responseProvider = responseProvider;
            _controlFactory = controlFactory;
            _iconsConfig = iconsConfig;

            _anticipationIconIds = new List<int>() { _iconsConfig.ScatterIconId };
            // First throws if the regular mode has no engines; that engine supplies the symbol
            // width used for placement.
            var engineIndex = switcherConfig.GetModeEngineIndexes(switcherConfig.RegularSlotMode).First();
            // The three lookups run on the first CreateAsync call that gets past the early return,
            // not in the constructor.
            _reelEngine = new Lazy<IReelEngine>(() => multiReelEngine.ReelEngines[engineIndex]);
            _anticipationContainer = new Lazy<ContainerNode>(() => sceneProvider.SlotScene.FindById<ContainerNode>("anticipators_bg_0"));
            _anticipationSound = new Lazy<SoundPlayerNode>(() => sceneProvider.SoundScene.FindById<ControlNode>("anticipationStart").GetSound());
        }

        public async Task<IReelAnticipator> CreateAsync(IReelAnticipationResult result, CancellationToken token)
        {
            // Stops before any lookup if cancellation was already requested.
            token.ThrowIfCancellationRequested();

            var anticipators = new List<IReelAnticipator>();

            // Two early exits: no scatter among the anticipated icons, or the anticipated reel in
            // the current response already holds a sticky icon.
            if (!_anticipationIconIds.HasIntersection(result.AnticipatedIcons) || _responseProvider.Current.ViewReels[result.ReelIndex].HasIntersection(_iconsConfig.AllStickyIconsIds))
            {
                return new NullReelAnticipator();
            }

            var control = await _controlFactory.CreateAndInitializeAsync<Slot385AnticipatorUiControl>(token).WithCancellation(token);

            // The x offset is symbol width times reel index, so width 200 on reel 2 gives 400; y
            // stays 0 inside the container.
            control.TransformModel.Position = new Vector2D(_reelEngine.Value.ReelConfig.SymbolSize.X * result.ReelIndex, 0);
            _anticipationContainer.Value.AddChild(control);
            // The control is added as a child here and handed, with the same container, to
            // DisposeReelAnticipator; the composite drives it together with the sound anticipator.
            anticipators.Add(new DisposeReelAnticipator<Slot385AnticipatorUiControl>(_anticipationContainer.Value, control));
            anticipators.Add(new AccelerateSoundReelAnticipator(_anticipationSound.Value));

            return new CompositeReelAnticipator(anticipators);
        }
    }

    /// <summary>
    /// The scene object is loaded from this resource path; it holds the nodes found in
    /// InitializeComponents.
    /// </summary>
    [SceneResource("game385/slot/anticipators/scene.object", AsyncStates.None)]
    [NotUniquePerMoment(5)]
    public class Slot385AnticipatorUiControl
    : UiControl, IReelAnticipator
    {
        /// <summary>
        /// Null until InitializeComponents finds them in the scene object, so calls made before
        /// that would hit a null field.
        /// </summary>
        protected ControlNode _anticipator_bg_0_1 = null;
        protected ControlNode _anticipator_0_1 = null;

        public Slot385AnticipatorUiControl(AbstractNode rootNode)
            : base(rootNode) { }

        /// <summary>
        /// Only the background node is switched; StartAnticipation and EndAnticipation never call
        /// the Anticipator01 methods.
        /// </summary>
        public void StartAnticipation()
        {
            AnticipatorBg01_Show();
        }

        public void EndAnticipation()
        {
            AnticipatorBg01_Default();
        }

        public void AnticipatorBg01_Default()
        {
            _anticipator_bg_0_1.StateMachine.SendEvent(REGULAR.Default);
        }

        public void AnticipatorBg01_Show()
        {
            _anticipator_bg_0_1.StateMachine.SendEvent(REGULAR.Show);
        }

        public void Anticipator01_Default()
        {
            _anticipator_0_1.StateMachine.SendEvent(REGULAR.Default);
        }

        public void Anticipator01_Show()
        {
            _anticipator_0_1.StateMachine.SendEvent(REGULAR.Show);
        }

        /// <summary>
        /// Both nodes are found before base.InitializeComponents runs.
        /// </summary>
        protected override void InitializeComponents()
        {
            _anticipator_bg_0_1 = _sceneObject.FindById<ControlNode>("anticipator_bg_0_1");
            _anticipator_0_1 = _sceneObject.FindById<ControlNode>("anticipator_0_1");

            base.InitializeComponents();
        }

        /// <summary>
        /// State names sent as events to the nodes' state machines; the file aliases this class as
        /// REGULAR.
        /// </summary>
        public static class States
        {
            public const string Default = "default";
            public const string Show = "show";
        }
    }
}
