/*
 * Confirms a payment asynchronously from key-value parameters, returning whether it was confirmed;
 * the validator is disposable.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Slots.Common.Payments
{
    public interface IPurchaseValidator : IDisposable
    {
        Task<bool> ConfirmPayment(KeyValuePair<string, string>[] parameters);
    }
}
