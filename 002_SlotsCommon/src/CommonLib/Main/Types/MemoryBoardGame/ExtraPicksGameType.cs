using Monosyne.Ext;
using System;

namespace ZALVETIA.Common.MemoryBoardGame
{
    /// <summary>
    /// Тип игры Memory для бонус-режима "Extra Picks"
    /// </summary>
    public enum ExtraPicksGameType
    {
        /// <summary> Не выбран </summary>
        [Value("None")]
        None = 0,

        /// <summary> Мемори </summary>
        [Value("MEMORY")]
        Memory = 1,

        /// <summary> Охота за сокровищами </summary>
        [Value("TREASURE_HUNT")]
        TreasureHunt = 2,

        /// <summary> Спешка </summary>
        [Value("RUSH")]
        Rush = 3,

        /// <summary> Лабиринт </summary>
        [Value("MAZE")]
        Maze = 4,

        /// <summary> Квест </summary>
        [Value("QUEST")]
        Quest = 5
    }
}
