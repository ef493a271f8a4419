/*
 * Lists the replay options passed to messaging subscriptions, with ReplayAll as the zero default.
 */
namespace Slots.Common.Messaging
{
	public enum MessageReplayMode
	{
		ReplayAll,
		ReplayLast,
		NoReplay
	}
}
