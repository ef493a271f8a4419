using System.Collections.Generic;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using TelmeRia.Core.Lines;
using TelmeRia.Core.ReelsSceneObjects;

namespace TelmeRia.Core.BaseGame
{
    /// <summary>The building blocks of the action plans: drawing win lines, icon animations and sounds.</summary>
    public static class ActionPlans
    {
        public static class Line
        {
            /// <summary>Shows these lines over the reels.</summary>
            public static AbstractIntervalAction AddLinesToDraw(IReelsLinesObject renderer, IEnumerable<ColoringLine> lines) =>
                new FuncIntervalAction(() => renderer?.DrawableLines.AddRange(lines), true);

            /// <summary>Takes every line off the reels.</summary>
            public static AbstractIntervalAction ClearLines(IReelsLinesObject renderer) =>
                new FuncIntervalAction(() => renderer?.DrawableLines.Clear(), true);

            /// <summary>Hides and shows the drawn lines, once per iteration; lasts blinkDuration * blinkIterations.</summary>
            public static AbstractIntervalAction Blink(IReelsLinesObject renderer, int blinkDuration, int blinkIterations)
            {
                var steps = new List<AbstractAction>();
                for (var i = 0; i < blinkIterations; i++)
                {
                    steps.Add(new FuncIntervalAction(() => SetLinesVisible(renderer, false), true));
                    steps.Add(new EmptyIntervalAction(blinkDuration / 2f));
                    steps.Add(new FuncIntervalAction(() => SetLinesVisible(renderer, true), true));
                    steps.Add(new EmptyIntervalAction(blinkDuration / 2f));
                }
                return new SequenceInterval(steps) { DurationInMilliseconds = (float)blinkDuration * blinkIterations };
            }

            private static void SetLinesVisible(IReelsLinesObject renderer, bool visible)
            {
                if (renderer?.Node != null) renderer.Node.Visible = visible;
            }

            public static AbstractIntervalAction StartAnimationOnIcon(IReelEngine engine, int reel, int line, string animation) =>
                new FuncIntervalAction(() => engine.StartAnimation(engine.GetStopedEntity(reel, line), animation), true);

            public static AbstractIntervalAction StopAnimationOnIcon(IReelEngine engine, int reel, int line, string animation) =>
                new FuncIntervalAction(() => engine.StopAnimation(engine.GetStopedEntity(reel, line), animation), true);
        }

        public static class Sounds
        {
            public static AbstractIntervalAction Play(SoundPlayerNode sound) => new FuncIntervalAction(() => Start(sound, false), true);

            public static AbstractIntervalAction PlayLooping(SoundPlayerNode sound) => new FuncIntervalAction(() => Start(sound, true), true);

            public static AbstractIntervalAction Stop(SoundPlayerNode sound) => new FuncIntervalAction(() => sound?.Stop(), true);

            /// <summary>Stops the sound (fading it out where the engine can).</summary>
            public static AbstractIntervalAction FadeStop(SoundPlayerNode sound) => Stop(sound);

            private static void Start(SoundPlayerNode sound, bool looping)
            {
                if (sound == null) return;
                sound.Looping = looping;
                sound.Play();
            }
        }
    }
}
