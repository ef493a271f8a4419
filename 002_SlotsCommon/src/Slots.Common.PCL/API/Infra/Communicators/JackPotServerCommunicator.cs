/*
 * Converts jackpot server replies into UniformResponse<T>, giving the deserializer delegate the
 * jackpot DTO type to build. A reply's error code comes from its service block: errorCode is used
 * when it is non-zero, otherwise code. A code of zero, or no service block, counts as success. On
 * the error path, a zero code makes the reply unusable, so an exception is thrown.
 */
using System;
using ApiCommunication.Network;
using Newtonsoft.Json;
using Slots.Common.API.Model;

namespace Slots.Common.API.Infra.Communicators
{
	/// <summary>
	/// This is an exception to the general case.
	/// </summary>
	internal class JackPotServerCommunicator : ServerCommunicator
	{
		public JackPotServerCommunicator() : base(Slots.Common.Network.ServerType.Jackpot)
		{
		}

		public override UniformResponse<T> ProcessResponse<T>(Func<Type, object> responseDataDelegate)
		{
			var jackPotResponseDto = (JackPotServerResponseDto<T>) responseDataDelegate(typeof(JackPotServerResponseDto<T>));

			// errorCode wins over code. For example, errorCode 0 and code 5 gives 5, while
			// errorCode 7 and code 5 gives 7.
			var errorCode = jackPotResponseDto.service != null
				? (jackPotResponseDto.service.errorCode != 0
					? jackPotResponseDto.service.errorCode
					: jackPotResponseDto.service.code)
				: 0;

			if (errorCode != 0)
			{
				return new UniformResponse<T>(jackPotResponseDto.data, errorCode);
			}
			return new UniformResponse<T>(jackPotResponseDto.data);
		}

		public override UniformResponse<T> ProcessErrorResponse<T>(Func<Type, object> responseDataDelegate, System.Net.HttpStatusCode? httpStatusCode = null)
		{
			var jackPotServerErrorResponse =
				(JackPotServerErrorResponseDto) responseDataDelegate(typeof(JackPotServerErrorResponseDto));

			var errorCode = jackPotServerErrorResponse?.service != null
				? (jackPotServerErrorResponse.service.errorCode != 0
					? jackPotServerErrorResponse.service.errorCode
					: jackPotServerErrorResponse.service.code)
				: 0;

			if (errorCode != 0)
			{
				return new UniformResponse<T>(errorCode);
			}

			// Neither field held a non-zero code, so the body can't be mapped to an error
			// response.
			throw new ApiCommunication.Exceptions.InvalidResponseException("Response couldn't be deserialized and error code == 0");
		}
	}
}
