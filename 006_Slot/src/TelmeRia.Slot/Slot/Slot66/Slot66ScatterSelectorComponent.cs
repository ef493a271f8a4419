/*
 * Runs the scatter choice. Entering the scatter state disables touch input and opens a selector
 * popup. Picking an option requests that scatter through the load context, stores the result and
 * shows it on the popup. Closing the popup announces the chosen free-spin mode, restores touch and
 * resumes the state machine. Load must run before a selection, because the request goes through
 * the stored context.
 */
using System;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot.CheatArea.AreaHolder;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.Scatter.Selector;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using Monosyne.Fsm;
using Newtonsoft.Json;
using Slots.Common;
using Slots.Common.API;
using Slots.Common.API.Model.Machine;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot66
{
    internal class Slot66ScatterSelectorComponent : SlotComponent
    {
        private readonly ITouchAreaProvider _touchAreaProvider;
        private readonly IGameStateMachine<SpinResponse> _stateMachine;
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        private LoadContext _context;
        /// <summary>
        /// Kept after the request so ScatterIsFinished can report its id. It stays null if no
        /// request returned an entry, which gives mode 0.
        /// </summary>
        private ScatterInfo _selectedScatterInfo;
        private ScatterSelectorPopup _popup;

        public Slot66ScatterSelectorComponent(
            ITouchAreaProvider touchAreaProvider,
            IGameStateMachine<SpinResponse> stateMachine,
            IResponseProvider<SpinResponse> responseProvider)
        {
            _touchAreaProvider = touchAreaProvider;
            _stateMachine = stateMachine;
            _responseProvider = responseProvider;
        }

        public override void Load(LoadContext context)
        {
            _context = context;
        }

        public override void Subscribe()
        {
            base.Subscribe();

            _stateMachine.GetScatter<SpinResponse>().Entered += OnStartScatter;
        }

        public override void Unsubscribe()
        {
            _stateMachine.GetScatter<SpinResponse>().Entered -= OnStartScatter;

            base.Unsubscribe();
        }

        private void OnStartScatter()
        {
            // Touch stays off until OnPopupClosed turns it back on.
            _touchAreaProvider.TouchArea.Active = false;
            _popup = CreatePopup();
            _popup.ScatterSelected += OnScatterSelected;
            _popup.OnClosed += OnPopupClosed;
            // The TaskCompletionSource is created here and not kept, so nothing in this class
            // waits on it.
            MachineEnvironment.EventAggregator.SendMessageAsync(new SlotEvents.ShowPopupV3Event(_popup,
                new TaskCompletionSource<bool>()));
        }

        private async void OnScatterSelected(int id)
        {
            // Unhooked before the await, so a second pick while the request is pending sends no
            // further request.
            _popup.ScatterSelected -= OnScatterSelected;

            var response = await _context.DoScatterRequestAsync(id);
            // A null response or a null entry for id leaves the count and the popup unchanged.
            var scatterInfo = response?.ScatterInfos[id];
            if (scatterInfo != null)
            {
                _selectedScatterInfo = scatterInfo;
                var freeSpinCount = scatterInfo.FreeSpinCount;
                // The current response's free-spin count is set to the chosen option's count, and
                // the count event carries it as both its first and second value.
                _responseProvider.Current.FreeSpins.Count = freeSpinCount;

                MachineEnvironment.EventAggregator.SendMessageAsync(new UpdateCount(freeSpinCount, freeSpinCount, 0));
                
                ShowResult(response, id);
            }
        }

        private void OnPopupClosed(Unit result)
        {
            MachineEnvironment.EventAggregator.SendMessageAsync<SlotEvents.FreeSpinInResult>();
            MachineEnvironment.EventAggregator.SendMessageAsync(new SlotEvents.ScatterIsFinished
            {
                FreeSpinModeId = _selectedScatterInfo?.Id ?? 0,
            });

            _touchAreaProvider.TouchArea.Active = true;

            // Resume comes last, after both events are queued and touch is restored.
            _stateMachine.Resume();
        }

        private ScatterSelectorPopup CreatePopup()
        {
            return MachineEnvironment.SlotUiControlFactory.CreateAndInitialize<Slot66ScatterSelectorPopup>();
        }

        private void ShowResult(ScatterResponse responseScatter, int id)
        {
            (_popup as Slot66ScatterSelectorPopup).ShowResultForAllButtons(responseScatter, id);
        }
    }
}
