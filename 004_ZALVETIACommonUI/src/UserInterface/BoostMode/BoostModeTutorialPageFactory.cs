/*
 * Creates boost mode tutorial pages by index through the UI control factory, passing the index as
 * text. When the lobby v2 check is enabled, the last page is served from a different index.
 */
namespace ZALVETIA.Common.UI.UserInterface.BoostMode.Tutorial
{
    using System.Threading.Tasks;
    using ZALVETIA.Common.UI.UserInterface.Popups;
    using Slots.Common.FeatureChecker;
    using Slots.Common.Screen;

    public class BoostModeTutorialPageFactory : ITutorialPageFactoryAsync
    {
        private readonly IUiControlFactory _uiControlFactory;
        private readonly ILobbyV2Checker _lobbyV2Checker;

        /// <summary>
        /// With lobby v2 enabled, a request for index 3 is passed to the factory as "4". All other
        /// indices, including a direct request for 4, pass through unchanged.
        /// </summary>
        private const int LastPageIndex = 3;
        private const int LobbyV2LastPageIndex = 4;

        public BoostModeTutorialPageFactory(
            ILobbyV2Checker lobbyV2Checker,
            IUiControlFactory uiControlFactory)
        {
            _lobbyV2Checker = lobbyV2Checker;
            _uiControlFactory = uiControlFactory;
        }

        public Task<T> GetPageAsync<T>(int index)
            where T : UiControl
        {
            if (_lobbyV2Checker.IsEnabled && index == LastPageIndex)
            {
                index = LobbyV2LastPageIndex;
            }

            return _uiControlFactory.CreateAndInitializeAsync<T>(index.ToString());
        }
    }
}
