/*
 * State and scene nodes for one jackpot on the panel. PostConstruction binds the node
 * jackpot_{Index} under the holder and its text child, so both must exist in the scene.
 */
using System.Collections.Generic;
using TelmeRia.Slot.Factory;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using Slots.Common.ShiftedCounter;

namespace TelmeRia.Shared.Slot.EnvironmentComponents.Jackpot.Panel.Item
{
    public class JackpotPanelItem : IPostConstructionWithParameter<JackpotPanelItemParameters>
    {
        public AbstractIntervalAction CountingAnimation;
        public AbstractTextRendererNode TextComponent;
        public List<AbstractNode> WinAnimations;
        public double PrizePool;
        public double Multiplier;
        /// <summary>
        /// Counter start value; the counting animation writes each step back here.
        /// </summary>
        public double PrevValue;
        public double CurValue;
        public long WinAmount;
        public int IconsAmount;
        public bool IsWin;
        /// <summary>
        /// True for the spin update after a win, which makes the next counter restart instead of
        /// rolling on.
        /// </summary>
        public bool IsAfterWin;
        public ControlNode WinAnimation { get; protected set; }
        public LineCells CountingLine { get; set; }
        public int StateId { get; set; }

        public virtual void PostConstruction(JackpotPanelItemParameters param)
        {
            WinAnimation = param.JackpotHolder.FindById<ControlNode>($"jackpot_{param.Index}");
            TextComponent = WinAnimation.FindById<AbstractTextRendererNode>("text");
        }
    }
}
