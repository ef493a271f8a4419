/*
 * Builds the chest reward model from its DTO. The chest rewards, all collected chests and the
 * chests collected on this spin are each mapped to model lists, with their type strings turned
 * into enums. Every position string is resolved into an IconIndex whose icon id is read from the
 * supplied reels. A null DTO gives null.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.BaseGame;
using TelmeRia.Slot.Slot.Slot409.Api.Dto.Features.Chest;
using TelmeRia.Slot.Slot.Slot409.Model.Chest;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot409.Providers.Convertors
{
    public class Slot409ChestConvertor
    {
        public Slot409ChestRewardsModel Convert(Slot409ChestRewardsDto dto, List<List<int>> viewReels)
        {
            if (dto == null)
            {
                return null;
            }
            
            return new Slot409ChestRewardsModel
            {
                ChestsReward = dto.ChestsReward.Select(cr => new Slot409ChestRewardModel
                {
                    ChestType = cr.ChestType.ParseValuedEnum(Slot409ChestType.Undefined),
                    Reward = cr.Reward,
                    GridType = cr.GridId.ParseValuedEnum(Slot409GridType.Left)
                }).ToList(),
                CollectedChests = dto.CollectedChests.Select(cc => new Slot409CollectedChestModel
                {
                    Position = GetIconIndex(cc.Position, viewReels),
                    Type = cc.Type.ParseValuedEnum(Slot409ChestType.Undefined),
                    Reward = cc.Reward
                }).ToList(),
                CollectedChestsOnSpin = dto.CollectedChestsOnSpin.Select(cc => new Slot409CollectedChestModel
                {
                    Position = GetIconIndex(cc.Position, viewReels),
                    Type = cc.Type.ParseValuedEnum(Slot409ChestType.Undefined),
                    Reward = cc.Reward
                }).ToList()
            };
        }

        /// <summary>
        /// The position is split on '_', and parts 1 and 2 are the reel and icon index; for example
        /// "c_2_1" gives reel 2, icon 1 and the icon id at viewReels[2][1]. Fewer than three parts,
        /// non-numeric parts or indices outside the grid throw.
        /// </summary>
        private IconIndex GetIconIndex(string position, List<List<int>> viewReels)
        {
            var positionArr = position.Split('_');
            var reelIndex = int.Parse(positionArr[1]);
            var iconIndex = int.Parse(positionArr[2]);
            return new IconIndex(reelIndex, iconIndex, viewReels[reelIndex][iconIndex]);
        }
    }
}
