/*
 * A progress panel view that adds a bonus-finished hook with an empty default body; subclasses
 * override it to react when a bonus ends. Its constructor is protected, so it is only built as
 * part of a subclass.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using Monosyne.Actions.Interval;
using Slots.Common;

namespace TelmeRia.Slot.Components.ProgressPanel
{
    /// <summary>
    /// Passes the event aggregator to the base view unchanged.
    /// </summary>
    internal class ProgressPanelViewWithBonus : ProgressPanelView, IProgressPanelViewWithBonus
    {
        #region constructor

        /// <param name="eventAggregator"></param>
        protected ProgressPanelViewWithBonus(IEventAggregator eventAggregator) : base(eventAggregator)
        {
        }

        #endregion

        #region public interface implementation

        /// <summary>
        /// 奖励结束
        /// </summary>
        /// <param name="value"></param>
        /// <param name="size"></param>
        /// <param name="coins"></param>
        /// <param name="icons"></param>
        public virtual void BonusFinished(int value, int size, double coins, List<IconIndex> icons)
        {
        }

        #endregion

    }
}
