/*
 * Data for scatter upgrades during respins: a wrapper list plus one entry per scatter with its
 * icon, grid position, upgrade values and grid side.
 */
using System.Collections.Generic;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot336.Model.ReSpin
{
    public class Slot336ReSpinScattersUpdateModel
    {
        public IList<Slot336ReSpinScatterUpdateModel> ScattersUpdateModels { get; set; }

        public Slot336ReSpinScattersUpdateModel(IList<Slot336ReSpinScatterUpdateModel> scattersUpdateModels)
        {
            ScattersUpdateModels = scattersUpdateModels;
        }
    }
    
    public class Slot336ReSpinScatterUpdateModel
    {
        public int IconId { get; set; }
        public Point Position { get; set; }
        public double TotalUpgradeValue { get; set; }
        public double CurrentUpgradeValue { get; set; }
        /// <summary>
        /// Tells which grid the scatter sits on; true means the right one.
        /// </summary>
        public bool IsOnRightGrid { get; set; }
    }
}
