/*
 * One sub-game of a game type with lobby flags, room, app version bounds and free-form params.
 * IsFreeSpinEnabled reads a flag from params, and the static Equals compares the descriptive
 * fields.
 */
using System.Collections.Generic;

using FluorineFx.Mapping;

namespace Slots.Common.Lobby.Model.Games
{
	[RpcObject("com.telrania.casino.common.messages.responses.GameSubType")]
	public class GameSubType
	{
		/// <summary>
		/// Key looked up in params by IsFreeSpinEnabled.
		/// </summary>
		private static readonly string FREE_SPINS_KEY = "FREE_SPINS_ENABLED";

		public int gameTypeId { get; set; }

		public int gameSubTypeId { get; set; }

		public string gameSubTypeName { get; set; }

		public int levelTypeId { get; set; }

		public bool upcomming { get; set; }

		public bool newGame { get; set; }

		public bool maintenanceMode { get; set; }

		public bool featureGame { get; set; }

		public int index { get; set; }

		public bool readyForUnlockByMoney { get; set; }
		
		/// <summary>
		/// Defaults to true: a null params, a missing key or a null value all give true, and only a
		/// stored false turns it off. The value is unboxed to bool?, so a non-bool value such as a
		/// string throws InvalidCastException.
		/// </summary>
		public bool IsFreeSpinEnabled 
		{ 
			get
			{
				IDictionary<string, object> gamePrams = this.@params;
				if (gamePrams == null || !gamePrams.ContainsKey(FREE_SPINS_KEY))
				{
					return true;
				}

				bool? freeSpinsEnabled = (bool?)gamePrams[FREE_SPINS_KEY];
				return !freeSpinsEnabled.HasValue || freeSpinsEnabled.Value;
			} 
		}

        public RoomType roomType { get; set; }

	    public int roomId { get; set; }

        public string minAppVersion { get; set; }

        public string maxAppVersion { get; set; }

        public IDictionary<string, object> @params { get; set; }

        public override string ToString()
		{
			return string.Format("GameSubType(#{0} : {1})", gameSubTypeId, gameSubTypeName);
		}

		/// <summary>
		/// Both arguments must be non-null or this throws NullReferenceException. roomType, roomId,
		/// readyForUnlockByMoney and params are not compared, so sub-types differing only there
		/// count as equal; strings use ordinal equality, where two nulls match.
		/// </summary>
		public static bool Equals(GameSubType x, GameSubType y)
		{
			return  x.gameTypeId == y.gameTypeId &&
					x.gameSubTypeId == y.gameSubTypeId &&
					string.Equals(x.gameSubTypeName, y.gameSubTypeName) &&
					x.levelTypeId == y.levelTypeId &&
					x.upcomming.Equals(y.upcomming) &&
					x.newGame.Equals(y.newGame) &&
					x.maintenanceMode.Equals(y.maintenanceMode) &&
					x.featureGame.Equals(y.featureGame) &&
					x.index == y.index && 
                    string.Equals(x.minAppVersion, y.minAppVersion) && 
                    string.Equals(x.maxAppVersion, y.maxAppVersion);
		}
	}
}
