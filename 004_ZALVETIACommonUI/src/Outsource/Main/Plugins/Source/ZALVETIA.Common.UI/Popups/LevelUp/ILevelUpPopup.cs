/*
 * Level-up popup that yields no value. The caller sets the level, coins and status points, and the
 * view raises Collected. CollectAsync and CollectBtn_Up drive the collect step.
 */
using Monosyne;
using Slots.Common.StagesBase;
using System;
using System.Threading.Tasks;

namespace ZALVETIA.Common.UserInterface.Popups.LevelUp
{
    public interface ILevelUpPopup : IPopupV3<Unit>
    {
        event Action Collected;

        int Level { get; set; }

        void SetStatusPointsVisible(bool value);

        void SetStatusPoints(long value);

        void SetCoinsAmount(long value);

        void CollectBtn_Up();

        Task CollectAsync();
        bool IsDisposed { get; }
    }
}
