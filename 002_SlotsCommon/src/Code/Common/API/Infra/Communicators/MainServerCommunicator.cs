/*
 * Unpacks lobby-server replies into UniformResponse values. Success replies are normally wrapped
 * in a SlotsServerResponseDto envelope that holds a result and a service part. Types that
 * implement IPlainResponse arrive unwrapped, so they are put into a new envelope here and their
 * ServiceMessage is copied into its service field. GetErrorCode then reads the error code from the
 * envelope or error body.
 */
using System;
using ApiCommunication.Exceptions;
using ApiCommunication.Network;
using Slots.Common.API.Model;
using Slots.Common.NetworkV2;
using Slots.Common.Network;


namespace Slots.Common.API.Infra.Communicators
{
	internal class MainServerCommunicator : ServerCommunicator
	{
		public MainServerCommunicator () : base (ServerType.Lobby)
		{
		}

		public override UniformResponse<T> ProcessResponse<T>(Func<Type, object> responseDataDelegate)
		{
			SlotsServerResponseDto<T> result;
			long errorCode;

			// Plain types are deserialized as themselves, not as the envelope.
			var isBuiltInResult = TypeHelper.IsAssignableFrom(typeof(T), typeof(IPlainResponse));
			if (isBuiltInResult)
			{
				result = new SlotsServerResponseDto<T>
				{
					result = (T)responseDataDelegate.Invoke(typeof(T)),
				};

				var plainResult = (IPlainResponse)(object)result.result;
				if (plainResult != null)
					result.service = plainResult.ServiceMessage;
			}
			else
			{
				result = (SlotsServerResponseDto<T>) responseDataDelegate.Invoke(typeof (SlotsServerResponseDto<T>));
			}

			// An envelope with neither a result nor a service part is treated as malformed.
			if (result.ParsedResult == null && result.service == null)
				throw new InvalidResponseException("Both result and service are null. Probably response is incorrectly formed");

			errorCode = GetErrorCode(result);

			// A nonzero code still returns the parsed result alongside the code, so callers can
			// receive both data and an error.
			if (errorCode != 0)
				return new UniformResponse<T> (result.ParsedResult, errorCode);

			return new UniformResponse<T> (result.ParsedResult);
		}

		public override UniformResponse<T> ProcessErrorResponse<T>(Func<Type, object> responseDataDelegate, System.Net.HttpStatusCode? httpStatusCode = null)
		{
			var errorResult = (SlotsServerErrorResponseDto)responseDataDelegate.Invoke(typeof(SlotsServerErrorResponseDto));

			// An error body needs at least a service part or a code. A code of zero is rejected
			// after that check.
			if (errorResult == null || (errorResult.service == null && errorResult.code == null))
				throw new InvalidResponseException("Both result and service and code are null. Probably response is incorrectly formed");

			var errorCode = GetErrorCode(errorResult);

			if (errorCode != 0)
				return new UniformResponse<T>(errorCode);

			throw new InvalidResponseException("Response couldn't be deserialized and error code == 0");
		}
	}
}
