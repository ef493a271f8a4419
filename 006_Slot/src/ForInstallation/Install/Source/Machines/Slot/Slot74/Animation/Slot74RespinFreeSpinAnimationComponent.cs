/*
 * Supplies the Slot74 actions for free spins and re-spins. Initialize builds the wild and scatter
 * icon index lists, which the builders below use. Free-spin wins play through the Slot74
 * expandable-wild line action, which adds the princess animation. Stopping into re-spins reuses
 * the re-spin line action with the re-spin config. Scatter wins use the shared expandable-wild
 * scatter action.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Actions.ExpandableWilds;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.SlotCommon.Slot94;
using TelmeRia.Slot.Slot.Slot74.Animation.Action;
using Monosyne.Actions.Interval;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot74.Animation {
    internal class Slot74RespinFreeSpinAnimationComponent : RespinFreeSpinAnimationComponent {
        private readonly IGameStateMachine<SpinResponse> _stateMachine;
        private readonly Slot74PrincessComponent _princessComponent;
        private IExpandableWildOperations _wildOperations;
        private List<int> _wildsIconsIndexes;
        private List<int> _scatterIconsIndexes;

        public Slot74RespinFreeSpinAnimationComponent(IGameStateMachine<SpinResponse> stateMachine,
            IExpandableWildOperations wildOperations, Slot74PrincessComponent princessComponent) {
            _stateMachine = stateMachine;
            _wildOperations = wildOperations;
            _princessComponent = princessComponent;
        }

        /// <summary>
        /// Must run before any builder below, because until then the two index lists are null. A
        /// missing wild or scatter icon set produces an empty list rather than null.
        /// </summary>
        public override void Initialize() {
            base.Initialize();
            _wildsIconsIndexes = MachineEnvironment.SlotParams.WildIcons?.Select(icon => icon.IconIndex).ToList() ?? new List<int>();
            _scatterIconsIndexes = MachineEnvironment.SlotParams.ScatterIcons?.Select(icon => icon.IconIndex).ToList() ?? new List<int>();
        }

        private AbstractIntervalAction StartSpinAnimation(SpinResponse response) {
            return CreateStartSpinAnimation(ReSpinConfig);
        }

        /// <summary>
        /// Most inputs come from the machine environment. The per-instance parts are the wild index
        /// list, the wild operations given to the constructor and the princess component.
        /// </summary>
        protected override AbstractIntervalAction BuildFreeSpinLineAction(SpinResponse response,
            ISpinConfig spinConfig) {
            return new Slot74FreeSpinExpandableWildLineAction(MachineEnvironment.ReelEngine, response.ViewReels,
                response.WinLines, MachineEnvironment.LineModel, MachineEnvironment.LineRenderObject, spinConfig,
                _wildsIconsIndexes, MachineEnvironment.FreeSpinSoundModel.GetWinSound(),
                MachineEnvironment.SlotParams.WildEnumerator, MachineEnvironment.WildActivator,
                _wildOperations, _princessComponent);
        }

        /// <summary>
        /// The stop that leads into re-spins is built as a re-spin line action using the re-spin
        /// config rather than the config of the spin that just ended.
        /// </summary>
        protected override AbstractIntervalAction StopToBeginRespinsAnimation(SpinResponse current) {
            return BuildReSpinLineAction(current, ReSpinConfig);
        }

        /// <summary>
        /// Scatter wins use the regular sound model for both the win and start-spin sounds, with
        /// the free-spin config and the "repeated" state name.
        /// </summary>
        protected override AbstractIntervalAction CreateScatterAnimation(SpinResponse response) {
            return new ScatterExpandableWildLineAction(MachineEnvironment.ReelEngine, response.ViewReels,
                response.WinLines, MachineEnvironment.LineModel, MachineEnvironment.LineRenderObject,
                MachineEnvironment.GameConfig.FreeSpinConfig,
                "repeated", GetRegularSoundModel().GetWinSound(), GetRegularSoundModel().GetStartSpinSound(),
                _scatterIconsIndexes, _wildsIconsIndexes, MachineEnvironment.SlotParams.WildEnumerator,
                MachineEnvironment.WildActivator, _wildOperations);
        }
    }
}
