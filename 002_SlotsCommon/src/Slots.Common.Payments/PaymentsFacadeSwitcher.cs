/*
 * Decides which ILantavexPaymentService callers receive, based on the
 * RewardsModulePaymentsUsePSFServices feature. The service is built lazily on the first
 * GetActiveService call. It is rebuilt whenever the checker reports a status change for that
 * feature, calling the PSF factory when the feature is enabled and the CAPI factory otherwise.
 */
using Slots.Common.FeatureChecker;
using Slots.Common.PaymentsV2;
using System;

namespace Slots.Common.Payments
{
    public class PaymentsFacadeSwitcher
    {
        private readonly IFeaturesChecker _featuresChecker;
        private readonly Func<PsfLantavexPaymentService> _psfPaymentServiceFunc;
        private readonly Func<PaymentsV2.ILantavexPaymentService> _capiPaymentServiceFunc;
        private PaymentsV2.ILantavexPaymentService _activePaymentService;

        public PaymentsFacadeSwitcher(IFeaturesChecker featuresChecker,
            Func<PsfLantavexPaymentService> psfPaymentServiceFunc,
            Func<PaymentsV2.ILantavexPaymentService> capiPaymentServiceFunc)
        {
            _featuresChecker = featuresChecker;
            _psfPaymentServiceFunc = psfPaymentServiceFunc;
            _capiPaymentServiceFunc = capiPaymentServiceFunc;
            _featuresChecker.OnFeatureStatusChanged += OnFeatureStatusChanged;
        }

        public PaymentsV2.ILantavexPaymentService GetActiveService()
        {
            if (_activePaymentService == null)
            {
                // If the checker is not yet initialized, the CAPI service is chosen, and it stays
                // in place until a status-change event for the feature arrives, because later
                // calls skip this branch.
                InitializeActiveService(_featuresChecker.IsInitialized && _featuresChecker.IsEnabled(FeatureType.RewardsModulePaymentsUsePSFServices));
            }

            return _activePaymentService;
        }


        private void OnFeatureStatusChanged(FeatureType featureType, FeatureStatus oldStatus, FeatureStatus newStatus)
        {
            if (featureType == FeatureType.RewardsModulePaymentsUsePSFServices)
            {
                // Any new status other than Enable selects the CAPI service; callers that already
                // hold the previous instance keep using it.
                InitializeActiveService(newStatus == FeatureStatus.Enable);
            }
        }

        /// <summary>
        /// The factory is called again on each switch, and its result replaces
        /// _activePaymentService.
        /// </summary>
        private void InitializeActiveService(bool isEnabled)
        {
            if (isEnabled)
            {
                _activePaymentService = _psfPaymentServiceFunc();
            }
            else
            {
                _activePaymentService = _capiPaymentServiceFunc();
            }
        }
    }
}
