/*
 * Pairs a back-navigation handler with the mode it was registered under, so the stack service can
 * offer a back press to one mode at a time.
 */
namespace Slots.Common.Navigation
{
    public class NavigationBackItem
    {
        public INavigationBackSupport NavigationBackSupport { get;  }
        public NavigationMode Mode { get; }

        public NavigationBackItem(INavigationBackSupport navigationBackSupport, NavigationMode mode)
        {
            NavigationBackSupport = navigationBackSupport;
            Mode = mode;
        }
        
        public override string ToString()
        {
            return NavigationBackSupport.ToString();
        }
    }
}
