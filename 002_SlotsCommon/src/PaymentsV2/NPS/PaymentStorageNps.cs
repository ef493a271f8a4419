/*
 * Keeps an in-memory list of payments mirrored in key-value storage, one entry per PaymentId.
 * Initialize must run first, because it builds the list by reading every key in the storage. Until
 * it runs, Add, Update, Remove and GetAll work on a null list. Each write changes both the list
 * and the stored entry under the payment's id.
 */
using System;
using System.Collections.Generic;
using Slots.Common.DeviceInfo;
using InAppPurchases;
using XLog;

namespace Slots.Common.PaymentsV2.NPS
{
	public class PaymentStorageNps<TPurchase> : IPaymentStorage<TPurchase, PaymentExtra>, INpsStorageInitializable where TPurchase : Purchase
	{
		private static Logger Log = LogManager.Default.GetLogger( typeof( PaymentStorageNps<TPurchase> ).Name );

		private readonly IKeyValueStorage _keyValueStorage;

		private List<Payment<TPurchase, PaymentExtra>> _payments;

		public PaymentStorageNps( IKeyValueStorage keyValueStorage )
		{
			_keyValueStorage = keyValueStorage;
		}

		public void Initialize()
		{
			_payments = new List<Payment<TPurchase, PaymentExtra>>();

			// When a key's value fails to load, the error is logged with the key and the exception
			// is rethrown, so one bad entry aborts the whole load.
			foreach ( string key in _keyValueStorage.GetAllKeys() )
			{
				try
				{
					Payment<TPurchase, PaymentExtra> payment = _keyValueStorage.Get<Payment<TPurchase, PaymentExtra>>( key, null );
					if ( payment == null )
						continue;
					if ( payment.Extra == null )
					{
						// Possible to occure on old/inconsistent data in storage after PaymentExtra introduced into Purchase class
						payment.Extra = new PaymentExtra();
						if ( System.Diagnostics.Debugger.IsAttached )
							System.Diagnostics.Debugger.Break();
					}
					_payments.Add( payment );
				}
				catch ( Exception e )
				{
					Log.Error( $"Key {key} ", e );
					throw;
				}
			}
		}

		public void Add( Payment<TPurchase, PaymentExtra> payment )
		{
			_payments.Add( payment );
			_keyValueStorage.Put( payment.PaymentId, payment );
		}

		public void Update( Payment<TPurchase, PaymentExtra> payment )
		{
			// A payment with a null or empty id is dropped without any write, because PaymentId is
			// the storage key.
			if ( string.IsNullOrEmpty( payment.PaymentId ) )
				return;

			// An existing payment with the same id is replaced, and the new object is appended at
			// the end of the list, so list order can change.
			Payment<TPurchase, PaymentExtra> currentPayment = _payments.Find( p => p.PaymentId == payment.PaymentId );
			if ( currentPayment != null )
				_payments.Remove( currentPayment );

			_payments.Add( payment );
			_keyValueStorage.Put( payment.PaymentId, payment );
		}

		public void Remove( Payment<TPurchase, PaymentExtra> payment )
		{
			Payment<TPurchase, PaymentExtra> p = _payments.Find( _ => _.PaymentId == payment.PaymentId );
			if ( p == null )
				return;

			_payments.Remove( p );
			// Writing null under the id clears the stored entry, and Initialize skips null values
			// on the next load.
			_keyValueStorage.Put<Payment<TPurchase, PaymentExtra>>( p.PaymentId, null );
		}

		public Payment<TPurchase, PaymentExtra>[] GetAll()
		{
			return _payments.ToArray();
		}
	}
}
