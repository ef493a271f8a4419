/*
 * Extends the free-fall action plan builder so that, once the bang animation has finished, a win
 * at least as large as the bet plays a randomly chosen voice clip. The base builder receives every
 * constructor argument except the voice node and the upper voice index, which are kept here. The
 * voice node is first sent "default", and then an event named "vo_" plus a random number.
 */
using System;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.AnimationActivators;
using TelmeRia.Core.Icons;
using TelmeRia.Core.Lines;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Shared.Slot.SlotCommon.Slot57;
using Monosyne.Scene.V3;
using ReelsEngine;
using ReelsEngine.ReelsSceneObjects;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot84
{
    internal class Slot84FreeFallActionPlanBuilder : Slot57FreeFallActionPlanBuilder
    {
        private readonly int _maxRandomVoiceIndex;
        private readonly ControlNode _randomVoice;
        private readonly Random _random = new Random();

        public Slot84FreeFallActionPlanBuilder(FreeFallReelsEngine engine, ILineModel lineModel,
            IReelsLinesObject lineRenderer,
            IReelsIconsObject animRenderer, string animationName, string bangAnimName, float fallDelay,
            int reelsDelay, System.Collections.Generic.IList<IReelAnimationActivator> anticipatorActivator,
            IReelAnimationActivator wildActivator, IReelAnimationActivator featureActivator,
            System.Collections.Generic.List<IconDescr> wildIcons,
            IWildEnumerator wildEnumerator, bool isNWays, ControlNode randomVoice,
            int maxRandomVoiceIndex) : base(
            engine, lineModel, lineRenderer, animRenderer, animationName, bangAnimName, fallDelay, reelsDelay,
            anticipatorActivator, wildActivator, featureActivator, wildIcons, wildEnumerator, isNWays)
        {
            this._maxRandomVoiceIndex = maxRandomVoiceIndex;
            this._randomVoice = randomVoice;
        }

        protected override async Task BuildAfterBangAnimationAsync(long totalWin, long totalBet)
        {
            // Nothing plays when the win is below the bet or no voice node was found. For example,
            // a win of 50 on a bet of 100 returns here, while a win of exactly 100 goes on to play
            // a voice.
            if (totalWin < totalBet || _randomVoice == null)
            {
                return;
            }
                
            // Awaiting the reset to "default" first means the voice event is always posted to a
            // state machine that has just been reset.
            await _randomVoice.PostStateMachineEventAsync("default");
            // Random.Next excludes its upper bound, so a maximum of 14 yields "vo_0" through
            // "vo_13".
            await _randomVoice.PostStateMachineEventAsync("vo_" + _random.Next(0, _maxRandomVoiceIndex));
        }
    }
}
