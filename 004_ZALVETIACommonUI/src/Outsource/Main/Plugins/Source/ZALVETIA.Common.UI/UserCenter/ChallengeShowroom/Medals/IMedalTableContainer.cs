/*
 * Medal table used as year-group content. It reports the central medal and can rewind to the last
 * medal.
 */
using ZALVETIA.Common.UserInterface.UserCenter.ChallengeShowroom.GroupByYear;
using System;

namespace ZALVETIA.Common.UserInterface.UserCenter.ChallengeShowroom.Medals
{
    public interface IMedalTableContainer : IGroupContent
    {
        event Action<IMedalContainer> CentralMedalChanged;

        void RewindToLastMedal();
    }
}
