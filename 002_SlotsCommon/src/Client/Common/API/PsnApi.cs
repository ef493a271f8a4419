/*
 * Wraps the social friend endpoints of the Psn server behind IPsnApi. The constructor builds one
 * RpcAddress per endpoint, using GET for reads and POST for changes. Each public method passes its
 * address and a request factory to one of two helpers. ExecuteVoidRequest discards the response
 * body, and ExecuteFuncRequest unwraps a PsnResponse to its Result. Both helpers send URL-encoded
 * requests through the session-checking conveyor and pass API error codes to HandleAllowedErrors,
 * which turns codes listed in AllowedPsnErrorCodes.KnownErrors into PsnException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ApiCommunication.Exceptions;
using ApiCommunication.Network;
using Core.Http;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.TelraniaSocialNetwork;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Exceptions;
using Slots.Common.Network;
using Slots.Common.TelraniaSocialNetwork;

namespace Slots.Common.API
{
	public class PsnApi : ApiBaseWithSessionCheck, IPsnApi
	{
		#region Fields
		private readonly RpcAddress _confirmFriendAddress;
		private readonly RpcAddress _declineFriendAddress;
		private readonly RpcAddress _getRecommendedFriendsAddress;
		private readonly RpcAddress _requestFriendAddress;
		private readonly RpcAddress _removeFriendAddress;
		private readonly RpcAddress _requestFriendsAddress;
		private readonly RpcAddress _getPendingInvitesAddress;
		private readonly RpcAddress _getPlaytikaFriendsAddress;
		private readonly RpcAddress _getRelationTypeAddress;
		private readonly RpcAddress _getFriendsAddress;
		private readonly RpcAddress _confirmAllAddress;
		private readonly RpcAddress _getAvailableFriendSlots;
		private readonly RpcAddress _getFriendsByPageAddress;
		private readonly RpcAddress _getFriendsTypesAddress;
		private readonly RpcAddress _getFriendsNumber;

		/// <summary>
		/// Codes in this array are rethrown as PsnException; any other ApiResponseException code is
		/// rethrown unchanged. Lookup with Contains is a linear scan.
		/// </summary>
		private readonly long[] _allowedErrorCodes = AllowedPsnErrorCodes.KnownErrors;
		#endregion

		public PsnApi(IRequestConveyorWithSessionCheck requestConveyor) : base(requestConveyor, new BaseServerCommunicator(ServerType.Psn))
		{
			// POST endpoints that return nothing are marked WithExpectNullData. confirmAllInvites
			// is a POST without that mark because its response is read as a list of
			// ConfirmAllResult.
			_confirmFriendAddress = CreateAddressPost("social/confirmFriend")
				.WithExpectNullData(); ;
			_declineFriendAddress = CreateAddressPost("social/declineFriend")
				.WithExpectNullData();
			_getRecommendedFriendsAddress = CreateAddressGet("social/getRecommendedFriends");
			_requestFriendAddress = CreateAddressPost("social/requestFriend")
				.WithExpectNullData();
			_removeFriendAddress = CreateAddressPost("social/removeFriend")
				.WithExpectNullData();
			_requestFriendsAddress = CreateAddressPost("social/requestFriends")
				.WithExpectNullData();
			_getPendingInvitesAddress = CreateAddressGet("social/getPendingInvites");
			_getPlaytikaFriendsAddress = CreateAddressGet("social/getPlaytikaFriends");
			_getRelationTypeAddress = CreateAddressGet("social/getRelationType");
			_getFriendsAddress = CreateAddressGet("social/getFriends");
			_confirmAllAddress = CreateAddressPost("social/confirmAllInvites");
			_getAvailableFriendSlots = CreateAddressGet("social/getAvailableFriends");
			// Paged friends, friend types and the friend count share the social/friends/ route
			// prefix, unlike the other endpoints.
			_getFriendsByPageAddress = CreateAddressGet("social/friends/all");
			_getFriendsTypesAddress = CreateAddressGet("social/friends/types");
			_getFriendsNumber = CreateAddressGet("social/friends/number");
		}

		#region IPsnApi

		public Task ConfirmFriend(long targetUserId, FriendSource friendSource)
		{
			return ExecuteVoidRequest<EmptyPsnResponse>(_confirmFriendAddress, () => CreateManageFriendRequest(targetUserId, friendSource));
		}

		public Task DeclineFriend(long targetUserId, FriendSource friendSource)
		{
			return ExecuteVoidRequest<EmptyPsnResponse>(_declineFriendAddress, () => CreateManageFriendRequest(targetUserId, friendSource));
		}

		public Task<IEnumerable<UserResult>> GetRecommendedFriends()
		{
			// The empty SideEffect leaves the UserIdRequest as constructed, so only its default
			// field values are sent.
			return ExecuteFuncRequest<IEnumerable<UserResult>>(_getRecommendedFriendsAddress, () =>
				 new UserIdRequest().SideEffect(x => { }));
		}

		public Task RequestFriend(long targetUserId, string token, FriendSource friendSource)
		{
			return ExecuteVoidRequest<EmptyPsnResponse>(_requestFriendAddress,
				() => CreateRequestFriendRequest(targetUserId, token, friendSource));
		}

		public Task RemoveFriend(long targetUserId, FriendSource friendSource)
		{
			return ExecuteVoidRequest<EmptyPsnResponse>(_removeFriendAddress,
				() => CreateManageFriendRequest(targetUserId, friendSource));
		}

		public Task RequestFriends(string targetUsers, FriendSource friendSource)
		{
			// targetUsers is sent as a single string exactly as given; the caller supplies
			// whatever list format the server reads.
			return ExecuteVoidRequest<EmptyPsnResponse>(_requestFriendsAddress,
				() => CreateRequestFriendsRequest(targetUsers, friendSource));
		}

		public Task<IEnumerable<UserResult>> GetPendingInvites()
		{
			// The pending invite request always sends limit 10; callers cannot change it.
			return
				ExecuteFuncRequest<IEnumerable<UserResult>>(_getPendingInvitesAddress,
					() => new GetPendingInvitesRequest().SideEffect(x => x.limit = 10));
		}

		public Task<IEnumerable<UserResult>> GetTelraniaFriends()
		{
			return ExecuteFuncRequest<IEnumerable<UserResult>>(_getPlaytikaFriendsAddress,
				() => new UserIdRequest().SideEffect(x => { }));
		}

		public Task<IEnumerable<UserResult>> GetFriends()
		{
			return ExecuteFuncRequest<IEnumerable<UserResult>>(_getFriendsAddress,
				() => new UserIdRequest().SideEffect(x => { }));
		}

		public Task<FriendsBypagesResponse> GetFriendsByPageAsync(int page)
		{
			// page is copied into the request unchecked, so any range checking happens on the
			// server.
			return ExecuteFuncRequest<FriendsBypagesResponse>(_getFriendsByPageAddress,
				() => new GetFriendsByPagesRequest().SideEffect(x => x.page = page));
		}

		public Task<IEnumerable<ShortFriendInfoResponse>> GetAllShortFriendInfoAsync()
		{
			return ExecuteFuncRequest<IEnumerable<ShortFriendInfoResponse>>(_getFriendsTypesAddress,
				() => new object().SideEffect(x => { }));
		}

		public Task<string> GetRelationType(long targetUserId)
		{
			return ExecuteFuncRequest<string>(_getRelationTypeAddress, () => CreateRelationTypeRequest(targetUserId));
		}

		/// <summary>
		/// An empty object is sent, so the request names no invites and carries no user ids.
		/// </summary>
		public Task<IEnumerable<ConfirmAllResult>> ConfirmAllFriend()
		{
			return ExecuteFuncRequest<IEnumerable<ConfirmAllResult>>(_confirmAllAddress, () => new object());
		}

		public Task<int> GetAvailableFriendSlots()
		{
			return ExecuteFuncRequest<int>(_getAvailableFriendSlots, () => new object());
		}

		public Task<int> GetFriendsNumber()
		{
			return ExecuteFuncRequest<int>(_getFriendsNumber, () => new object());
		}
		#endregion

		#region Service methods

		/// <summary>
		/// The response is deserialized as T and dropped; T only has to be a class the conveyor can
		/// build from the reply.
		/// </summary>
		private async Task ExecuteVoidRequest<T>(RpcAddress rpcAddress, Func<object> requestDtoFactory) where T : class
		{
			try
			{
				await RequestConveyor.MakeRequestAsync<T>(rpcAddress, requestDtoFactory, contentType: ContentTypeProvider.UrlEncoded);
			}
			catch (ApiResponseException e) when (!(e is BadResponseException))
			{
				// Reached only for an ApiResponseException that is not a BadResponseException; the
				// filter lets BadResponseException pass untouched. If the code is listed,
				// HandleAllowedErrors throws PsnException instead; otherwise the bare throw
				// rethrows the original with its stack trace.
				HandleAllowedErrors(e.ErrorCode);
				throw;
			}
		}

		/// <summary>
		/// Unlike ExecuteVoidRequest, the reply is read as PsnResponse&lt;T&gt; and only its Result
		/// is returned, so callers never see the wrapper.
		/// </summary>
		private async Task<T> ExecuteFuncRequest<T>(RpcAddress rpcAddress, Func<object> requestDtoFactory)
		{
			try
			{
				var result = await RequestConveyor
					.MakeRequestAsync<PsnResponse<T>>(rpcAddress, requestDtoFactory, contentType: ContentTypeProvider.UrlEncoded);
				return result.Result;
			}
			catch (ApiResponseException e) when (!(e is BadResponseException))
			{
				HandleAllowedErrors(e.ErrorCode);
				throw;
			}
		}

		/// <summary>
		/// Returns normally for unlisted codes so the caller's rethrow runs. A listed code becomes
		/// PsnException with the message "Allowed error occurred" and the code cast from long to
		/// int.
		/// </summary>
		private void HandleAllowedErrors(long errorCode)
		{
			var isError = _allowedErrorCodes.Contains(errorCode);
			if (isError)
			{
				throw new PsnException("Allowed error occurred", (int)errorCode);
			}
		}

		/// <summary>
		/// Used by confirm, decline and remove. It sends the target id and the FriendSource enum as
		/// its integer value.
		/// </summary>
		private object CreateManageFriendRequest(long targetUserId, FriendSource friendSource)
		{
			return new ManageFriendRequest().SideEffect(request =>
			{
				request.targetUserId = targetUserId;
				request.source = (int)friendSource;
			});
		}

		/// <summary>
		/// Same fields as the manage request, plus the token passed in by RequestFriend.
		/// </summary>
		private object CreateRequestFriendRequest(long targetUserId, string token, FriendSource friendSource)
		{
			return new RequestFriendRequest().SideEffect(request =>
			{
				request.targetUserId = targetUserId;
				request.token = token;
				request.source = (int)friendSource;
			});
		}

		private object CreateRequestFriendsRequest(string targetUsers, FriendSource friendSource)
		{
			return new RequestFriendsRequest().SideEffect(request =>
			{
				request.targetUsers = targetUsers;
				request.source = (int)friendSource;
			});
		}

		private object CreateRelationTypeRequest(long targetUserId)
		{
			return new RelationTypeRequest().SideEffect(request => request.targetUserId = targetUserId);
		}
		#endregion
	}
}
