/*
 * Generic base that pairs a request conveyor and game session with a request type T. It builds a
 * request by creating a TR, letting the subclass's Authenticate stamp session values on it, and
 * then applying an optional init callback.
 */
using ApiCommunication.API;
using ApiCommunication.API.Infra.Communicators;
using Slots.Common.API.RequestConveyor;

namespace Slots.Common.API
{
	public abstract class AuthenticatedApiBase<T> : ApiBase where T : new()
	{
		protected IRequestConveyorWithAnalytics RequestConveyor;
		protected IGameSession GameSession;

		protected abstract T Authenticate(T request);

		protected AuthenticatedApiBase(IGameSession gameSession, IRequestConveyorWithAnalytics requestConveyor, IServerCommunicator serverCommunicator) : base(serverCommunicator)
		{
			RequestConveyor = requestConveyor;
			GameSession = gameSession;
		}

		TR CreateAuthenticatedRequest<TR>() where TR : T, new()
		{
			TR request = new TR();
			Authenticate(request);
			return request;
		}

		protected TR CreateAuthenticatedRequest<TR>(System.Action<TR> init) where TR : T, new()
		{
			// init runs after Authenticate, so it can overwrite the session fields that
			// Authenticate set.
			var request = CreateAuthenticatedRequest<TR>();
			init(request);
			return request;
		}

		protected T CreateAuthenticatedRequest()
		{
			return CreateAuthenticatedRequest<T>();
		}
	}
}
