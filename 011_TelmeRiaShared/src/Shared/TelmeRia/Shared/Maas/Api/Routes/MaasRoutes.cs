/*
 * Route names as camelCase string constants, e.g. freeSpin and powerSpin. Being const, each value
 * is compiled into its callers, so a changed value takes effect only after they are rebuilt.
 */
namespace TelmeRia.Shared.Maas
{
    public static class MaasRoutes
    {
        public const string Start = "start";
        public const string Spin = "spin";
        public const string FreeSpin = "freeSpin";
        public const string ReSpin = "reSpin";
        public const string PowerPlaySpin = "powerSpin";
        public const string MiniGame = "miniGame";
        public const string PlayBonusGame = "playBonusGame";
        public const string Album = "album";
        public const string AlbumPick = "albumPick";
        public const string SelectFreeSpinMode = "selectFreeSpinMode";
        public const string Wheel = "wheel";
    }
}
