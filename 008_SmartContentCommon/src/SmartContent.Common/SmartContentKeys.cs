namespace SmartContent.Common
{
    public class SmartContentKeys
    {
        /// <summary>
        /// Instance key for main smart content package display request (HoldersReadyRequest)
        /// </summary>
        public const string HoldersReadyRequestKey = "holdersReadyRequestKey";
    }
}
