using System.Collections.Generic;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot354.Model.ReSpin
{
    public class Slot354NewStickyIconsModel
    {
        public List<Point> Positions { get; set; }
        
        /// <param name="positions">Сюда передается лист точек, которые вычисляюся при помощи ReSpinPositionParser, позицию забираем из positions конкретного спина</param>
        public Slot354NewStickyIconsModel(List<Point> positions)
        {
            Positions = positions;
        }
    }
}
