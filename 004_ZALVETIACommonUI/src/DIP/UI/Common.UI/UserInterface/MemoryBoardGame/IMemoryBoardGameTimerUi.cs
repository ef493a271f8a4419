/*
 * Timer view that receives a TimeSpan to display.
 */
using System;
using Monosyne.Scene.V3;

namespace ZALVETIA.Common.UI.UserInterface.MemoryBoardGame
{
	public interface IMemoryBoardGameTimerUi
	{
		void UpdateTime(TimeSpan time);
	}
}
