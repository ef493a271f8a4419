/*
 * Supplies the user agent for HTTP calls. It builds a temporary WebView from the stored context,
 * reads its default user-agent string, disposes the view and returns the string as an already
 * completed task.
 */
using ZALVETIA.Common.Managers;

using System.Threading.Tasks;

using Monosyne.Platform;

using Android.Content;
using Android.Webkit;

using Slots.Common.Utils.Http;

namespace BrivaRix.Android.Common
{
    public class AndroidUserAgentProvider : UserAgentProvider
    {
        private readonly Context _context;

        public AndroidUserAgentProvider(Context context, IPlatform platform, IUserAgentCache userAgentCache) : base(platform, userAgentCache)
        {
            _context = context;
        }

        protected override Task<string> GetUserAgentInternalAsync()
        {
            using (var webView = new WebView(_context))
            {
                return Task.FromResult(webView.Settings.UserAgentString);
            }
        }
    }
}
