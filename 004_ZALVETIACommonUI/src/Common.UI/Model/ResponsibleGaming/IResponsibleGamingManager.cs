/*
 * Single entry point for opening the responsible gaming view.
 */
namespace ZALVETIA.Common.UI.Model.ResponsibleGaming
{
    public interface IResponsibleGamingManager
    {
        void OpenResponsibleGaming();
    }
}
