/*
 * Build returns the line plan that clears the renderer, so running it takes every drawn win line
 * off the reels.
 */
using Monosyne.Actions.Interval;
using TelmeRia.Core.Actions;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelsSceneObjects;

namespace TelmeRia.Slot.Actions.Lines
{
    /// <summary>Takes every win line off the reels.</summary>
    public class ClearLinesAction : BaseAction
    {
        private readonly IReelsLinesObject _lineRenderer;

        public ClearLinesAction(IReelsLinesObject lineRenderer)
        {
            _lineRenderer = lineRenderer;
        }

        protected override AbstractIntervalAction Build() => ActionPlans.Line.ClearLines(_lineRenderer);
    }
}
