namespace TelmeRia.Slot.Slot.Slot231
{
    /// <summary>
    /// Ids of the Slot231 scene nodes that its components look up.
    /// </summary>
    public static class Slot231NodeId
    {
        public const string FeaturePanel = "feature_panel";
        public const string FeaturePanelProgressBar = "progress_bar";
        public const string PointsText = "points_text";
        public const string Icon20Sound = "icon_20_sound";
    }
}
