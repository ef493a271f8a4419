namespace TelmeRia.Core.ReelNetAPI
{
    /// <summary>
    /// Values of <see cref="SpinResponse.GameStage"/>.
    /// </summary>
    public static class GameStages
    {
        /// <summary>The regular (base game) spin: the stage the server leaves unset.</summary>
        public const int BASE_SPIN = 0;
    }
}
