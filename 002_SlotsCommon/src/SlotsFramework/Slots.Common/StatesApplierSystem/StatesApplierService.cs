/*
 * Dispatches state.apply and state.cancel events to the registered state appliers whose
 * InterestedUiStates contain the event's stateName. Registration hands each applier a dispose
 * callback, so disposing an applier removes it from the list. The list is touched only inside
 * LockTagged scopes on _operationsLock, and dispatch works on a snapshot copy. Failures during
 * subscription or unregistration are logged to the feature error stream instead of thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Slots.Common.Analytics.EventStreaming;
using Slots.Common.Helpers;
using Slots.Common.SimpleMessageManager;
using Slots.Common.StatesApplierSystem.StateAppliers;

namespace Slots.Common.StatesApplierSystem
{
    public class StatesApplierService : IStatesApplierService
    {
        private readonly CompositeSubscription _subscriptions;
        private readonly IFeaturesErrorsEventStream _errorsEventStream;

        private readonly List<IStateApplier> _registeredStateAppliers = new List<IStateApplier>();
        private readonly object _operationsLock = new object();
        
        
        public StatesApplierService(IEventAggregator eventAggregator, CompositeSubscription subscriptions, IFeaturesErrorsEventStream errorsEventStream)
        {
            _subscriptions = subscriptions;
            _errorsEventStream = errorsEventStream;
            
            InitializeSubscriptions();
        }


        public void RegisterStateApplier(IStateApplier stateApplier)
        {
            using (_operationsLock.LockTagged())
            {
                // Disposing the applier cancels its token and runs this callback, which removes it
                // here.
                stateApplier.OnDispose(() => UnregisterStateApplier(stateApplier));
                _registeredStateAppliers.Add(stateApplier);
            }
        }

        
        private void UnregisterStateApplier(IStateApplier stateApplier)
        {
            try
            {
                using (_operationsLock.LockTagged())
                {
                    _registeredStateAppliers.Remove(stateApplier);
                }
            }
            catch (Exception e)
            {
                // Unregistration runs from inside an applier's Dispose, so a failure is logged
                // rather than thrown back into that call.
                _errorsEventStream.LogFeatureError(GameErrorsEventType.StatesApplierService, $"{nameof(StatesApplierService)} Unregister Failed with exception" + e.Message, e);
            }
        }

        private void InitializeSubscriptions()
        {
            try
            {
                _subscriptions.Subscribe("state.apply", OnStateApply);
                _subscriptions.Subscribe("state.cancel", OnStateCancel);
            }
            catch (Exception e)
            {
                _errorsEventStream.LogFeatureError(GameErrorsEventType.StatesApplierService, $"{nameof(StatesApplierService)} {nameof(InitializeSubscriptions)} Failed with exception" + e.Message, e);
            }
        }


        private async Task OnStateApply(EventPayload payload)
        {
            // A payload without a string stateName is ignored.
            if (payload.TryGetByKeyAs("stateName", out string stateName))
            {
                // All matching appliers run concurrently, and the handler completes when every one
                // has finished. With no match, WhenAll over an empty sequence completes at once.
                await Task.WhenAll(GetCompatibleStateAppliers(stateName).Select(stateApplier => stateApplier.ApplyStateAsync(stateName, payload)));
            }
        }


        private async Task OnStateCancel(EventPayload payload)
        {
            if (payload.TryGetByKeyAs("stateName", out string stateName))
            {
                await Task.WhenAll(GetCompatibleStateAppliers(stateName).Select(stateApplier => stateApplier.CancelStateAsync(stateName, payload)));
            }
        }


        private List<IStateApplier> GetCompatibleStateAppliers(string stateName)
        {
            using (_operationsLock.LockTagged())
            {
                // ToList copies the matches inside the lock scope, so the appliers are awaited
                // outside it. An applier that unregisters meanwhile does not change the sequence
                // being enumerated. State names are matched by exact string equality.
                return _registeredStateAppliers
                       .Where(stateApplier => stateApplier.InterestedUiStates.Contains(stateName))
                       .ToList();    
            }
        }


        public void Dispose()
        {
            using (_operationsLock.LockTagged())
            {
                // Clearing the list does not dispose the appliers or run their callbacks; later
                // unregistrations just find nothing to remove.
                _registeredStateAppliers.Clear();
            }
            _subscriptions.Dispose();
        }
    }
}
