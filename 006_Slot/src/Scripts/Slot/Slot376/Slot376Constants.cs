/*
 * Defines the string keys and integer indexes shared by the slot's free-spin code: keys for single
 * colours, keys for colour combinations, indexes for the two free-spin game modes, and the names
 * of sticky holders, movement and sticky controllers, icon processors and a progress start
 * controller.
 */
namespace TelmeRia.Slot.Slot.Slot376
{
    public class Slot376Constants
    {
        public const string BlueFreeSpin = "blue";
        public const string GreenFreeSpin = "green";
        /// <summary>
        /// The red free-spin key holds the lowercase text "gold", so anything matching colours by
        /// text must use that exact value.
        /// </summary>
        public const string RedFreeSpin = "gold";
        
        /// <summary>
        /// Combination keys are upper-case and joined with underscores, unlike the lowercase
        /// single-colour keys above, so each form must be matched exactly as written.
        /// </summary>
        public const string BlueGreenFreeSpin = "BLUE_GREEN";
        public const string BlueRedFreeSpin = "BLUE_RED";
        public const string GreenRedFreeSpin = "GREEN_RED";
        public const string BlueGreenRedFreeSpin = "BLUE_GREEN_RED";

        /// <summary>
        /// These values sit at the same positions as the regular and extended free-spin mappings
        /// added in Slot376SlotParams.DefineMapReels, where position 0 is the base game.
        /// </summary>
        public const int FreeSpinsSingleGameModeIndex = 1;
        public const int FreeSpinsExtendedGameModeIndex = 2;
        
        public const string FreeSpinRegularStickyHolder = "sticky_holder_0";
        public const string FreeSpinRegularMovementController = "FreeSpinRegularMovementController";
        public const string FreeSpinRegularStickyController = "FreeSpinRegularStickyController";
        public const string FreeSpinBlueIconProcessor = "FreeSpinBlueIconProcessor";

        public const string FreeSpinGreenStickyHolder = "sticky_holder_1";
        public const string FreeSpinGreenMovementController = "FreeSpinGreenMovementController";
        public const string FreeSpinGreenStickyController = "FreeSpinGreenStickyController";
        public const string FreeSpinGreenIconProcessor = "FreeSpinGreenIconProcessor";
        
        public const string ProgressStartSlotController = "ProgressStartSlotController";
    }
}
