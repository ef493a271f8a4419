/*
 * String constants for jackpot popup kinds, all lowercase except the camelCase bigMeow. Default
 * string equality and Dictionary lookups are case-sensitive, so callers must match each value
 * exactly. Because these are const, their values are copied into each calling assembly at build
 * time, so a changed value reaches another assembly only when that assembly is rebuilt.
 */
namespace TelmeRia.Shared.Popups.Jackpot.Mapping
{
    public static class JackpotPopupTypes
    {
        public const string Mini = "mini";
        public const string Minor = "minor";
        public const string Major = "major";
        public const string Maxi = "maxi";
        public const string Mega = "mega";
        public const string Super = "super";
        public const string Grand = "grand";
        public const string BigMeow = "bigMeow";
    }
}
