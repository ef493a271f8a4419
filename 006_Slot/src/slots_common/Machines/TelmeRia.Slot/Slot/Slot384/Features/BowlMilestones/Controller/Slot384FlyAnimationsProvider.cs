/*
 * Builds the bowl milestone animation: effects fly from scatter positions to colored bowls, each
 * bowl hit plays once with a sound, and the scatter entities on the reels play their fly
 * animation. FlyAction expands each bowl color into fly paths through the icons config and returns
 * everything as one parallel action. Scene nodes and the hit sound are resolved lazily.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot384.Configs;
using TelmeRia.Slot.Slot.Slot384.Features.BowlMilestones.Data;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Utils.Cache;

namespace TelmeRia.Slot.Slot.Slot384.Features.BowlMilestones.Controller
{
    public class Slot384FlyAnimationsProvider
    {
        private const string FlyingElementsNodeId = "flying_elements";
        private const string BowlsContainerNodeId = "bowls";
        private const string BowlHitSoundId = "bowl_hit_sound";
        /// <summary>
        /// The wait passed to DelayAction between starting a fly path and playing that bowl's hit.
        /// </summary>
        private const int FlyDelay = 820;
        
        /// <summary>
        /// Tracks which of the three base bowls already has a hit queued in the current FlyAction.
        /// A path color outside Blue, Red and Green throws on lookup.
        /// </summary>
        private Dictionary<Slot384BowlColor, bool> _bowlsHitAnimationToggle;
        private readonly Lazy<ControlNode> _flyingContainer;
        private readonly Lazy<ControlNode> _bowlsContainer;
        private readonly Slot384FlyingPositionCalculator _positionCalculator;
        private readonly IFramePulse _framePulse;
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly Slot384MainConfig _config;
        private readonly Lazy<SoundPlayerNode> _hitSound;

        public Slot384FlyAnimationsProvider(
            ISlotSceneProvider slotSceneProvider,
            Slot384FlyingPositionCalculator positionCalculator,
            IFramePulse framePulse,
            IMultiReelEngine multiReelEngine,
            Slot384MainConfig config)
        {
            _positionCalculator = positionCalculator;
            _framePulse = framePulse;
            _multiReelEngine = multiReelEngine;
            _config = config;
            _bowlsHitAnimationToggle = CreateToggle();

            // These lookups run on the first Value access, so the scenes must contain the nodes by
            // the time FlyAction first needs them.
            _flyingContainer = new Lazy<ControlNode>(() =>
                slotSceneProvider.SlotScene.FindById<ControlNode>(FlyingElementsNodeId));
            _bowlsContainer = new Lazy<ControlNode>(() =>
                slotSceneProvider.SlotScene.FindById<ControlNode>(BowlsContainerNodeId));
            _hitSound = new Lazy<SoundPlayerNode>(() => 
                slotSceneProvider.SoundScene.FindById<ControlNode>(BowlHitSoundId).ExtractSound());
        }

        private Dictionary<Slot384BowlColor, bool> CreateToggle()
        {
            return new Dictionary<Slot384BowlColor, bool>
            {
                { Slot384BowlColor.Blue, false },
                { Slot384BowlColor.Red, false },
                { Slot384BowlColor.Green, false }
            };
        }

        public AbstractIntervalAction FlyAction()
        {
            var mapping = _positionCalculator.GetScatterMappingPositions();
            
            // With no scatter mapping, nothing flies and no reel animation is started.
            if (!mapping.Any())
            {
                return new EmptyIntervalAction(0);
            }

            // Reset on each call so that a bowl hit in an earlier FlyAction is queued again.
            _bowlsHitAnimationToggle = CreateToggle();
            var actions = new List<AbstractIntervalAction>();

            foreach (var pair in mapping)
            {
                var iconFlyPaths = _config.Icons.IconFlyPathsMapping[pair.Value];
                foreach (var path in iconFlyPaths)
                {
                    var pathActions = new List<AbstractIntervalAction>();

                    // Node ids combine the mapping key and the lower-case path color, e.g. a key
                    // printing as 7 with Green gives fly_7_to_green. Nodes are found now, while
                    // the action plays later.
                    var node = _flyingContainer.Value.FindById<ControlNode>($"fly_{pair.Key.ToString()}_to_{path.ToString().ToLower()}");
                    pathActions.Add(new FuncIntervalAction(() => node.PostStateMachineEvent("play")));

                    // Only the first path reaching a bowl adds the delay, hit and sound. With
                    // GreenBlue and GreenRed scatters, Green is hit once, and Blue and Red once
                    // each.
                    if (_bowlsHitAnimationToggle[path] != true)
                    {
                        _bowlsHitAnimationToggle[path] = true;

                        var hitNode = _bowlsContainer.Value
                            .FindById<ControlNode>($"hit_{_config.BowlsColorConfig[path]}");
                        
                        pathActions.Add(new DelayAction(FlyDelay));
                        pathActions.Add(new ParallelInterval(new FuncIntervalAction(
                            () => hitNode.PostStateMachineEvent("play")),
                            new FuncIntervalAction(
                            () => _hitSound.Value.Play())));
                    }

                    actions.Add(new SequenceInterval(pathActions));
                }
            }

            // If no active engine is a ReelEngine, the fly actions built above are dropped and an
            // empty action is returned.
            var reelEngine = _multiReelEngine.ReelEngines.FirstOrDefault(r => r.Active) as ReelEngine;

            if (reelEngine == null)
            {
                return new EmptyIntervalAction(0);
            }
            
            var scatters = _positionCalculator.GetScatterPositionsOnReels();
            
            foreach (var scatter in scatters)
            {
                // The entity is fetched while the action is built; its fly animation starts when
                // the action runs.
                var entity = reelEngine.GetForceStopedEntity(scatter.Key, scatter.Value);
                
                actions.Add(new FuncIntervalAction(() =>
                {
                    reelEngine.StartAnimation(entity, "fly");
                }));
            }
            
            return new ParallelInterval(actions);
        }
    }
}
