/*
 * Registers cash icon items for each reel engine and, when a spin has a won cash icon, plays a win
 * animation while holding the runner's awaiter open. InitializeCashIcons pairs each engine's icon
 * model with each configured cash icon id and its price through the shared controller. Run later
 * reads the controller's won items and builds animation models from the current spin response. The
 * response's free spin list picks which of the two animation controllers builds the action, and
 * the awaiter is released when the frame pulse task completes.
 */
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Components.CashIcons;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Slot.Slot221;
using TelmeRia.Slot.Slot.Slot221.ScatterPay;
using Monosyne;
using Monosyne.Ext;
using System.Linq;

namespace TelmeRia.Slot.Slot.Slot320.Cash
{
    public class Slot320CashIconComponent : CashIconsComponent<ICashIconsController<Slot221CashIconItem>>, IRunnerComponent
    {
        private readonly IFramePulse _framePulse;

        private readonly IMultiReelEngine _multiReelEngine;

        private readonly IResponseProvider<SpinResponse> _responseProvider;

        private readonly ISlot221CashIconAnimationController _regularAnimationController;

        private readonly ISlot221CashIconAnimationController _freeSpinAnimationController;

        public Slot320CashIconComponent(
            IFramePulse framePulse,
            IMultiReelEngine multiReelEngine,
            IResponseProvider<SpinResponse> responseProvider,
            ICashIconsController<Slot221CashIconItem> cashIconsController,
            ISlot221CashIconConfig cashIconConfig,
            ISlot221CashIconAnimationController regularAnimationController,
            ISlot221CashIconAnimationController freeSpinAnimationController) : base(cashIconsController, cashIconConfig.CashIconIds)
        {
            _framePulse = framePulse;
            _multiReelEngine = multiReelEngine;
            _responseProvider = responseProvider;
            _regularAnimationController = regularAnimationController;
            _freeSpinAnimationController = freeSpinAnimationController;
        }

        protected override void InitializeCashIcons()
        {
            var engines = _multiReelEngine.ReelEngines;
            // The nested loops register every configured id once per engine, so 3 engines and 4
            // ids make 12 RegisterIcon calls.
            for (int engineIndex = 0; engineIndex < engines.Count; engineIndex++)
            {
                for (int idx = 0; idx < CashIconIds.Count; idx++)
                {
                    int iconId = CashIconIds[idx];
                    double price = GetIconPrice(iconId);
                    CashIconsController.RegisterIcon(engines[engineIndex].IconModel, iconId, price);
                }
            }
        }

        public void Run(Awaiter<bool> awaiter)
        {
            // With no won item the awaiter is never referenced, so the runner does not wait on
            // this component.
            if (!CashIconsController.Icons.Any(i => i.IsWon))
            {
                return;
            }

            // AddRef comes before the action starts so the awaiter stays held until the
            // continuation releases it; the continuation does not inspect the task, so it releases
            // on any completion.
            awaiter.AddRef();
            var task = _framePulse.StartActionAsync(CreateAnimation());
            task.ContinueWith(t =>
            {
                awaiter.Release();
            });
        }

        private Monosyne.Actions.Interval.AbstractIntervalAction CreateAnimation()
        {
            var animationModels = CashIconsController.Icons
                .Where(i =>
                {
                    return i.IsWon;
                })
                .Select(i => new Slot221CashIconAnimationModel(_responseProvider.Current.FindIcons(i.IconId), i.TotalWin, i.Progress.IconsCount)).ToList();
            // A non-empty free spin list selects the free spin controller; otherwise the regular
            // controller builds the action.
            if (_responseProvider.Current.FreeSpins.Count > 0)
            {
                return _freeSpinAnimationController.CreateAnimation(animationModels);
            }
            return _regularAnimationController.CreateAnimation(animationModels);
        }
    }
}
