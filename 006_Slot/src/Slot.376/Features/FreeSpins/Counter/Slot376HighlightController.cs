/*
 * Wraps the highlight UI control for its callers: OnInitializeAsync builds the control through the
 * factory, View exposes it as a scene node, and SetCounterWinAction returns an interval action
 * that fires the control's win event. Until initialization finishes the field is null, so View is
 * null and the action does nothing. Disposing the controller disposes the control.
 */
using System.Threading.Tasks;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using Slots.Common.Controllers;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot376.Features.FreeSpins.Counter
{
    /// <summary>
    /// The highlight over the footer's free spins counter, played when a counter multiplier icon changes the free spins left.
    /// </summary>
    public class Slot376HighlightController : ControllerBase
    {
        private readonly ISlotUiControlFactory _controlFactory;
        private readonly IStageHolder _stageHolder;

        private Slot376HighlightUiControl _highlightUiControl;

        public AbstractNode View => _highlightUiControl;

        public Slot376HighlightController(ISlotUiControlFactory controlFactory, IStageHolder stageHolder)
        {
            _controlFactory = controlFactory;
            _stageHolder = stageHolder;
        }

        protected override async Task OnInitializeAsync()
        {
            // Creation takes the current stage's cancellation token, so if that token is cancelled
            // first the control can stay unset.
            _highlightUiControl = await _controlFactory.CreateAndInitializeAsync<Slot376HighlightUiControl>(_stageHolder.CurrentStage.StageCancellationToken);
        }

        public AbstractIntervalAction SetCounterWinAction()
        {
            return new FuncIntervalAction(() => _highlightUiControl?.CounterWin(), true);
        }

        protected override void OnDispose()
        {
            _highlightUiControl?.Dispose();
        }
    }
}
