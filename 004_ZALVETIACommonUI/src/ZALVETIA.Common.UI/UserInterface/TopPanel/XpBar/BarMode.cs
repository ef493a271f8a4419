/*
 * Long or short bar mode. Long is 0 and the default.
 */
namespace ZALVETIA.Common.UI.UserInterface.TopPanel.XpBar
{
    public enum BarMode
    {
        Long,
        Short,
    }
}
