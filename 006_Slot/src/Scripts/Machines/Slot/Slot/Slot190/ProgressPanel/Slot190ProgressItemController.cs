/*
 * Drives one progress item's scene node by posting state-machine events and returning the interval
 * actions that wait for them, so the caller decides when and in what order they run. The fire
 * level kept in _currentAnimLevel is set to the minimum by Reset and to one above it by
 * InitialFire. RandomFire only ever raises it. AnimFinal plays the final burn and, alongside it,
 * starts the win text shortly before that animation ends.
 */
using System;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot190.ProgressPanel
{
    public class Slot190ProgressItemController
    {
        /// <summary>
        /// Event name for a fire level: level 3 gives "fire_3".
        /// </summary>
        private const string AnimLevelPattern = "fire_{0}";

        private readonly ControlNode _itemObject;
        private readonly ControlNode _textHolder;
        private readonly TextRendererNode _text;
        private readonly int _minAnimLevel;
        private readonly int _maxAnimLevel;
        /// <summary>
        /// How many milliseconds before the end of the burn_final animation the win text starts.
        /// </summary>
        private readonly int _finalAnimOverlayDuration;

        /// <summary>
        /// Current fire level; RandomFire compares new draws against it so the level never drops
        /// between resets.
        /// </summary>
        private int _currentAnimLevel;
        
        public AbstractNode ParticleTarget { get; }

        public Slot190ProgressItemController(ControlNode itemObject, int minAnimLevel, int maxAnimLevel,
            int finaAnimOverlayDuration = 500)
        {
            _itemObject = itemObject;
            _minAnimLevel = minAnimLevel;
            _maxAnimLevel = maxAnimLevel;
            _finalAnimOverlayDuration = finaAnimOverlayDuration;
            // SetWinText checks _text and _textHolder for null before using them; ParticleTarget
            // is only exposed to callers.
            ParticleTarget = _itemObject.FindById<AbstractNode>("spark_holder");
            _textHolder = _itemObject.FindById<ControlNode>("txt");
            _text = _itemObject.FindById<TextRendererNode>("progress_txt");
        }

        public AbstractIntervalAction Reset() 
        {
            _currentAnimLevel = _minAnimLevel;
            return SetAnimLevel();
        }

        public AbstractIntervalAction InitialFire()
        {
            _currentAnimLevel = _minAnimLevel + 1;
            return SetAnimLevel();
        }

        public AbstractIntervalAction RandomFire()
        {
            // Draws a candidate level starting one above the minimum.
            var random = RandomUtils.Next(_minAnimLevel + 1, _maxAnimLevel + 1);
            // A draw not above the current level gives a zero-length empty action and leaves the
            // level unchanged. For example, at level 3 a draw of 2 does nothing and a draw of 4
            // posts "fire_4".
            if (random <= _currentAnimLevel)
            {
                return new EmptyIntervalAction(0);
            }
            
            _currentAnimLevel = random;
            return SetAnimLevel();
        }
        /// <summary>
        /// Posts the event for the current level and returns an action that waits for the node's
        /// state machine.
        /// </summary>
        private AbstractIntervalAction SetAnimLevel() =>
            _itemObject.PostStateMachineEventAndWait(string.Format(AnimLevelPattern, _currentAnimLevel), 0);

        private AbstractIntervalAction SetWinText(double winAmount)
        {
            // Text is only shown for a positive win and when both text nodes exist; otherwise a
            // zero-length empty action keeps the caller's sequence valid.
            if (winAmount > 0 && _text != null && _textHolder != null)
            {
                _text.TextRenderer.Text =
                    TypeExtensions.ToShortenedString(winAmount, 3, 1, "#.#",
                        TypeExtensions.RoundingMode.Up);

                return _textHolder.PostStateMachineEventAndWait("show_txt", 0);
            }

            return new EmptyIntervalAction(0);
        }
        
        public AbstractIntervalAction StartAnim() => _itemObject.PostStateMachineEventAndWait("burn_start", 0);

        public AbstractIntervalAction Anim() => _itemObject.PostStateMachineEventAndWait("burn", 0);

        public AbstractIntervalAction AnimFinal(double winAmount)
        {
            var animAction = _itemObject.PostStateMachineEventAndWait("burn_final", 0);
            // Delay before the text starts. A 1500 ms burn_final with the default 500 ms overlay
            // gives 1000. An animation shorter than the overlay is clamped to 0, so the text
            // starts at once.
            var textDelay = Math.Max(animAction.DurationInMilliseconds - _finalAnimOverlayDuration, 0);

            // The animation and the delayed text run in parallel, so the text appears during the
            // animation's final part.
            return new ParallelInterval(animAction, new SequenceInterval(
                new EmptyIntervalAction(textDelay),
                SetWinText(winAmount)
            ));
        }


        /// <summary>
        /// Posts the event without waiting and returns no action, unlike the other methods.
        /// </summary>
        public void Hide()
        {
            _itemObject.PostStateMachineEvent("hide");
        }
    }
}
