namespace ZALVETIA.Common.UI.UserInterface.Popups.StampCard
{
    /// <summary>
    /// Whether a payment page line shows the stamp card benefit, with the benefit's status.
    /// </summary>
    public class StampCardBenefitIndication
    {
        public StampCardBenefitStatus Status { get; }

        public StampCardBenefitIndication(StampCardBenefitStatus status)
        {
            Status = status;
        }
    }
}
