/*
 * Turns year updates into YearChanged followed by CurrentPageIndexChanged, both with the same
 * index, unless IsPaused is set. Dispose has nothing to release.
 */
using ZALVETIA.Common.UserInterface.Widgets.SwipeTable;
using System;

namespace ZALVETIA.Common.UserInterface.UserCenter.ChallengeShowroom.GroupByYear
{
    #pragma warning disable CS3013

    public class GroupNavigationBehavior : IScrollControlsBehavior
    {
        public event Action<NavigationWayType> IncreaseClicked;
        public event Action<NavigationWayType> DecreaseClicked;
        public event Action<int> ChangeIndexClicked;
        public event Action<int> CurrentPageIndexChanged;
        public event Action<int> YearChanged;

        /// <summary>
        /// While IsPaused is true, Update raises nothing and drops the index; it is not queued for
        /// later.
        /// </summary>
        public bool IsPaused { get; set; }

        public void Update(int yearIndex)
        {
            if (IsPaused)
            {
                return;
            }

            YearChanged?.Invoke(yearIndex);
            CurrentPageIndexChanged?.Invoke(yearIndex);
        }

        public void Dispose()
        {
        }
    }
}
