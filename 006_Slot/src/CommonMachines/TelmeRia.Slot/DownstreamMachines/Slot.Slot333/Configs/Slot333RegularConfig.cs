namespace TelmeRia.Slot.Slot.Slot333.Configs {
    /// <summary>
    /// Класс конфигурации регулярных параметров slot333
    /// </summary>
    public class Slot333RegularConfig {
        /// <summary>
        /// Задержка реакции на остановку барабана
        /// </summary>
        public int ReelStopDelay { get; set; } = 70;
        
        /// <summary>
        /// Задержка обновления информации на плашке с выигрышем
        /// </summary>
        public int WinboxUpdateDelay { get; set; } = 1500;

        /// <summary>
        /// Задержка обновления информации на счетчике фриспинов
        /// </summary>
        public int FsCounterUpdateDelay { get; set; } = 500;

        public int FreeSpinsStartDelay { get; set; } = 2000;
    }
}
