using TelmeRia.Slot.Slot.Slot349.Api.Dto.StartGame;

namespace TelmeRia.Slot.Slot.Slot349.Api.Dto.Spin
{
    public class Slot349ScatsProgression
    {
        //Эмуляция состояния очков прогесса при загрузке из страртГейм
        public Slot349ScatsRestoreData State { get; set; }

        //Эмуляция состояния очков прогесса в каждом спине.
        public Slot349ScatsUpdateData Update { get; set; }
    }

    /// <summary>
    /// Состояние текущего значения очков прогресса 
    /// </summary>
    public class Slot349ScatsUpdateData
    {
        public Slot349BottleUpdateProgressionData RedBowl { get; set; }
        public Slot349BottleUpdateProgressionData GreenBowl { get; set; }

        public Slot349ScatsUpdateData()
        {
        }
    }
}
