/*
 * Holds fixed payment timings: retry and unrecoverable windows in days, an HTTP timeout, and an
 * in-process retry count with its interval. IsDisabled has no initializer, so it holds false.
 */
using System;

namespace Slots.Common.PaymentsV2.NPS
{
    public class LantavexPaymentSettings
    {
        public readonly bool IsDisabled;
        public readonly TimeSpan PaymentNeedRetryTimeout = TimeSpan.FromDays(14);
        public readonly TimeSpan PaymentUnrecoverableTimeout = TimeSpan.FromDays(2);
        public readonly TimeSpan HttpTimeout = TimeSpan.FromSeconds(30);
        public readonly int InProcessRetryCount = 15;
        public readonly TimeSpan InProcessRetryTimeout = TimeSpan.FromSeconds(2);
    }
}
