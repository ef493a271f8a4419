/*
 * Shared scene constants: an icon id of -1 marking an empty icon, plus a repeated animation name
 * and the root scene object id.
 */
namespace TelmeRia.Slot.SlotCommon;

internal static class SlotSceneConstants
{
    public const int EmptyIconId = -1;

    public const string RepeatedAnimName = "repeated";
    public const string SlotSceneId = "SlotRootObject";
}
