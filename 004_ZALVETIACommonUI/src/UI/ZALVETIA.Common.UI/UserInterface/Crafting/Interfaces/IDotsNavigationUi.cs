/*
 * Navigation dots for crafting. Each of four dots has a default state, a generic country-flag
 * state and one flag state per category. The dots also have intro and outro animations that can be
 * awaited and cancelled by a token.
 */
using System.Threading;
using System.Threading.Tasks;

namespace ZALVETIA.Common.UI.UserInterface.Crafting.Interfaces
{
    public interface IDotsNavigationUi
    {
        /// <summary>
        /// Dot1 through Dot4 each repeat the same thirteen calls, so a new category needs one new
        /// method per dot, four in all.
        /// </summary>
        void Dot1_Default();
        void Dot1_CountrysFlag();
        void Dot1flags_American();
        void Dot1flags_Italian();
        void Dot1flags_Mexican();
        void Dot1flags_Deserts();
        void Dot1flags_Mediterranean();
        void Dot1flags_Japanese();
        void Dot1flags_French();
        void Dot1flags_Sandwiches();
        void Dot1flags_Soups();
        void Dot1flags_Stews();
        void Dot1flags_HotDesserts();
        void Dot2_Default();
        void Dot2_CountrysFlag();
        void Dot2flags_American();
        void Dot2flags_Italian();
        void Dot2flags_Mexican();
        void Dot2flags_Deserts();
        void Dot2flags_Mediterranean();
        void Dot2flags_Japanese();
        void Dot2flags_French();
        void Dot2flags_Sandwiches();
        void Dot2flags_Soups();
        void Dot2flags_Stews();
        void Dot2flags_HotDesserts();
        void Dot3_Default();
        void Dot3_CountrysFlag();
        void Dot3flags_American();
        void Dot3flags_Italian();
        void Dot3flags_Mexican();
        void Dot3flags_Deserts();
        void Dot3flags_Mediterranean();
        void Dot3flags_Japanese();
        void Dot3flags_French();
        void Dot3flags_Sandwiches();
        void Dot3flags_Soups();
        void Dot3flags_Stews();
        void Dot3flags_HotDesserts();
        void Dot4_Default();
        void Dot4_CountrysFlag();
        void Dot4flags_American();
        void Dot4flags_Italian();
        void Dot4flags_Mexican();
        void Dot4flags_Deserts();
        void Dot4flags_Mediterranean();
        void Dot4flags_Japanese();
        void Dot4flags_French();
        void Dot4flags_Sandwiches();
        void Dot4flags_Soups();
        void Dot4flags_Stews();
        void Dot4flags_HotDesserts();
        /// <summary>
        /// The intro and outro run asynchronously, and the token passed in can stop either one
        /// before it finishes.
        /// </summary>
        Task PlayNavigationUiIntroAnimationAsync(CancellationToken disposeToken);
        Task PlayNavigationUiOutroAnimationAsync(CancellationToken disposeToken);
    }
}
