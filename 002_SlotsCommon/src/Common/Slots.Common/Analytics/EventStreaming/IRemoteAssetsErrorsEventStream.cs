/*
 * Reports problems with remote asset packages, each identified by package id, version and url: a
 * package error, a missing package, an invalid map, or a map download error with its exception.
 */
using System;

namespace Slots.Common.Analytics.EventStreaming
{
    public interface IRemoteAssetsErrorsEventStream
    {
        void RemoteAssetsPackageError(string packageId, string version, string url, Exception error);
        void RemoteAssetsPackageMissing(string packageId, string version, string url);
        void RemoteAssetsMapInvalid(string packageId, string version, string url, string message);
        void RemoteAssetsMapDownloadingError(string packageId, string version, string url, Exception error);
    }
}
