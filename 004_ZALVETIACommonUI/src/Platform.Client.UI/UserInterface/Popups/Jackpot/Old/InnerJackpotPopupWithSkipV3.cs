/*
 * Jackpot popup that counts the displayed win up from zero, showing a skip button during the count
 * and the back button only afterwards. SetWin builds an interpolation action, hands it to an
 * ActionActivator driven by Game.FramePulse, and writes each rounded value into the total text.
 * When the action reports Done, the exact total replaces the text and the buttons swap roles. Skip
 * calls End on the activator, and back calls Stop before the base handler closes the popup.
 */
using System;

using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Models;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Utils;

namespace ZALVETIA.Common.UI.UserInterface.Popups.Jackpot.Old
{
    public class InnerJackpotPopupWithSkipV3 : InnerJackpotPopupV3
    {
        /// <summary>
        /// Length of the count-up, passed as the first parameter of the interpolation action.
        /// </summary>
        private const int CountingTime = 8000;

        private ActionActivator _actionActivator;
        private ButtonNode _skipButton;

        public InnerJackpotPopupWithSkipV3(ContainerNode node) : base(node)
        {
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();
            _actionActivator = new ActionActivator(Game.FramePulse);
            _skipButton = BfSearch<ButtonNode>("skip_button");
            _skipButton.Clicked += OnSkipButtonClicked;
            // The popup starts in counting mode: skip is shown and enabled, and back is hidden and
            // disabled.
            EnableSkip(true);
        }

        public override void SetWin(long totalWin)
        {
			var animation = new InterpolateIntervalAction<double>()
                .WithParameters(CountingTime, 0, totalWin, MathHelper.LinearInterpolation);

            animation.ValueChange += x =>
            {
                // Math.Round keeps the text whole while counting; for example, 1234.6 is shown as
                // 1235.
                TotalWinTxt.TextRenderer.Text = Math.Round(x).ToCommaSeparatedString();
            };

            animation.Done += () =>
            {
                EnableSkip(false);
                // Writes the exact long value, so the final text does not depend on the last
                // interpolated double.
                TotalWinTxt.TextRenderer.Text = totalWin.ToCommaSeparatedString();
            };

            _actionActivator.Action = animation;
            _actionActivator.Start();
        }

        private void OnSkipButtonClicked()
        {
            _actionActivator.End();
        }

        protected override void OnBackButtonClicked()
        {
            // Halts the count-up before the base handler closes the popup.
            _actionActivator.Stop();
            base.OnBackButtonClicked();
        }

        /// <summary>
        /// One flag drives both buttons in opposite directions, so only one of skip and back is
        /// visible and enabled at a time.
        /// </summary>
        private void EnableSkip(bool e)
        {
            _skipButton.Visible = e;
            _skipButton.Disabled = !e;
            BackButton.Visible = !e;
            BackButton.Disabled = e;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _skipButton.Clicked -= OnSkipButtonClicked;
                // The activator is ended only if an action was assigned, which happens only once
                // SetWin has run.
                if (_actionActivator.Action != null)
                {
                    _actionActivator.End();
                }
            }

            base.Dispose(disposing);
        }
    }
}
