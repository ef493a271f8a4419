/*
 * Builds the line-win animations for regular spins and for auto spins, handing the same
 * expandable-wild operations object to both. Regular spins get a Slot135RegularSpinLineAction
 * built from the regular spin config, the "repeated" animation and the wild, bonus and scatter
 * index lists. Auto spins get the shared AutoSpinExpandableWildLineAction, which receives only the
 * wild indexes.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Actions.ExpandableWilds;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Slot.Slot135.WildAnimations;
using Monosyne.Actions.Interval;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot135.SlotAnimation
{
    internal class Slot135RegularSpinAnimationComponent : RegularSpinAnimationComponent
    {
        /// <summary>
        /// Injected once and passed unchanged into every line action this component creates, so
        /// regular and auto-spin wins drive the same wild operations.
        /// </summary>
        private readonly Slot135ExpandableWildOperations _wildOperations;

        public Slot135RegularSpinAnimationComponent(Slot135ExpandableWildOperations wildOperations)
        {
            _wildOperations = wildOperations;
        }

        protected override AbstractIntervalAction CreateLineAnimation(SpinResponse response,
            IReelSoundModel soundModelFactory)
        {
            return new Slot135RegularSpinLineAction(MachineEnvironment.ReelEngine, response.ViewReels,
                response.WinLines, MachineEnvironment.LineModel, MachineEnvironment.LineRenderObject,
                GetRegularSpinConfig(), "repeated", _wildsIconsIndexes, _bonusIconsIndexes, _scatterIconsIndexes,
                soundModelFactory.GetWinSound(), MachineEnvironment.SlotParams.WildEnumerator,
                MachineEnvironment.WildActivator, _wildOperations);
        }

        protected override AbstractIntervalAction CreateAutoSpinsLineAnimation(SpinResponse response,
            IReelSoundModel soundModelFactory)
        {
            // Auto-spin wins are configured with the game's free spin config rather than the
            // regular spin config used above.
            return new AutoSpinExpandableWildLineAction(MachineEnvironment.ReelEngine, response.ViewReels,
                response.WinLines,
                MachineEnvironment.LineModel, MachineEnvironment.LineRenderObject, MachineEnvironment.GameConfig.FreeSpinConfig,
                _wildsIconsIndexes, soundModelFactory.GetWinSound(), MachineEnvironment.SlotParams.WildEnumerator,
                MachineEnvironment.WildActivator, _wildOperations);
        }
    }
}
