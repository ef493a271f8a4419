using System;

namespace Slots.Common.Navigation
{
	public interface INavigationStackService
	{
		string TopViewName { get; }
		event Action ViewRegistered;
		event Action ViewUnregistered;

		/// <summary>
		/// Raise an event with arg
		/// 
		/// true - backed screen is movel
		/// false - backed screen is modal
		/// </summary>
		/// <param name="mode"></param>
		bool HandleBack(out NavigationMode mode);

		void RegisterView(INavigationBackSupport view, NavigationMode mode = NavigationMode.Normal);
		void UnregisterView(INavigationBackSupport view);
	}
}
