/*
 * Per-reel record of shift direction, entity and progress flags; IsMovingItem needs a nonzero
 * Direction plus either regular free spins or reel 2.
 */
using Monosyne.Entities;

namespace TelmeRia.Slot.Slot.Slot109
{
	public class MovingData
	{
		public int Reel;
		public int Direction;
		public Entity Entity;
		public bool Corrected;
		public bool IsSticky;
		public bool IsAnimStopped;

		public bool IsMovingItem(bool isRegularFreespins) => isRegularFreespins && Direction != 0 || Reel == 2 && Direction != 0;
	}
}
