/*
 * Keeps a newest-first stack of back-navigation handlers, each tagged with a navigation mode, and
 * routes back presses to them. RegisterView pushes to the front and UnregisterView removes a
 * matching entry, and each raises its event only when it changes the list. HandleBack offers the
 * press to PopupSoft handlers before Normal ones, newest first within each mode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Environment = System.Environment;

namespace Slots.Common.Navigation
{
    using XLog;
    
    public class NavigationStackService : INavigationStackService
    {
        /// <summary>
        /// Index 0 holds the most recently registered view.
        /// </summary>
        private readonly List<NavigationBackItem> _viewsList = new List<NavigationBackItem>();
        private static Logger Log = LogManager.Default.GetLogger("NavigationStackService");

        public event Action ViewRegistered;
        public event Action ViewUnregistered;

        public string TopViewName { 
            get
            {
                INavigationBackSupport navigationBackSupport = _viewsList.FirstOrDefault()?.NavigationBackSupport;
                string viewName = navigationBackSupport?.GetType().Name;
                // Generic type names carry a backtick and arity, so a PopupBridge of any type
                // argument is shown by its own text with a tag instead.
                if (!string.IsNullOrEmpty(viewName) && viewName == "PopupBridge`1")
                {
                    viewName = $"{navigationBackSupport} [PopupBridge]";
                }

                return viewName;
            }
        }
        
        public void RegisterView(INavigationBackSupport view, NavigationMode mode = NavigationMode.Normal)
        {
            // A null view is ignored here, while UnregisterView throws on null.
            if (view == null)
            {
                return;
            }

            Log.Trace($"RegisterView {view}");
            _viewsList.Insert(0, new NavigationBackItem(view, mode));
            ViewRegistered?.Invoke();
        }
        
        public void UnregisterView(INavigationBackSupport view)
        {
            if (view == null)
            {
                throw new ArgumentNullException(nameof(view));
            }

            string viewName = view.ToString();
            Log.Trace("UnregisterView " + viewName);
            
            // An absent view gives a null item, Remove returns false and no event fires; a view
            // registered twice loses only its newest entry.
            NavigationBackItem navigationBackItem = _viewsList.FirstOrDefault(x => x.NavigationBackSupport == view);
            if (!_viewsList.Remove(navigationBackItem))
            {
                Log.Error("UnregisterView failed: " + viewName + " was not found in _viewsList(" + this + ")");
                return;
            }
            ViewUnregistered?.Invoke();
        }
        
        public bool HandleBack(out NavigationMode mode)
        {
            // Soft popups get the press before normal views; when nothing handles it, the out
            // value is left as Normal.
            mode = NavigationMode.PopupSoft;
            bool value = IsBackHandled(mode);
            if (!value)
            {
                mode = NavigationMode.Normal;
                value = IsBackHandled(mode);
            }

            Log.Trace($"HandleBack {value}");
            return value;
        }

        private bool IsBackHandled(NavigationMode mode)
        {
            return _viewsList.Where(x => x.Mode == mode)
                .Any(item => item.NavigationBackSupport.OnNavigateBack());
        }

        public override string ToString()
        {
            return string.Join(Environment.NewLine, _viewsList.Select((view, index) => $"{index}. {view.NavigationBackSupport.GetType().Name} ({view})"));
        }
    }
}
