namespace TelmeRia.Slot.Slot.Slot269.Sticky
{
	using Core.BaseGame.GenericStateMachine;
	using Core.ReelNetAPI;
	using Slot253.Sticky;

	/// <summary>
	/// The chips that stick to 269's reels during its re-spins, as 253's sticky icons component does: the controller
	/// (Slot269StickyIconsController) starts with the game, prepares the chips that fly when the re-spins end or free
	/// spins run, shows the chips that stuck as a re-spin stops, and lets them go at the end.
	/// </summary>
	public class Slot269StickyIconsComponent : Slot253StickyIconsComponent
	{
		public Slot269StickyIconsComponent(IGameStateMachine<SpinResponse> stm, IStickyIconsController controller)
			: base(stm, controller)
		{
		}
	}
}
