/*
 * Lose popup contract yielding a Monosyne.Unit result, filled with three out-of-picks text lines.
 */
using Slots.Common.StagesBase;

namespace ZALVETIA.Common.UI.UserInterface.XBlast
{
    public interface IXBlastGameLosePopup : IContentViewWithResult<Monosyne.Unit>
    {
        void SetTexts(string outOfPicksLine1, string outOfPicksLine2, string outOfPicksLine3);
    }
}
