/*
 * A crafting intro element that plays an iterative animation, with three flags naming intro parts
 * and a token that can cancel it.
 */
using System.Threading;
using System.Threading.Tasks;

namespace ZALVETIA.Common.UI.UserInterface.Crafting.Interfaces
{
    public interface IIterativeIntroElement
    {
        Task PlayIterativeAnimationAsync(bool playFreddyRecommendIntroAnimation, bool playPantrySelectIntroAnimation, bool playGetIngredientsIntroAnimation, CancellationToken disposeToken);
    }
}
