namespace Slots.Common.Navigation
{
	public interface INavigationBackSupport
	{
		/// <summary>
		/// Returns true if handled
		/// </summary>
		/// <returns><c>true</c> if handled, <c>false</c> otherwise.</returns>
		bool OnNavigateBack();
	}
}
