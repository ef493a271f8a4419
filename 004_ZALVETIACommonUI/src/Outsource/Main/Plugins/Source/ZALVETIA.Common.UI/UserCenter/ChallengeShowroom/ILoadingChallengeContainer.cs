/*
 * Showroom challenge container that is initialized asynchronously.
 */
using System.Threading.Tasks;

namespace ZALVETIA.Common.UserInterface.UserCenter.ChallengeShowroom
{
    public interface ILoadingChallengeContainer : IChallengeContainer, IContainerRoot
    {
        Task InitializeAsync();
    }
}
