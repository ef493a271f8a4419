using System;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot367.Features.Enums;
using TelmeRia.Slot.Slot.Slot367.Model;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot367.Providers.Respins
{
    public class Slot367BoostIconsProvider : ISlot367BoostIconsProvider
    {
        private readonly IResponseProvider<Slot367MaasSpinModel> _responseProvider;

        public Slot367BoostIconsProvider(IResponseProvider<Slot367MaasSpinModel> responseProvider)
        {
            _responseProvider = responseProvider;
        }

        /// <summary>
        /// Checks if position has a boost for current side.
        /// </summary>
        /// <param name="position">Position of the scatter icon.</param>
        /// <param name="side">Left or Right scat side.</param>
        /// <returns>True - has boost for this position and side.</returns>
        public bool HasBoost(Monosyne.Point position, Slot367ScatPrizeSide side)
        {
            if (_responseProvider.Current.BoostIconsModels.IsNullOrEmpty())
            {
                return false;
            }

            foreach (var boostIconsModel in _responseProvider.Current.BoostIconsModels)
            {
                if (boostIconsModel != null
                    && boostIconsModel.Sides.Contains(side) 
                    && boostIconsModel.Position.X == position.X 
                    && boostIconsModel.Position.Y == position.Y)
                {
                    return true;
                }
            }
            
            return false;
        }
    }
}
