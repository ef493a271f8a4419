/*
 * Builds the timed actions that a spin's plans are made of: waits for reel stops, win lines drawn
 * and blinked, icon and wild animations, and sounds. Almost every factory wraps its work in a
 * FuncIntervalAction lambda, so the work is done when the action runs, not when it is built.
 * StartLineAnimations and StartLineSound walk the same AnimationLinesData steps and size each step
 * the same way: the longest icon animation, or else the blink length. Run side by side, a step's
 * sound can then keep pace with its lines. WaitForReelsStop ties a plan to the engine's stop
 * events.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using ReelsEngine;
using TelmeRia.Core.AnimationActivators;
using TelmeRia.Core.Icons;
using TelmeRia.Core.Lines;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Core.Sounds;

namespace TelmeRia.Core.BaseGame
{
    /// <summary>The building blocks of the action plans: drawing win lines, icon animations and sounds.</summary>
    public static class ActionPlans
    {
        /// <summary>Waits the given time (ms).</summary>
        public static AbstractIntervalAction Delay(float milliseconds) => new EmptyIntervalAction(milliseconds);

        /// <summary>
        /// Both waits share WaitForReelsStop; the -1 passed by WaitForSlotStop means "all reels" to
        /// that class.
        /// </summary>
        public static class Spin
        {
            /// <summary>Ends when every reel of the engine has stopped.</summary>
            public static AbstractIntervalAction WaitForSlotStop(IReelEngine engine) => new WaitForReelsStop(engine, -1);

            /// <summary>Ends when that reel has stopped.</summary>
            public static AbstractIntervalAction WaitForStopReel(IReelEngine engine, int reelIndex) => new WaitForReelsStop(engine, reelIndex);
        }

        /// <summary>Waits for the engine's stop event (one reel's, or all reels' when reelIndex is negative), heard from its creation on.</summary>
        private class WaitForReelsStop : AbstractIntervalAction
        {
            /// <summary>
            /// Both events are unsubscribed from this engine in End.
            /// </summary>
            private readonly IReelEngine _engine;
            /// <summary>
            /// A negative value waits for every reel; zero or more waits for that one reel.
            /// </summary>
            private readonly int _reelIndex;
            /// <summary>
            /// Set by the event handlers and never reset, so a stop heard before the next update is
            /// not lost.
            /// </summary>
            private bool _stopped;

            /// <summary>
            /// Subscribes when the action is built, not when it starts running. A stop that comes
            /// between building the plan and reaching this action still counts.
            /// </summary>
            public WaitForReelsStop(IReelEngine engine, int reelIndex)
            {
                _engine = engine;
                _reelIndex = reelIndex;
                // Only one event is followed: SlotsStoped for all reels, ReelStoped for a single
                // reel.
                if (_reelIndex < 0) _engine.SlotsStoped += OnSlotsStoped;
                else _engine.ReelStoped += OnReelStoped;
            }

            private void OnSlotsStoped() => _stopped = true;

            /// <summary>
            /// ReelStoped fires for every reel; only the awaited index sets the flag.
            /// </summary>
            private void OnReelStoped(int reel)
            {
                if (reel == _reelIndex) _stopped = true;
            }

            /// <summary>
            /// If no event was heard, this falls back to the engine's SpinningReels, which catches
            /// a reel that stopped before the action existed. The fallback works only when the
            /// engine is a ReelEngine; otherwise the flag alone decides. Example: reelIndex 2 with
            /// SpinningReels {3, 4} counts as stopped.
            /// </summary>
            private bool IsStopped =>
                _stopped || _engine is ReelEngine engine && (_reelIndex < 0 ? engine.SpinningReels.Count == 0 : !engine.SpinningReels.Contains(_reelIndex));

            /// <summary>
            /// Polled on each update; the action finishes once this is true.
            /// </summary>
            protected override bool Update(float elapsedTime, float lastUpdateTime) => IsStopped;

            /// <summary>
            /// Removes both handlers, whichever one was added, so the engine keeps no reference to
            /// a finished action.
            /// </summary>
            public override void End()
            {
                _engine.SlotsStoped -= OnSlotsStoped;
                _engine.ReelStoped -= OnReelStoped;
                base.End();
            }
        }

        public static class Line
        {
            /// <summary>Shows these lines over the reels.</summary>
            public static AbstractIntervalAction AddLinesToDraw(IReelsLinesObject renderer, IEnumerable<ColoringLine> lines) =>
                new FuncIntervalAction(() => renderer?.DrawableLines.AddRange(lines), true);

            /// <summary>Takes every line off the reels.</summary>
            public static AbstractIntervalAction ClearLines(IReelsLinesObject renderer) =>
                new FuncIntervalAction(() => renderer?.DrawableLines.Clear(), true);

            /// <summary>Hides and shows the drawn lines, once per iteration; lasts blinkDuration * blinkIterations.</summary>
            public static AbstractIntervalAction Blink(IReelsLinesObject renderer, float blinkDuration, int blinkIterations)
            {
                // Each iteration is four steps: hide, wait half, show, wait half, so the lines are
                // left visible at the end. Example: blinkDuration 400 and 3 iterations make 12
                // steps with 200 ms waits, 1200 ms in all. Zero iterations give an empty sequence.
                var steps = new List<AbstractAction>();
                for (var i = 0; i < blinkIterations; i++)
                {
                    steps.Add(new FuncIntervalAction(() => SetLinesVisible(renderer, false), true));
                    steps.Add(new EmptyIntervalAction(blinkDuration / 2f));
                    steps.Add(new FuncIntervalAction(() => SetLinesVisible(renderer, true), true));
                    steps.Add(new EmptyIntervalAction(blinkDuration / 2f));
                }
                // The duration is set to the same product as the waits add up to.
                return new SequenceInterval(steps) { DurationInMilliseconds = (float)blinkDuration * blinkIterations };
            }

            /// <summary>
            /// Does nothing when the renderer or its Node is null.
            /// </summary>
            private static void SetLinesVisible(IReelsLinesObject renderer, bool visible)
            {
                if (renderer?.Node != null) renderer.Node.Visible = visible;
            }

            /// <summary>
            /// Plays the win lines: the first step shows every line at once (its wilds activated), each next step draws its
            /// line, animates its icons and blinks for as long as the longest of their animations.
            /// </summary>
            public static AbstractIntervalAction StartLineAnimations(IReelEngine engine, IReelsLinesObject renderer, AnimationLinesData animationData,
                string animation, float blinkDuration, int blinkIterations, List<IconDescr> wildIcons, IWildEnumerator wildEnumerator,
                List<List<int>> viewReels, IReelAnimationActivator wildActivator = null)
            {
                var actions = new List<AbstractIntervalAction>();
                // With no steps there is nothing to show, and a zero-length action is returned.
                if (animationData.Count == 0) return new EmptyIntervalAction(0f);

                // The first step shows every line at once. It is skipped, with no wild activation,
                // when it has no lines.
                var first = animationData[0];
                if (first.LinesBatch.Count > 0)
                {
                    var duration = 0f;
                    actions.Add(AddLinesToDraw(renderer, first.LinesBatch));
                    if (wildActivator != null && first.Wilds.Count > 0)
                    {
                        // The first wild icon's cycle animation length sets how long this step
                        // blinks. Without a wild, duration stays 0 and the blink keeps its own
                        // length.
                        var wild = first.IconsBatch.FirstOrDefault(icon => IsWild(wildIcons, icon));
                        if (wild != null) duration = wildActivator.AnimationDuration(wild.Reel, wild.Line, wild.DrawableIndex, WildActivator.CycleAnimation);
                        actions.Add(new FuncIntervalAction(() =>
                        {
                            // Only wild icons whose reel is listed in Wilds are activated. In this
                            // step the icons are not animated by the engine.
                            foreach (var icon in first.IconsBatch.Where(icon => first.Wilds.Contains(icon.Reel) && IsWild(wildIcons, icon)))
                                ActivateWild(wildActivator, wildEnumerator, viewReels, icon, true);
                        }, true));
                    }
                    actions.Add(BlinkFor(renderer, blinkDuration, blinkIterations, duration));
                    actions.Add(ClearLines(renderer));
                }

                // Each later step is compared with the step before it, including the first one.
                for (var i = 1; i < animationData.Count; i++)
                {
                    var item = animationData[i];
                    var previous = new HashSet<IconIndex>(animationData[i - 1].IconsBatch);
                    var next = new HashSet<IconIndex>(item.IconsBatch);
                    // A wild that leaves is stopped and one that enters is started; a wild in both
                    // steps keeps running. Example: previous {wild A, x} and next {wild A, y}
                    // neither start nor stop A.
                    var ended = previous.Except(next).ToList();
                    var started = next.Except(previous).ToList();

                    if (wildActivator != null)
                    {
                        foreach (var icon in ended.Where(icon => IsWild(wildIcons, icon)))
                            actions.Add(new FuncIntervalAction(() => ActivateWild(wildActivator, wildEnumerator, viewReels, icon, false), true));
                        foreach (var icon in started.Where(icon => IsWild(wildIcons, icon)))
                            actions.Add(new FuncIntervalAction(() => ActivateWild(wildActivator, wildEnumerator, viewReels, icon, true), true));
                    }

                    // The step lasts as long as its longest animation. Animated icons use the
                    // engine icon's animation, non-animated wilds use the activator's cycle
                    // length, and a missing icon or animation counts as 0.
                    var duration = 0f;
                    foreach (var icon in item.IconsBatch)
                    {
                        if (icon.IsAnimated)
                        {
                            duration = Math.Max(duration, engine.IconModel.Icon(icon.DrawableIndex, true, icon.Reel)?.GetAnimation(animation)?.DurationInMilliseconds ?? 0f);
                            // The icon animations start before the lines are drawn.
                            actions.Add(StartAnimationOnIcon(engine, icon.Reel, icon.Line, animation));
                        }
                        else if (wildActivator != null && IsWild(wildIcons, icon))
                        {
                            duration = Math.Max(duration, wildActivator.AnimationDuration(icon.Reel, icon.Line, icon.DrawableIndex, WildActivator.CycleAnimation));
                        }
                    }

                    // The order is: draw the lines, blink, stop the icon animations, clear. The
                    // icons therefore stop before their lines are taken off.
                    actions.Add(AddLinesToDraw(renderer, item.LinesBatch));
                    actions.Add(BlinkFor(renderer, blinkDuration, blinkIterations, duration));
                    actions.AddRange(item.IconsBatch.Where(icon => icon.IsAnimated).Select(icon => StopAnimationOnIcon(engine, icon.Reel, icon.Line, animation)));
                    actions.Add(ClearLines(renderer));
                }

                // The list can still be empty, when the only step is a first step without lines.
                return actions.Count > 0 ? new SequenceInterval(actions) : (AbstractIntervalAction)new EmptyIntervalAction(0f);
            }

            /// <summary>
            /// Shared by both branches of StartLineAnimations, so every step picks its length the
            /// same way.
            /// </summary>
            private static AbstractIntervalAction BlinkFor(IReelsLinesObject renderer, float blinkDuration, int blinkIterations, float duration)
            {
                var blink = Blink(renderer, blinkDuration, blinkIterations);
                // With a positive duration, the blink is wrapped in a TimedIntervalAction of that
                // length, so the step follows the animation. At 0 it keeps blinkDuration *
                // blinkIterations.
                return duration > 0f ? new TimedIntervalAction(blink, duration) : blink;
            }

            /// <summary>Starts (or stops) the wild's activation at the line its tall icon is anchored at.</summary>
            private static void ActivateWild(IReelAnimationActivator wildActivator, IWildEnumerator wildEnumerator, List<List<int>> viewReels, IconIndex icon, bool start)
            {
                var reel = viewReels[icon.Reel];
                var firstLine = icon.Line;
                while (firstLine > 0 && reel[firstLine - 1] == icon.DrawableIndex) firstLine--;
                var count = reel.Skip(firstLine).TakeWhile(id => id == icon.DrawableIndex).Count();
                // Without an enumerator, the position is the top line and the index is the
                // drawable index.
                var position = wildEnumerator?.GetIconPosition(firstLine, count) ?? firstLine;
                var index = wildEnumerator?.GetIconIndex(icon.DrawableIndex, icon.Reel, viewReels) ?? icon.DrawableIndex;
                if (start) wildActivator.Start(icon.Reel, position, index, WildActivator.CycleAnimation);
                else wildActivator.Stop(icon.Reel, position, index, WildActivator.CycleAnimation);
            }

            /// <summary>
            /// Looks up the stopped entity at (reel, line) only when the action runs.
            /// </summary>
            public static AbstractIntervalAction StartAnimationOnIcon(IReelEngine engine, int reel, int line, string animation) =>
                new FuncIntervalAction(() => engine.StartAnimation(engine.GetStopedEntity(reel, line), animation), true);

            public static AbstractIntervalAction StopAnimationOnIcon(IReelEngine engine, int reel, int line, string animation) =>
                new FuncIntervalAction(() => engine.StopAnimation(engine.GetStopedEntity(reel, line), animation), true);
        }

        public static class Sounds
        {
            /// <summary>
            /// Play and PlayLooping differ only in the Looping flag that Start sets.
            /// </summary>
            public static AbstractIntervalAction Play(SoundPlayerNode sound) => new FuncIntervalAction(() => Start(sound, false), true);

            public static AbstractIntervalAction PlayLooping(SoundPlayerNode sound) => new FuncIntervalAction(() => Start(sound, true), true);

            /// <summary>
            /// A null sound makes this a no-op.
            /// </summary>
            public static AbstractIntervalAction Stop(SoundPlayerNode sound) => new FuncIntervalAction(() => sound?.Stop(), true);

            /// <summary>
            /// The sounds of the win lines, in step with StartLineAnimations: the win sound over the first step, then the sound of
            /// each next step's leading icon (not a wild) for as long as its animation.
            /// </summary>
            public static AbstractIntervalAction StartLineSound(IReelEngine engine, AnimationLinesData animationData, string animation, float blinkDuration,
                int blinkIterations, IReelSoundModel sounds, List<IconDescr> wildIcons, IWildEnumerator wildEnumerator, List<List<int>> viewReels,
                IReelAnimationActivator wildActivator = null)
            {
                var actions = new List<AbstractIntervalAction>();
                // The first step plays the win sound, but only when it has lines, matching
                // StartLineAnimations.
                if (animationData.Count > 0 && animationData[0].LinesBatch.Count != 0)
                {
                    // By default the win sound lasts the blink length. A wild's cycle length
                    // replaces this value rather than taking the larger of the two.
                    var duration = (float)blinkDuration * blinkIterations;
                    if (wildActivator != null && animationData[0].Wilds.Count > 0)
                    {
                        var wild = animationData[0].IconsBatch.FirstOrDefault(icon => IsWild(wildIcons, icon));
                        if (wild != null) duration = wildActivator.AnimationDuration(wild.Reel, wild.Line, wild.DrawableIndex, WildActivator.CycleAnimation);
                    }
                    // The looping spin sound is stopped before the win sound plays.
                    actions.Add(Stop(sounds.GetStartSpinSound()));
                    actions.Add(Play(sounds.GetWinSound()));
                    actions.Add(Delay(duration));
                    actions.Add(Stop(sounds.GetWinSound()));
                }

                for (var i = 1; i < animationData.Count; i++)
                {
                    var iconsBatch = animationData[i].IconsBatch;
                    // Sized as in StartLineAnimations: the longest animation of the step's
                    // animated icons.
                    var duration = 0f;
                    foreach (var icon in iconsBatch.Where(icon => icon.IsAnimated))
                        duration = Math.Max(duration, engine.IconModel.Icon(icon.DrawableIndex, true, icon.Reel)?.GetAnimation(animation)?.DurationInMilliseconds ?? 0f);
                    if (wildActivator != null && animationData[i].Wilds.Count > 0)
                    {
                        var wild = iconsBatch.FirstOrDefault(icon => IsWild(wildIcons, icon));
                        if (wild != null)
                        {
                            // Here the wild's length is asked for with the enumerator's index,
                            // when an enumerator is given.
                            var wildIndex = wildEnumerator?.GetIconIndex(wild.DrawableIndex, wild.Reel, viewReels) ?? wild.DrawableIndex;
                            duration = Math.Max(duration, wildActivator.AnimationDuration(wild.Reel, wild.Line, wildIndex, WildActivator.CycleAnimation));
                        }
                    }

                    // The leading icon is the first animated icon that is not a wild; failing
                    // that, it is the first icon at all, which may be a wild. A step with no icons
                    // adds no sound.
                    var leading = iconsBatch.FirstOrDefault(icon => icon.IsAnimated && !IsWild(wildIcons, icon)) ?? iconsBatch.FirstOrDefault();
                    if (leading == null) continue;
                    var sound = engine.IconModel.GetIconSound(leading.DrawableIndex);
                    actions.Add(Play(sound));
                    // With no positive duration, the sound lasts the blink length, the same
                    // fallback BlinkFor uses.
                    actions.Add(Delay(duration > 0f ? duration : (float)blinkDuration * blinkIterations));
                    actions.Add(Stop(sound));
                }

                return actions.Count > 0 ? new SequenceInterval(actions) : (AbstractIntervalAction)new EmptyIntervalAction(0f);
            }

            /// <summary>Stops the sound (fading it out where the engine can).</summary>
            public static AbstractIntervalAction FadeStop(SoundPlayerNode sound) => Stop(sound);

            /// <summary>
            /// A null sound is skipped. Looping is set before Play so the new playback follows it.
            /// </summary>
            private static void Start(SoundPlayerNode sound, bool looping)
            {
                if (sound == null) return;
                sound.Looping = looping;
                sound.Play();
            }
        }

        /// <summary>
        /// Compares each IconDescr's IconIndex with the icon's DrawableIndex; a null list means no
        /// wilds.
        /// </summary>
        private static bool IsWild(List<IconDescr> wildIcons, IconIndex icon) => wildIcons != null && wildIcons.Any(wild => wild.IconIndex == icon.DrawableIndex);
    }
}
