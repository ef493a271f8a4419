namespace ZALVETIA.Common.UI.UserInterface.ScratchCard
{
    public static class ScratchCardConstants
    {
        /// <summary>Milliseconds between hiding the coins hint and showing the multiplier hint.</summary>
        public const float SwitchingCommunicationDelay = 500f;
    }
}
