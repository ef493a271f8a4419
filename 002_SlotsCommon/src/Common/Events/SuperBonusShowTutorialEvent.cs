/*
 * Carries a SuperBonusTutorialType; its public setter lets handlers change it.
 */
using Slots.Common.API.Model.Bonus;

namespace Slots.Common.Events
{
	public class SuperBonusShowTutorialEvent
	{
		public SuperBonusTutorialType TutorialType { get; set; }

		public SuperBonusShowTutorialEvent(SuperBonusTutorialType tutorialType)
		{
			TutorialType = tutorialType;
		}
	}
}
