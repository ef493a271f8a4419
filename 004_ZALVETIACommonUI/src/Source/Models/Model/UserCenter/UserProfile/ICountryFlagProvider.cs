/*
 * Asynchronously replaces the country flag inside a control node, chosen by a given country code.
 */
using System.Threading.Tasks;
using Monosyne.Scene.V3;

namespace ZALVETIA.Common.Model.UserCenter.UserProfile
{
    public interface ICountryFlagProvider
    {
        Task ReplaceCountryFlagAsync(ControlNode container, string countryCode);
    }
}
