namespace ZALVETIA.Common.UI.UserInterface.Palace
{
	public interface IPalaceNavigationControl
	{
		/// <summary>
		/// Making Up button available.
		/// </summary>
		void EnableNavUpBtn();

		/// <summary>
		/// Making Up button unavailable.
		/// </summary>
		void DisableNavUpBtn();

		/// <summary>
		/// Making Down button available.
		/// </summary>
		void EnableNavDownBtn();

		/// <summary>
		/// Making Down button unavailable.
		/// </summary>
		void DisableNavDownBtn();
	}
}
