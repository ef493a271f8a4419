/*
 * Reports remote asset package and map problems through the inherited error tracking. Each method
 * puts the package id, version and url into one template as the description, with null extra data.
 * For the package and map download errors, the exception is appended as a cleaned, URL-encoded
 * stack trace. For an invalid map, the caller's message is appended directly.
 */
using System;
using Core.Http;
using XLog;

namespace Slots.Common.Analytics.EventStreaming
{
    public class RemoteAssetsErrorsEventStream : ApplicationErrorsEventStreamBase, IRemoteAssetsErrorsEventStream
    {
        /// <summary>
        /// The placeholders are, in order, package id, version and url. For example, ("core", "3",
        /// "u") gives "core package with version = 3 and url = u".
        /// </summary>
        private const string RemoteAssetsInfoTemplate = "{0} package with version = {1} and url = {2}";

        public RemoteAssetsErrorsEventStream(IEventStream eventStream) : base(eventStream)
        {
        }

        public void RemoteAssetsPackageError(string packageId, string version, string url, Exception error)
        {
            ApplicationErrorsTracking(ApplicationErrorsEventType.RemoteAssetsPackageError.ToString(),
                string.Format(RemoteAssetsInfoTemplate, packageId, version, url) + WrapError(error), null);
        }

        public void RemoteAssetsPackageMissing(string packageId, string version, string url)
        {
            ApplicationErrorsTracking(ApplicationErrorsEventType.RemoteAssetsPackageMissing.ToString(),
                string.Format(RemoteAssetsInfoTemplate, packageId, version, url), null);
        }

        /// <summary>
        /// The message is concatenated right after the url with no separator, so any spacing must
        /// come from the caller.
        /// </summary>
        public void RemoteAssetsMapInvalid(string packageId, string version, string url, string message)
        {
            ApplicationErrorsTracking(ApplicationErrorsEventType.RemoteAssetsMapInvalid.ToString(),
                string.Format(RemoteAssetsInfoTemplate, packageId, version, url) + message, null);
        }

        public void RemoteAssetsMapDownloadingError(string packageId, string version, string url, Exception error)
        {
            ApplicationErrorsTracking(ApplicationErrorsEventType.RemoteAssetsMapDownloadingError.ToString(),
                string.Format(RemoteAssetsInfoTemplate, packageId, version, url) + WrapError(error), null);
        }
        
        /// <summary>
        /// The exception's full text, including the stack trace, is cleaned by XLog's ExceptionUtil
        /// and then encoded by UriUtil. Because error.ToString() is called directly, a null error
        /// throws a NullReferenceException.
        /// </summary>
        private static string WrapError(Exception error)
        {
            var message = UriUtil.Encode(XLog.ExceptionUtil.CleanStackTrace(error.ToString()), false);
            return "\n Error description =" + message;
        }
    }
}
