/*
 * Handles promotion replies, which carry no envelope. Success bodies are deserialized directly
 * into the requested type, and every error reply raises InvalidResponseException.
 */
using System;
using ApiCommunication.Exceptions;
using ApiCommunication.Network;
using Slots.Common.API.Model;
using Slots.Common.Network;

namespace Slots.Common.API.Infra.Communicators
{
	internal class PromotionServerCommunicator : ServerCommunicator
	{
		/// <summary>
		/// Uses the lobby server type, like MainServerCommunicator, but parses replies without its
		/// envelope.
		/// </summary>
		public PromotionServerCommunicator() : base (ServerType.Lobby)
		{			
		}

		public override UniformResponse<T> ProcessResponse<T>(Func<Type, object> responseDataDelegate)
		{
			var result = (T)responseDataDelegate(typeof(T));
			return new UniformResponse<T>(result);
		}

		public override UniformResponse<T> ProcessErrorResponse<T>(Func<Type, object> responseDataDelegate, System.Net.HttpStatusCode? httpStatusCode = null)
		{
			throw new InvalidResponseException("Response couldn't be deserialized for indicators");
		}
	}
}
