/*
 * Turns a boost-icon DTO into a list of per-cell models, merging entries that point at the same
 * grid cell so that one model carries every prize side named for that cell. Each entry's key
 * string supplies the cell, and its side string is parsed into the side enum, falling back to the
 * left side.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Slot.Slot.Slot367.Api.Dto.ReSpin.Boost;
using TelmeRia.Slot.Slot.Slot367.Features.Enums;
using TelmeRia.Slot.Slot.Slot367.Model;
using Monosyne;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot367.Providers.Respins
{
    public class Slot367BoostIconsConverter : ISlot367BoostIconsConverter
    {
        public List<Slot367BoostIconModel> Convert(Slot367BoostIconsDto boostIconDto)
        {
            // A null DTO or a null or empty icon list returns null, not an empty list, so callers
            // must be ready for null.
            if (boostIconDto == null || boostIconDto.Icons.IsNullOrEmpty())
            {
                return null;
            }

            var model = new List<Slot367BoostIconModel>();
            foreach (var boosterDto in boostIconDto.Icons)
            {
                var iconPosition = ConvertToPosition(boosterDto.Position);
                var side = boosterDto.Side.ParseValuedEnum(Slot367ScatPrizeSide.LeftPrize);
                // Cells are matched on X and Y. For example, keys ending "_1_1_left" and
                // "_1_1_right" produce one model at (1,1) with both sides.
                var iconBoost = model.FirstOrDefault(b => b.Position.X == iconPosition.X && b.Position.Y == iconPosition.Y);

                if (!model.IsNullOrEmpty() && iconBoost != null)
                {
                    iconBoost.Sides.Add(side);
                    continue;
                }
                
                var boost = new Slot367BoostIconModel(iconPosition, new List<Slot367ScatPrizeSide>());
                if (!boost.Sides.Contains(side))
                {
                    boost.Sides.Add(side);
                }

                model.Add(boost);
            }
            
            return model;
        }

        /// <summary>
        /// Splits on underscores and reads segment 1 as X and segment 2 as Y, ignoring the rest. A
        /// key with fewer than three segments, or with non-numeric values there, throws.
        /// </summary>
        private Point ConvertToPosition(string position)
        {
            // Sample input: "SticKCounter_1_1_left"
            string[] keyArr = position.Split('_');
            int positionX = int.Parse(keyArr[1]);
            int positionY = int.Parse(keyArr[2]);
            return new Point(positionX, positionY);
        }
    }
}
