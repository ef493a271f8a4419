/*
 * Wraps the SlotFactory server: reading and posting the user state, reading board info, dropping
 * items, merging two items and merging all. All six addresses are built once in the constructor,
 * marked WithExpectNullData, and then reused on every call. The state GET and POST share the same
 * "state" path and differ only in the method chosen at construction. Drop, merge and merge-all
 * pass JsonConvert.SerializeObject as the body serializer, while the state and board calls do not.
 */
namespace Slots.Common.API
{
    using System.Threading.Tasks;
    using Abstract;
    using Infra.Communicators;
    using Model.SlotFactory;
    using Newtonsoft.Json;
    using Network;
    using RequestConveyor;
    using ApiCommunication.Network;

    public class SlotFactoryApi : ApiBaseWithSessionCheck, ISlotFactoryApi
    {
        #region User state API

        private const string UserStateMethod = "state";

        private readonly RpcAddress _getUserStateAddress;

        private readonly RpcAddress _postUserStateAddress;

        #endregion

        #region Board info API

        private const string GetBoardInfoMethod = "board-info";

        private readonly RpcAddress _getBoardInfoAddress;

        #endregion

        #region Drop item API

        private const string PostDropItemsMethod = "drop";

        private readonly RpcAddress _postDropItemsAddress;

        #endregion

        #region Merge items API

        private const string PostMergeItemsMethod = "merge";

        private readonly RpcAddress _postMergeItemsAddress;

        #endregion

        #region Merge all API

        private const string PostMergeAllMethod = "merge/all";

        private readonly RpcAddress _postMergeAllAddress;

        #endregion

        public SlotFactoryApi(IRequestConveyorWithSessionCheck requestConveyor) : base(requestConveyor, new EmptyServerCommunicator(ServerType.SlotFactory))
        {
            _getUserStateAddress = CreateAddressGet(UserStateMethod).WithExpectNullData();
            _postUserStateAddress = CreateAddressPost(UserStateMethod).WithExpectNullData();
            // Board info is only read here, so only a GET address exists for it.
            _getBoardInfoAddress = CreateAddressGet(GetBoardInfoMethod).WithExpectNullData();
            _postDropItemsAddress = CreateAddressPost(PostDropItemsMethod).WithExpectNullData();
            _postMergeItemsAddress = CreateAddressPost(PostMergeItemsMethod).WithExpectNullData();
            _postMergeAllAddress = CreateAddressPost(PostMergeAllMethod).WithExpectNullData();
        }

        #region User state API

        public Task<SlotFactoryUserStateDto> GetUserStateAsync() =>
            RequestConveyor.MakeRequestAsync<SlotFactoryUserStateDto>(_getUserStateAddress, () => new object());

        /// <summary>
        /// Posts an empty object to the same "state" path that GetUserStateAsync reads, and expects
        /// the same DTO type back.
        /// </summary>
        public Task<SlotFactoryUserStateDto> PostUserStateAsync() =>
            RequestConveyor.MakeRequestAsync<SlotFactoryUserStateDto>(_postUserStateAddress, () => new object());

        #endregion

        #region Board info API

        public Task<SlotFactoryBoardInfoDto> GetBoardInfoAsync() =>
            RequestConveyor.MakeRequestAsync<SlotFactoryBoardInfoDto>(_getBoardInfoAddress, () => new object());

        #endregion

        #region Drop item API

        public Task<SlotFactoryDroppedItemDto> DropItemsAsync() => RequestConveyor
            .MakeRequestAsync<SlotFactoryDroppedItemDto>(_postDropItemsAddress, () => new object(),
                JsonConvert.SerializeObject);

        #endregion

        #region Merge items API

        /// <summary>
        /// The two positions travel in a SlotFactoryMergeItemsRequest, so MergeItemsAsync(2, 5)
        /// sets firstPosition to 2 and secondPosition to 5. No check is made here that the
        /// positions differ or lie in any range.
        /// </summary>
        public Task<SlotFactoryMergeItemDto> MergeItemsAsync(int first, int second) => RequestConveyor
            .MakeRequestAsync<SlotFactoryMergeItemDto>(_postMergeItemsAddress, () => new SlotFactoryMergeItemsRequest
            {
                firstPosition = first,
                secondPosition = second
            }, JsonConvert.SerializeObject);

        #endregion

        #region Merge all API

        /// <summary>
        /// Unlike MergeItemsAsync, this sends an empty object, so no positions are given.
        /// </summary>
        public Task<SlotFactoryMergeAllDto> MergeAllAsync() => RequestConveyor
            .MakeRequestAsync<SlotFactoryMergeAllDto>(_postMergeAllAddress, () => new object(),
                JsonConvert.SerializeObject);

        #endregion
    }
}
