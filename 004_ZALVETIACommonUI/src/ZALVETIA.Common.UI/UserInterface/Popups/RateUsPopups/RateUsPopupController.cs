/*
 * Runs the rate-us popup as a controller with a result. OnInitializeAsync creates and initializes
 * the popup with the current stage's cancellation token. OnStart shows it as a modal popup on that
 * stage's screen and completes with what the popup returns. OnDispose disposes the popup.
 */
using System.Threading.Tasks;
using Slots.Common.Controllers;
using Slots.Common.Screen;
using Slots.Common.StagesBase;

namespace ZALVETIA.Common.UI.UserInterface.Popups.RateUsPopups
{
    /// <summary>
    /// Shows the rate-us popup on the current stage's screen; its result is the stars the user gave.
    /// </summary>
    public class RateUsPopupController : ControllerWithResultBase<LoyalRatingResult>
    {
        private readonly IUiControlFactory _controlFactory;
        private readonly IStageHolder _stageHolder;

        private RateUsNewPopup _popup;

        public RateUsPopupController(IUiControlFactory controlFactory, IStageHolder stageHolder)
        {
            _controlFactory = controlFactory;
            _stageHolder = stageHolder;
        }

        protected override async Task OnInitializeAsync()
        {
            _popup = await _controlFactory.CreateAndInitializeAsync<RateUsNewPopup>(_stageHolder.CurrentStage.StageCancellationToken);
        }

        /// <summary>
        /// Being async void, OnStart returns at the first await, and Complete runs only once the
        /// modal popup finishes.
        /// </summary>
        protected override async void OnStart()
        {
            Complete(await _stageHolder.CurrentStage.Screen.ShowModalPopupV3Async(_popup, _stageHolder.CurrentStage.StageCancellationToken));
        }

        protected override void OnDispose()
        {
            _popup?.Dispose();
        }
    }
}
