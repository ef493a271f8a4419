/*
 * Installs a Slot84FreeFallActionPlanBuilder with fixed animation names "anim0" and "anim1", a
 * fall delay of 200 and a reels delay of 0. The random-voice node is looked up when the game scene
 * loads and released on unload. OnGameSceneLoaded must run before ProcessEnvironment, otherwise
 * the builder receives a null voice node and never plays a voice.
 */
using TelmeRia.Core.BaseGame;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Scene;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot84
{
    internal class Slot84FreeFallActionPlanBuilderComponent : BaseActionPlanBuilderComponent
    {
        /// <summary>
        /// Used as the exclusive upper bound of Random.Next, so voices "vo_0" to "vo_13" can be
        /// chosen.
        /// </summary>
        private const int MAX_RANDOM_VOICES_INDEX = 14;
        private readonly bool _isNWays;
        private readonly int _maxRandomVoiceIndex;
        private ControlNode _randomVoice;

        public Slot84FreeFallActionPlanBuilderComponent(bool isNWays = false)
        {
            this._maxRandomVoiceIndex = MAX_RANDOM_VOICES_INDEX;
            this._isNWays = isNWays;
        }

        public override void OnGameSceneLoaded(ContainerNode scene)
        {
            _randomVoice = scene.FindById<ControlNode>("random_voice");
        }

        public override void ProcessEnvironment()
        {
            // The `as` cast gives null when the environment's engine is not a FreeFallReelsEngine,
            // and that null is passed to the builder unchanged.
            var engine = MachineEnvironment.ReelEngine as TelmeRia.Shared.Slot.SlotCommon.Slot57.FreeFallReelsEngine;
            MachineEnvironment.AbstractActionPlanBuilder = new Slot84FreeFallActionPlanBuilder(engine,
                MachineEnvironment.LineModel, MachineEnvironment.LineRenderObject,
                MachineEnvironment.AnimIconRenderObject, "anim0", "anim1", 200f, 0,
                MachineEnvironment.AnticipatorActivator, MachineEnvironment.WildActivator,
                MachineEnvironment.FeatureActivator, _graphicsSlotParams.WildIcons, _graphicsSlotParams.WildEnumerator,
                _isNWays, _randomVoice, _maxRandomVoiceIndex);
        }
        
        public override void Unload(TelmeRia.Slot.SlotCommon.LoadContext context)
        {
            // Clears only this component's reference. A builder created earlier keeps the node it
            // was given.
            _randomVoice = null;
            
            base.Unload(context);
        }
    }
}
