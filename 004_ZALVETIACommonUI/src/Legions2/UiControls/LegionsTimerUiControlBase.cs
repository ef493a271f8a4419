/*
 * Abstract timer control for Legions screens. Derived classes render a given TimeSpan and switch
 * the timer display on and off.
 */
using Monosyne.Scene.V3;
using Slots.Common.Screen;
using System;

namespace ZALVETIA.Common.UI.UserInterface.Legions2
{
	public abstract class LegionsTimerUiControlBase : UiControl
	{
		protected LegionsTimerUiControlBase(AbstractNode rootNode)
			: base(rootNode)
		{
		}

		public abstract void UpdateTimer(TimeSpan timeSpan);

		public abstract void TimerOn();

		public abstract void TimerOff();
	}
}
