namespace SmartContent.Common
{
    public class SmartContentEvents
    {
        /// <summary>
        /// Event broadcast when required (non-optional) holder content is ready and loaded.
        /// </summary>
        public const string HoldersReady = "holdersReady";
    }
}
