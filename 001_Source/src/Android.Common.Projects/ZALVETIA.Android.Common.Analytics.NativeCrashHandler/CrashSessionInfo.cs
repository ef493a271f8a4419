/*
 * Holds the user id and process id recorded for a crash session.
 */
namespace ZALVETIA.Android.Common.Analytics.NativeCrashHandler;

internal class CrashSessionInfo
{
	public readonly long? UserId;
	public readonly int ProcessId;

	public CrashSessionInfo(long? userId, int processId)
	{
		UserId = userId;
		ProcessId = processId;
	}
}
