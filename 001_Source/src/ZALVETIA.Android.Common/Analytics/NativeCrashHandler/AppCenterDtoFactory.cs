/*
 * Builds the App Center upload body for one native crash from platform info, an optional minidump,
 * an optional tombstone and optional logcat text. The log list always starts with a crash record.
 * A minidump marks that record as a minidump exception and adds the dump as an attachment, plus a
 * tombstone attachment when one exists. A tombstone alone fills the exception type, message and
 * stack trace from the crashing thread and also supplies the crash time. Every entry shares the
 * same device record, and attachments point back to the crash id.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using ZALVETIA.Common.Analytics.CrashSender;

namespace ZALVETIA.Android.Common.Analytics.NativeCrashHandler
{
    internal static class AppCenterDtoFactory
    {
        private const string WrapperSdkName = "custom.ndk";
        private const string MinidumpFileName = "minidump.dmp";
        private const string LogcatFileName = "logcat-session.log";
        private const string TombstoneFileName = "tombstone-details.log";

        /// <summary>
        /// The minidump bytes go into the attachment unchanged; the text attachments are
        /// base64-encoded here before they are added.
        /// </summary>
        public static AppCenterCrashPostRequest CreateCrashRequestDto(
            string crashId, long userId, CrashPlatformInfo platformInfo, string logcat, byte[] minidump, Tombstone tombstone, XLog.Logger log = null)
        {
            var deviceInfoDto = CreateDeviceInfoDto(platformInfo);
            var crashInfoDto = CreateCrashInfoDto(crashId, userId, platformInfo, deviceInfoDto);
            var logList = new List<object> {crashInfoDto};

            // A minidump takes precedence: when both are present, the exception comes from the
            // minidump and the tombstone is only attached.
            if (minidump != null)
            {
                PopulateFromMinidump(crashInfoDto);
                logList.Add(
                    CreateAttachmentDto(
                        crashId,
                        platformInfo,
                        deviceInfoDto,
                        "application/octet-stream",
                        MinidumpFileName,
                        minidump));

                if (tombstone != null)
                {
                    logList.Add(CreateTombstoneAttachmentDto(crashId, platformInfo, tombstone, deviceInfoDto));
                }
            }
            else if (tombstone != null)
            {
                PopulateFromTombstone(crashInfoDto, tombstone);
                logList.Add(CreateTombstoneAttachmentDto(crashId, platformInfo, tombstone, deviceInfoDto));
            }

            // Both null and empty logcat text skip this attachment.
            if (!string.IsNullOrEmpty(logcat))
            {
                logList.Add(
                    CreateAttachmentDto(
                        crashId,
                        platformInfo,
                        deviceInfoDto,
                        "text/plain",
                        LogcatFileName,
                        AppCenterCrashSender.Base64Encode($"{platformInfo}\n\n{logcat}")));
            }

            return new AppCenterCrashPostRequest { logs = logList };
        }

        private static AppCenterCrashPostRequest.Device CreateDeviceInfoDto(CrashPlatformInfo platformInfo)
        {
            return new AppCenterCrashPostRequest.Device
            {
                appBuild = platformInfo.AppVersion,
                appVersion = platformInfo.AppVersion,
                osName = platformInfo.OsPlatform,
                osVersion = platformInfo.OsVersion,
                sdkName = platformInfo.SdkName,
                sdkVersion = platformInfo.SdkVersion,
                oemName = platformInfo.Manufacturer,
                model = platformInfo.Model,
                locale = CultureInfo.CurrentCulture.Name,
                wrapperSdkName = WrapperSdkName
            };
        }

        private static AppCenterCrashPostRequest.CrashInfo CreateCrashInfoDto(
            string crashId, long userId, CrashPlatformInfo platformInfo, AppCenterCrashPostRequest.Device deviceInfo)
        {
            return new AppCenterCrashPostRequest.CrashInfo
            {
                type = "managedError",
                appLaunchTimestamp = platformInfo.ApplicationStartDate,
                timestamp = platformInfo.CrashOccuredDate,
                id = crashId,
                fatal = true,
                processName = platformInfo.AppPackageName,
                userId = userId.ToString(),
                architecture = platformInfo.Architecture,
                device = deviceInfo
            };
        }

        private static AppCenterCrashPostRequest.CrashRawAttachment<TContent> CreateAttachmentDto<TContent>(
            string crashId, CrashPlatformInfo platformInfo, AppCenterCrashPostRequest.Device deviceInfo, string contentType, string fileName, TContent content)
        {
            return new AppCenterCrashPostRequest.CrashRawAttachment<TContent>
            {
                type = "errorAttachment",
                contentType = contentType,
                timestamp = platformInfo.CrashOccuredDate,
                errorId = crashId,
                id = Guid.NewGuid().ToString(),
                device = deviceInfo,
                fileName = fileName,
                data = content
            };
        }

        private static void PopulateFromMinidump(AppCenterCrashPostRequest.CrashInfo crashInfoDto)
        {
            crashInfoDto.exception = new AppCenterCrashPostRequest.Exception
            {
                type = "minidump",
                wrapperSdkName = WrapperSdkName
            };
        }

        private static void PopulateFromTombstone(AppCenterCrashPostRequest.CrashInfo crashInfoDto, Tombstone tombstone)
        {
            crashInfoDto.exception = new AppCenterCrashPostRequest.Exception
            {
                type = GetTombstoneSignalType(tombstone),
                message = GetTombstoneMessage(tombstone),
                stackTrace = GetTombstoneStackTrace(tombstone),
                wrapperSdkName = WrapperSdkName
            };

            // Use the crash timestamp from the tombstone
            crashInfoDto.timestamp = DateTime.Parse(tombstone.timestamp);
        }

        private static string GetTombstoneSignalType(Tombstone tombstone)
        {
            // For example, name SIGSEGV with code_name SEGV_MAPERR gives "SIGSEGV/SEGV_MAPERR".
            return tombstone.signal_info.name + "/" + tombstone.signal_info.code_name;
        }

        private static string GetTombstoneMessage(Tombstone tombstone)
        {
            // tid keys the crashing thread in threads; if it is absent, there is no message.
            if (!tombstone.threads.TryGetValue(tombstone.tid, out var crashThread))
            {
                return null;
            }

            // For example, causes "a" and "b" give "a, b", and then the top frame turns it into
            // "a, b (Update+16)". With no causes, the text starts empty.
            var message = string.Join(", ", tombstone.causes.Select(c => c.human_readable));

            // The first frame of current_backtrace is treated as the crash point.
            var crashFrame = crashThread.current_backtrace.FirstOrDefault();
            if (crashFrame == null)
            {
                return message;
            }

            return $"{message} ({crashFrame.function_name}+{crashFrame.function_offset})";
        }

        private static string GetTombstoneStackTrace(Tombstone tombstone)
        {
            // Use the stack trace of the crash thread
            if (!tombstone.threads.TryGetValue(tombstone.tid, out var crashThread))
            {
                return null;
            }

            var stackTrace = new StringBuilder();
            foreach (var frame in crashThread.current_backtrace)
            {
                // Each line reads "file (function+offset)", for example "libgame.so (Update+24)".
                stackTrace.AppendFormat("{0} ({1}+{2})", frame.file_name, frame.function_name, frame.function_offset)
                    .AppendLine();
            }

            return stackTrace.ToString();
        }

        private static AppCenterCrashPostRequest.CrashRawAttachment<string> CreateTombstoneAttachmentDto(
            string crashId, CrashPlatformInfo platformInfo, Tombstone tombstone, AppCenterCrashPostRequest.Device deviceInfo)
        {
            // The whole tombstone is serialized to JSON and then base64-encoded as a text
            // attachment.
            return CreateAttachmentDto(
                crashId,
                platformInfo,
                deviceInfo,
                "text/plain",
                TombstoneFileName,
                AppCenterCrashSender.Base64Encode(Newtonsoft.Json.JsonConvert.SerializeObject(tombstone)));
        }
    }
}
