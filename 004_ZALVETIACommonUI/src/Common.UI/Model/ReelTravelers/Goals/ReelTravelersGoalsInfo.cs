/*
 * Goal data for the reel travelers feature. GoalModel holds a rule id, optional target and
 * progress numbers, a status string and display text. ReelTravelersMissionGoalsInfo bundles a
 * title control, a description control and a status, all fixed at construction.
 */
using ZALVETIA.Common.UI.UserInterface.ReelTravelers.Goals;

namespace ZALVETIA.Common.UI.Model.ReelTravelers.Goals
{
    public class GoalModel
    {
        public string RuleId { get; set; }
        /// <summary>
        /// Both numbers are nullable, so a goal can come without a target or a progress value.
        /// </summary>
        public double? TargetValue { get; set; }
        public double? ProgressValue { get; set; }
        public string Status { get; set; }
        public string GoalText { get; set; }
    }

    public class ReelTravelersMissionGoalsInfo
    {
        public ReelTravelersGoalsTitleUiControl TitleControl { get; }
        public ReelTravelersGoalsDescriptionUiControl DescriptionControl { get; }
        public string Status { get; }

        public ReelTravelersMissionGoalsInfo(ReelTravelersGoalsTitleUiControl titleControl, ReelTravelersGoalsDescriptionUiControl descriptionControl, string status)
        {
            TitleControl = titleControl;
            DescriptionControl = descriptionControl;
            Status = status;
        }
    }
}
