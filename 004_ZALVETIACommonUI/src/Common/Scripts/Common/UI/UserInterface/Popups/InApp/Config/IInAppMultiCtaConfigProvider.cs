/*
 * Asynchronously supplies an InAppLayoutConfig chosen by the int ctaAmount.
 */
using System.Threading.Tasks;

namespace ZALVETIA.Common.UI.UserInterface.Popups.InApp.Config
{
    public interface IInAppMultiCtaConfigProvider
    {
        Task<InAppLayoutConfig> GetMultiCtaLayoutAsync(int ctaAmount);
    }
}
