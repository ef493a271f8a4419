/*
 * Keeps at most one current benefit per benefit type and notifies typed listeners when that
 * benefit is set or removed. A listener registered after a benefit exists is called at once with
 * it, so late subscribers still see the current value. Removal notifies listeners with default(T),
 * which is null for the class benefits, so listeners must handle null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Core;
using Core.SemaphoreUtils;

namespace ZALVETIA.Common.UserInterface.Popups.PersonalOffers2.Benefits
{
    public class BenefitsProvider : IBenefitsProvider
    {
        /// <summary>
        /// Each list holds Action&lt;T&gt; delegates for its key type and is stored untyped so
        /// different T can share one dictionary; InvokeListeners casts them back.
        /// </summary>
        private readonly IDictionary<Type, IList> _benefitListeners = new Dictionary<Type, IList>();
        private readonly IDictionary<Type, IOfferBenefit> _benefits = new Dictionary<Type, IOfferBenefit>();

        /// <summary>
        /// Serialises only the replace step of AddBenefitAsync.
        /// </summary>
        private readonly SemaphoreSlim _semaphreSlim = new SemaphoreSlim(1, 1);

        public void AddBenefitListener<T>(Action<T> listener) where T : IOfferBenefit
        {
            var type = typeof(T);
            if (!_benefitListeners.ContainsKey(type))
            {
                _benefitListeners.Add(type, new List<Action<T>>());
            }

            _benefitListeners[type].Add(listener);
            if (_benefits.ContainsKey(typeof(T)))
            {
                var benefit = _benefits[typeof(T)];
                if (benefit != null)
                {
                    // Replays the stored benefit to the new listener straight away.
                    listener.Invoke((T)benefit);
                }
            }
        }

        public void RemoveBenefitListener<T>(Action<T> listener) where T : IOfferBenefit
        {
            var type = typeof(T);
            if (_benefitListeners.ContainsKey(type))
            {
                _benefitListeners[type].Remove(listener);
            }
        }

        public bool HasBenefit<T>() where T : IOfferBenefit
        {
            return _benefits.ContainsKey(typeof(T));

        }

        /// <summary>
        /// Returns default(T), which is null for class benefits, when nothing of that type is
        /// stored.
        /// </summary>
        public T GetBenefit<T>() where T : IOfferBenefit
        {
            var type = typeof(T);
            if (_benefits.ContainsKey(type))
            {
                return (T)_benefits[type];
            }

            return default(T);
        }

        public async Task AddBenefitAsync<T>(T benefit) where T : IOfferBenefit
        {
            if (benefit != null)
            {
                // The key is the generic argument, not the runtime type, so a benefit added as
                // IOfferBenefit is stored under that interface.
                var type = typeof(T);

                using (await _semaphreSlim.LockAsync())
                {
                    // Remove-then-Add replaces an earlier benefit of the same type; Add alone
                    // would throw on a duplicate key.
                    if (_benefits.ContainsKey(type))
                    {
                        _benefits.Remove(type);
                    }
                    _benefits.Add(type, benefit);
                }

                // Listeners run after the semaphore is released, so a listener that adds another
                // benefit does not wait on this lock.
                InvokeListeners(benefit);
            }
        }

        public void RemoveBenefit<T>() where T : IOfferBenefit
        {
            var type = typeof(T);
            if (_benefits.ContainsKey(type))
            {
                _benefits.Remove(type);
                InvokeListeners<T>(default(T));
            }
        }

        private void InvokeListeners<T>(T benefit) where T : IOfferBenefit
        {

            if (_benefitListeners.TryGetValue(typeof(T), out var listenersObject))
            {
                foreach (var listenerObject in listenersObject)
                {
                    var listener = (Action<T>)listenerObject;
                    listener?.Invoke(benefit);
                }
            }
        }
    }
}
