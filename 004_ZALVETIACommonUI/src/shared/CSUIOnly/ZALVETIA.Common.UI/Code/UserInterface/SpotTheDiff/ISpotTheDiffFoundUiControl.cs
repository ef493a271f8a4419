/*
 * Found control that is put into its intro state and placed by x, y, width and height.
 */
namespace ZALVETIA.Common.UI.UserInterface.SpotTheDiff
{
    public interface ISpotTheDiffFoundUiControl
    {
        void SetIntroState();
        void SetPosition(int x, int y, int width, int height);
    }
}
