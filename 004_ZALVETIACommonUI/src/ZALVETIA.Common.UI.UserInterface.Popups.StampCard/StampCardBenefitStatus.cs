namespace ZALVETIA.Common.UI.UserInterface.Popups.StampCard
{
    /// <summary>
    /// Whether the stamp card benefit of a feature is available to the user.
    /// </summary>
    public class StampCardBenefitStatus
    {
        public bool Available { get; }

        public StampCardBenefitStatus(bool available)
        {
            Available = available;
        }
    }
}
