/*
 * Decides per challenge group whether a challenge feature applies. The two popup features split
 * the groups between them: the thirteen groups listed for the mission complete popup are exactly
 * the groups denied the challenge complete popup, apart from ChallengesTab. ChallengesTab gets
 * neither popup, and no group gets both.
 */
using Slots.Common.API.Model.Challenges;

namespace ZALVETIA.Common.Model.Challenges.Features
{
	public class ChallengesFeatureResolver : IChallengesFeatureResolver
	{
		/// <summary>
		/// The method is stateless, so the answer depends only on the feature and group passed in.
		/// </summary>
		public bool IsFeatureAvailable(ChallengesFeature feature, ChallengesGroup group)
		{
			switch (feature)
			{
				case ChallengesFeature.ChallengeCompletePopup:
					// For example, Custom returns false here, while any group outside these
					// fourteen returns true.
					return group != ChallengesGroup.Custom
						&& group != ChallengesGroup.CustomBoost
						&& group != ChallengesGroup.Cashback
						&& group != ChallengesGroup.Promotions
						&& group != ChallengesGroup.MegaQuest
						&& group != ChallengesGroup.Unconstrained
						&& group != ChallengesGroup.DailyLimit
						&& group != ChallengesGroup.ChallengesTab
						&& group != ChallengesGroup.Karat
						&& group != ChallengesGroup.Relate
						&& group != ChallengesGroup.Sparks
						&& group != ChallengesGroup.TowerAdventure
						&& group != ChallengesGroup.Arcade
						&& group != ChallengesGroup.Premium;
				// This list is the one above minus ChallengesTab. For example, Arcade returns true
				// here, and an unlisted group returns false.
				case ChallengesFeature.MissionCompletePopup:
					return group == ChallengesGroup.Custom
						|| group == ChallengesGroup.CustomBoost
						|| group == ChallengesGroup.Cashback
						|| group == ChallengesGroup.Promotions
						|| group == ChallengesGroup.MegaQuest
						|| group == ChallengesGroup.Unconstrained
						|| group == ChallengesGroup.DailyLimit
						|| group == ChallengesGroup.Karat
						|| group == ChallengesGroup.Relate
						|| group == ChallengesGroup.Sparks
						|| group == ChallengesGroup.TowerAdventure
						|| group == ChallengesGroup.Arcade
						|| group == ChallengesGroup.Premium;
				// Any other feature is available for every group.
				default:
					return true;
			}
		}
	}
}
