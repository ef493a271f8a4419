/*
 * Turns a CrashReport into a crash upload and posts it. CreateRequest builds a fatal managed error
 * plus a text attachment, and SendAsync serializes it to JSON and posts it with the app id and a
 * per-user install id in the headers. Any failure, from serialization to a non-success status, is
 * caught, raised through CrashSendFailed and returned as false; success raises CrashSent and
 * returns true. Each send creates and disposes its own HttpClient from the given factory.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;

using Core.Crashes;

using Newtonsoft.Json;

namespace ZALVETIA.Common.Analytics.CrashSender
{
    /// <summary>
    /// Sends the collected crashes to App Center (the crash service of the app's id): each as a managed error
    /// with the platform info and the app's description attached. The service address is a setting
    /// (LANTAVEX_CRASH_COLLECTOR_URL), by default the crash collector on this machine.
    /// </summary>
    public class AppCenterCrashSender : ICrashSender
    {
        public static readonly TimeSpan DefaultTimeout = TimeSpan.FromSeconds(30);

        private const string WrapperSdkName = "custom.managed";

        public static string CrashCollectorUrl =>
            Environment.GetEnvironmentVariable("LANTAVEX_CRASH_COLLECTOR_URL") ?? "http://127.0.0.1:18080/crashes/logs?Api-Version=1.0.0";

        private readonly string _appId;
        /// <summary>
        /// Called once per send; the client it returns is disposed when that send ends.
        /// </summary>
        private readonly Func<HttpClient> _httpClientFactory;

        public AppCenterCrashSender(string appId, Func<HttpClient> httpClientFactory)
        {
            _appId = appId;
            _httpClientFactory = httpClientFactory;
        }

        /// <summary>The id of a crash the service took.</summary>
        public event Action<string> CrashSent;

        public event Action<CrashReport, Exception> CrashSendFailed;

        /// <summary>
        /// Doesn't throw when a send fails; the returned bool and the events carry the outcome.
        /// </summary>
        public async Task<bool> SendAsync(CrashReport report)
        {
            try
            {
                var body = JsonConvert.SerializeObject(CreateRequest(report));

                using (var httpClient = _httpClientFactory())
                using (var request = new HttpRequestMessage(HttpMethod.Post, CrashCollectorUrl))
                {
                    request.Headers.Add("App-Secret", _appId);
                    // The install id falls back to the crash id when the report has no user, so
                    // each such report gets its own install id.
                    request.Headers.Add("Install-ID", StringToGuid(report.UserId ?? report.Id).ToString());
                    request.Content = new StringContent(body, Encoding.UTF8, "application/json");

                    // Because of ConfigureAwait(false), CrashSent or CrashSendFailed may be raised
                    // on a thread-pool thread rather than the caller's.
                    using (var response = await httpClient.SendAsync(request).ConfigureAwait(false))
                    {
                        // A non-success status throws here and ends in the catch below.
                        response.EnsureSuccessStatusCode();
                    }
                }

                CrashSent?.Invoke(report.Id);
                return true;
            }
            catch (Exception e)
            {
                CrashSendFailed?.Invoke(report, e);
                return false;
            }
        }

        private static AppCenterCrashPostRequest CreateRequest(CrashReport report)
        {
            var device = new AppCenterCrashPostRequest.Device { wrapperSdkName = WrapperSdkName };

            // appLaunchTimestamp also gets the crash time, as the report carries no launch time.
            var crash = new AppCenterCrashPostRequest.CrashInfo
            {
                type = "managedError",
                timestamp = report.OccuredDate,
                appLaunchTimestamp = report.OccuredDate,
                id = report.Id,
                fatal = true,
                userId = report.UserId,
                device = device,
                exception = new AppCenterCrashPostRequest.Exception
                {
                    type = report.ExceptionType,
                    message = report.ExceptionMessage,
                    stackTrace = report.Exception,
                    wrapperSdkName = WrapperSdkName
                }
            };

            // The attachment ties to the crash through errorId, and its own id is new on each
            // call; its content is the platform info, contact and description joined by blank
            // lines, then Base64-encoded.
            var description = new AppCenterCrashPostRequest.CrashRawAttachment<string>
            {
                type = "errorAttachment",
                contentType = "text/plain",
                timestamp = report.OccuredDate,
                errorId = report.Id,
                id = Guid.NewGuid().ToString(),
                device = device,
                fileName = "description.txt",
                data = Base64Encode($"{report.PlatformInfo}\n\n{report.Contact}\n\n{report.Description}")
            };

            // Crash first, then its attachment, in one logs array.
            return new AppCenterCrashPostRequest { logs = new List<object> { crash, description } };
        }

        public static string Base64Encode(string text)
        {
            // Null text is encoded as if it were empty.
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(text ?? string.Empty));
        }

        /// <summary>The same text gives the same guid (App Center's install id of a user).</summary>
        public static Guid StringToGuid(string value)
        {
            using (var md5 = MD5.Create())
            {
                // MD5 yields exactly 16 bytes, the size a Guid is built from; null is hashed as
                // empty text.
                return new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes(value ?? string.Empty)));
            }
        }
    }
}
