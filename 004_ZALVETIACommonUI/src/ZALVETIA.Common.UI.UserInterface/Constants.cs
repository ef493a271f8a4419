namespace ZALVETIA.Common.UI.UserInterface
{
    public static class Constants
    {
        /// <summary>The name of the layout elements that scale with the screen's aspect ratio.</summary>
        public const string ScalableLayout = "ScalableLayout";
    }
}
