/*
 * Plays per-reel dancing animations on registered dancer nodes, keyed by icon index, when a wild
 * animation starts. Start plays the dancer sound every time. For a registered icon it also resets
 * the dancer to static before posting the reel-specific state. Stop stops the sound and returns
 * the dancer to static.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.AnimationActivators;

using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot94
{
    [Obsolete("Do not reuse slot 94 infra")]
    internal class Slot94WildActivator : IReelAnimationActivator
    {
        private const string AnimPattern = "dancing_reel";
        public ReelEngine Engine { get; set; }

        readonly Dictionary<int, ControlNode> _dancers = new Dictionary<int, ControlNode>();
        private readonly SoundPlayerNode _dancerSound;

        public Slot94WildActivator(ReelEngine reelEngine, SoundPlayerNode dancerSound)
        {
            _dancerSound = dancerSound;
            Engine = reelEngine;
        }

        public void AddDancer(int iconIndex, ControlNode dancer)
        {
            // Dictionary.Add throws if a dancer is already registered for the same icon index.
            _dancers.Add(iconIndex, dancer);
        }

        public void Start(int reelNumber, int iconPosition, int iconIndex, int animationNumber)
        {
            _dancerSound.Play();
            ControlNode dancer;
            if (_dancers.TryGetValue(iconIndex, out dancer))
            {
                dancer.PostStateMachineEvent("static");
                // State names combine the pattern with the reel number, so reel 2 gives
                // "dancing_reel2".
                dancer.PostStateMachineEvent(AnimPattern + reelNumber);
            }
        }

        public void Stop(int reelNumber, int iconPosition, int iconIndex, int animationNumber)
        {
            _dancerSound.Stop();
            ControlNode dancer;
            if (_dancers.TryGetValue(iconIndex, out dancer))
            {
                dancer.PostStateMachineEvent("static");
            }
        }

        public float AnimationDuration(int reelNumber, int iconPosition, int iconIndex, int animationNumber)
        {
            // The duration comes from the first dancer enumerated, whatever the icon index; with
            // no dancers it is 0.
            if (_dancers.Count > 0)
            {
                var listItem = _dancers.First();
                return listItem.Value.GetStateActionDuration(AnimPattern + reelNumber);
            }
            return 0;
        }

        public void Deinitialize()
        {
        }
    }
}
