namespace ZALVETIA.Common.UI.UserInterface.QuestCenter
{
    /// <summary>
    /// The target of a quest mission: how much is required, how much is achieved, and the progress in percent.
    /// </summary>
    public class CompletionTargetModel
    {
        public long Required { get; set; }

        public long Achieved { get; set; }

        public int Progress { get; set; }
    }
}
