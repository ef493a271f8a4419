/*
 * Turns coupon-server replies into UniformResponse values. A success body is deserialized straight
 * into the requested type. An error body is read as a CouponServerErrorResponseDto, and its
 * nonzero code becomes the response's error code.
 */
using System;
using ApiCommunication.Exceptions;
using ApiCommunication.Network;
using Slots.Common.API.Model;
using Slots.Common.Network;

namespace Slots.Common.API.Infra.Communicators
{
	internal class CouponServerCommunicator : ServerCommunicator
	{
		public CouponServerCommunicator() : base(ServerType.CouponServer)
		{
		}

		public override UniformResponse<T> ProcessResponse<T>(Func<Type, object> responseDataDelegate)
		{
			var result = (T) responseDataDelegate.Invoke(typeof(T));
			return new UniformResponse<T>(result);
		}

		public override UniformResponse<T> ProcessErrorResponse<T>(Func<Type, object> responseDataDelegate, System.Net.HttpStatusCode? httpStatusCode = null)
		{
			var errorResult = (CouponServerErrorResponseDto) responseDataDelegate.Invoke(typeof (CouponServerErrorResponseDto));
			// A missing body, a null code or a code of zero all count as unreadable and raise
			// InvalidResponseException instead of producing an error response.
			if (errorResult != null && errorResult.code != null && errorResult.code.Value != 0)
				return new UniformResponse<T>(errorResult.code.Value);

			throw new InvalidResponseException("Response couldn't be deserialized and error code == 0");
		}
	}
}
