/*
 * Looks up one anticipation sound per reel by formatting the id pattern with each reel index from
 * 0. Multi-engine machines size the array by their widest slot.
 */
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.MultiEngine;
using Monosyne.Scene.V3;
using System.Linq;

namespace TelmeRia.Slot.SoundsComponents
{
    internal class AnticipationSounds: IAnticipationSounds
    {
        private readonly string _anticipationPattern;
        private readonly MachineEnvironment _environment;

        public AnticipationSounds(string anticipationPattern, MachineEnvironment environment)
        {
            _anticipationPattern = anticipationPattern;
            _environment = environment;
        }

        public SoundPlayerNode[] GetSounds()
        {
            var reelsCount = GetSlotColumns(_environment);
            var sounds = new SoundPlayerNode[reelsCount];
            for (var i = 0; i < reelsCount; i++)
                sounds[i] = _environment.SoundsScene.FindById<AbstractNode>(string.Format(_anticipationPattern, i)).ExtractSound();
            
            return sounds;
        }

        protected virtual int GetSlotColumns(MachineEnvironment environment) => environment.SlotParams.ReelCount;
    }

    internal class MultiEngineAnticipationSounds : AnticipationSounds
    {
        public MultiEngineAnticipationSounds(string anticipationPattern, MachineEnvironment environment)
            : base(anticipationPattern, environment)
        {

        }

        /// <summary>
        /// Takes the largest reel count among all slots, so every reel of every slot has a sound.
        /// The cast throws if the environment is not a multi-engine one, and Max throws on an empty
        /// list.
        /// </summary>
        protected override int GetSlotColumns(MachineEnvironment environment) => ((MultiEngineMachineEnvironment)environment).MultiSlotParams.Params.Select(slot => slot.ReelCount).Max();
    }
}
