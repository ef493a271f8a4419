/*
 * Builds slot 94's action plans on top of the base plan builder. While IsRespins is set, the
 * regular line sequence becomes: start wilds, line animations with their sound, stop wilds, then a
 * SpinPressed message unless IsSkip was set while the plan played, so the next respin starts on
 * its own. InsertWildAnimations is left empty, so lines get no wild animations from it. The
 * anticipated stop plan is AnticipationSpinStop, then a fade of the start spin sound.
 * AnticipationSpinStop lays every reel's delay, stop and anticipation steps into one flat
 * sequence, choosing per icon as reels are visited whether to accelerate, wait or cancel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.AnimationActivators;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Icons;
using TelmeRia.Core.Lines;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Events.FooterEvents;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using ReelsEngine;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot94;

[Obsolete("Do not reuse slot 94 infra")]
internal class Slot94ActionPlanBuilder : BaseActionPlanBuilder
{
    private readonly IEventAggregator _eventAggregator;

    /// <summary>
    /// Set and cleared by Slot94ActionPlanBuilderComponent on the respins start and end events.
    /// </summary>
    public bool IsRespins { get; set; }

    /// <summary>
    /// Set by the component on a skip during respins; cleared each time a respins line plan is
    /// built.
    /// </summary>
    public bool IsSkip { get; set; }

    public Slot94ActionPlanBuilder(
        ReelEngine engine,
        ILineModel lineModel, 
        IReelsLinesObject lineRenderer, 
        string animationName, 
        IList<IReelAnimationActivator> anticipatorActivator, 
        IReelAnimationActivator wildActivator, 
        IReelAnimationActivator featureActivator, 
        List<IconDescr> wildIcons, 
        IWildEnumerator wildEnumerator,
        IEventAggregator eventAggregator) : base(engine, lineModel, lineRenderer, animationName, anticipatorActivator, wildActivator, featureActivator, wildIcons, wildEnumerator)
    {
        _eventAggregator = eventAggregator;
    }

    protected override void InsertWildAnimations(
        List<List<int>> viewReels, 
        List<AbstractIntervalAction> startWilds, 
        List<AbstractIntervalAction> stopWilds, 
        AnimationLinesDataItem item, 
        int closureReel, 
        int wildPosition, 
        int wildIndex,
        int lineIndex)
    {
    }

    protected override List<AbstractIntervalAction> MakeRegularLineSequenceActions(
        List<List<int>> viewReels, 
        List<AbstractIntervalAction> startWilds, 
        List<AbstractIntervalAction> stopWilds, 
        AnimationLinesData data, 
        ISpinConfig config, 
        IReelSoundModel sounds, 
        int blinkIterations)
    {
        if (IsRespins)
        {
            // Cleared at build time, so a skip from an earlier plan does not carry over; a skip
            // while this plan plays still suppresses the SpinPressed at its end.
            IsSkip = false;

            var plan = new List<AbstractIntervalAction>();
            plan.Add(new ParallelInterval(startWilds));
            plan.Add(new ParallelInterval(new []
            {
                ActionPlans.Line.StartLineAnimations(Engine, lineRenderer, data, animationName, config.BlinkDuration, config.BlinkIterations, WildIcons, WildEnumerator, viewReels, wildActivator),
                ActionPlans.Sounds.StartLineSound(Engine, data, animationName, config.BlinkDuration, blinkIterations, sounds, WildIcons, WildEnumerator, viewReels, wildActivator) }));
            plan.Add(new ParallelInterval(stopWilds));
            plan.Add(new FuncIntervalAction(() =>
            {
                // IsSkip is read when the action runs, not when the plan is built.
                if (IsSkip) return;
                _eventAggregator.SendMessageAsync<SpinPressed>();
            }));

            return plan;
        }

        // Outside respins the base sequence is used unchanged.
        return base.MakeRegularLineSequenceActions(viewReels, startWilds, stopWilds, data, config, sounds, blinkIterations);
    }

    public override AbstractIntervalAction BuildStopAnticipatedSpinPlan(List<List<int>> viewReels, IAnticipationConfig config, ISpinConfig spinConfig, IReelSoundModel sounds)
    {
        return new SequenceInterval(new List<AbstractIntervalAction>
            {
                AnticipationSpinStop(Engine,
                    viewReels,
                    config,
                    spinConfig,
                    anticipatorActivator,
                    sounds),
                ActionPlans.Sounds.FadeStop(
                    sounds.GetStartSpinSound())
            }
        );
    }
    
    public static AbstractIntervalAction AnticipationSpinStop(
        ReelEngine engine,
        List<List<int>> viewReels,
        IAnticipationConfig config, 
        ISpinConfig spinConfig, 
        IList<IReelAnimationActivator> anticipatorActivators, 
        IReelSoundModel sounds)
    {
        // Only the first activator is looked at. If it is not a CompositeReelAnimationActivator,
        // both locals are null and the per-reel icon step does nothing; First throws if the
        // composite wraps no Slot94AnticipateIconActivator.
        var compositeActivator = anticipatorActivators[0] as CompositeReelAnimationActivator;
        var iconActivator = compositeActivator?.WrapedActivators.First(activator => activator is Slot94AnticipateIconActivator);

        var stopReelSound = sounds.GetStopReelSound();

        // Per anticipation icon: reelAnticipatorCounter counts the reels of its set visited so
        // far, anticipatorCounter those that show the icon, and anticipationControl marks an icon
        // whose anticipation is over so later reels skip it. MinIconsForWin[0] is the threshold
        // for every icon.
        var reelAnticipatorCounter = new int[config.AnticipationIcons.Length];
        var anticipatorCounter = new int[config.AnticipationIcons.Length];
        var anticipationControl = new bool[config.AnticipationIcons.Length];

        var actions = new List<AbstractIntervalAction>();

        var velocity = new Vector2D(0, config.AnticipatedSpinSpeed);

        // Plays the stop reel sound on every reel direction change, from the plan's first action
        // until the cleanup action removes the handler.
        void OnReelDirectionChange<T>(T i)
        {
            Shared.Utils.PlaySound(stopReelSound);
        }

        actions.Add(new FuncIntervalAction(() =>
        {
            engine.ReelDirectionChange += OnReelDirectionChange;
        }));

        for (var i = 0; i < viewReels.Count; i++)
        {
            var closureReel = i;
            // Index of this reel's delay, so a later step for the same reel can swap it for a
            // longer one.
            var blockWaitStopReel = actions.Count;

            actions.Add(ActionPlans.Delay(spinConfig.SpinStopDelay));
            actions.Add(new FuncIntervalAction(() =>
            {
                engine.Stop(closureReel, viewReels[closureReel]);
            }));

            // Index just after this reel's stop call; an accelerator inserted here runs before the
            // steps added later for this reel.
            var blockAnticipate = actions.Count;

            for (var j = 0; j < config.AnticipationIcons.Length; j++)
            {
                if (anticipationControl[j] || Array.IndexOf(config.AnticipationReels[j], i) == -1) continue;

                reelAnticipatorCounter[j]++;

                var closureAnticipator = j;
                // Checked before this reel is counted. With MinIconsForWin[0] = 3, once the icon
                // has landed on two earlier reels, each further reel of the set waits
                // ContinueDurationAnticipating instead of SpinStopDelay before it stops.
                if (anticipatorCounter[closureAnticipator] >= config.MinIconsForWin[0] - 1)
                {
                    actions[blockWaitStopReel] = ActionPlans.Delay(config.ContinueDurationAnticipating);
                }

                if (viewReels[i].Contains(config.AnticipationIcons[j]))
                {
                    var anticipatorIndex = j;
                    anticipatorCounter[closureAnticipator]++;

                    // The reel that brings the count to one short of a win (the second of three)
                    // gets an accelerator: wait for it to stop, start this icon's anticipator,
                    // play the acceleration sound, and speed every later reel to
                    // AnticipatedSpinSpeed over AcceleratedDuration.
                    if (anticipatorCounter[closureAnticipator] == config.MinIconsForWin[0] - 1)
                    {
                        var accelerator = new List<AbstractIntervalAction>
                        {
                            ActionPlans.Spin.WaitForStopReel(engine, closureReel),
                            new FuncIntervalAction(() =>
                            {
                                anticipatorActivators[anticipatorIndex].Start(4, closureAnticipator, 
                                    config.AnticipationIcons[closureAnticipator], config.AnticipationIcons[closureAnticipator]);
                            }),
                            ActionPlans.Sounds.Play(sounds.GetReelAccelerationSound()),
                            new FuncIntervalAction(() =>
                            {
                                for(var k = closureReel + 1; k < engine.ReelConfig.ReelCount; k++)
                                {
                                    engine.ChangeVelocity(k, velocity, config.AcceleratedDuration);
                                }
                            })
                        };

                        actions.Insert(blockAnticipate, new SequenceInterval(accelerator));
                    }
                    else
                    {
                        // Other landings just wait for this reel to stop before the icon step.
                        actions.Add(ActionPlans.Spin.WaitForStopReel(engine, closureReel));
                    }

                    // Starts the icon activator on the first row of this reel that shows the icon,
                    // and plays the anticipator sound for this reel and icon.
                    actions.Add(new FuncIntervalAction(() =>
                    {
                        if (iconActivator != null)
                        {
                            var reel = viewReels[closureReel];
                            var icon = config.AnticipationIcons[closureAnticipator];
                            var index = reel.IndexOf(icon);
                            iconActivator.Start(closureReel, index, icon, icon);
                        }

                        sounds.GetAnticipatorSound(closureReel, closureAnticipator)?.Play();
                    }));
                }
                else if (config.AnticipationReels[j].Length - reelAnticipatorCounter[j] + anticipatorCounter[closureAnticipator] < config.MinIconsForWin[0])
                {
                    // Something needs undoing only when the icon has landed at least once. Then,
                    // after this reel stops, the acceleration sound stops, and the icon's
                    // anticipator and sound are stopped on every reel of its set.
                    if (anticipatorCounter[closureAnticipator] != 0)
                    {
                        actions.Add(ActionPlans.Spin.WaitForStopReel(engine, closureReel));
                        actions.Add(ActionPlans.Sounds.Stop(sounds.GetReelAccelerationSound()));

                        var anticipatorIndex = j;
                        var isLose = anticipatorCounter[j] < config.MinIconsForWin[0];

                        actions.Add(new FuncIntervalAction(() =>
                        {
                            for (var k = 0; k < config.AnticipationReels[closureAnticipator].Length; k++)
                            {
                                if (isLose)
                                {
                                    anticipatorActivators[anticipatorIndex].Stop(config.AnticipationReels[closureAnticipator][k], closureAnticipator,
                                        config.AnticipationIcons[closureAnticipator], closureAnticipator);
                                }

                                sounds.GetAnticipatorSound(config.AnticipationReels[closureAnticipator][k], closureAnticipator)?.Stop();
                            }
                        }));
                    }

                    // Set even when the icon never landed, so no later reel checks this icon
                    // again.
                    anticipationControl[j] = true;
                }
            }
        }

        // Cleanup waits until every reel has stopped.
        actions.Add(ActionPlans.Spin.WaitForSlotStop(engine));

        actions.Add(new FuncIntervalAction(() =>
        {
            // Removes the direction handler, stops every anticipator sound of every icon, and
            // stops each wrapped activator other than the icon one on the reels of the first
            // anticipation set.
            engine.ReelDirectionChange -= OnReelDirectionChange;

            for (var i = 0; i < config.AnticipationIcons.Length; i++)
            {
                for (var j = 0; j < config.AnticipationReels[i].Length; j++)
                {
                    sounds.GetAnticipatorSound(config.AnticipationReels[i][j], i)?.Stop();
                }
            }

            foreach (var activator in compositeActivator.WrapedActivators)
            {
                if (activator is Slot94AnticipateIconActivator) continue;

                for (var i = 0; i < config.AnticipationReels[0].Length; i++)
                {
                    activator.Stop(config.AnticipationReels[0][i], 0, config.AnticipationIcons[0], -1);
                }
            }
        }));

        // Stops the acceleration sound in every case, including when no cancel step ran.
        actions.Add(ActionPlans.Sounds.Stop(sounds.GetReelAccelerationSound()));

        return new SequenceInterval(actions);
    }
}
