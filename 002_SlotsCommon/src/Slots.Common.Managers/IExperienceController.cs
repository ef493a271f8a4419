/*
 * Declares an experience tracker that exposes the current value and lets callers add to it from a
 * bet and a multiplier or set it outright. It raises events around changes, and ExperienceChanged
 * carries a double.
 */
using System;

namespace Slots.Common.Managers
{
	public interface IExperienceController
	{
		event Action<double> ExperienceChanged;

		event Action ExperienceStartChanging;

		event Action ExperienceChanging;

		double CurrentExperience { get; }

		void AnimateIndicator();

		void AnimateIndicatorLoop();

		void Add(double bet, double multiplier);

		void SetCurrent(double experience);
	}
}
