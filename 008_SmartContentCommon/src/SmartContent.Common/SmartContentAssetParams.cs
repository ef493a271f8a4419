namespace SmartContent.Common
{
    public class SmartContentAssetParams
    {
        #region Properties

        /// <summary>
        /// The asset Id.
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// Smart Content asset modified timestamp for cache purpose
        /// </summary>
        public long Timestamp { get; set; }

        #endregion
    }
}
