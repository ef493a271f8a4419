/*
 * Flat settings payload whose snake_case property names mirror the JSON keys directly. The open
 * levels and a few cooldowns arrive as ints, while other cooldowns, an end date, id lists and a
 * SKU mapping arrive as raw strings.
 */
namespace Slots.Common.API.Model
{
    public class GameSettingsResponse
    {
        public string goddess_wheel_end_date { get; set; }
        public int crafting_open_level { get; set; }
        /// <summary>
        /// Ids arrive packed into a single string rather than as an array.
        /// </summary>
        public string amb_machines_ids { get; set; }
        public string dynamic_assets_ids { get; set; }
        public string treat_points_trigger_cooldown { get; set; }
        public int pet_open_level { get; set; }
        public int quest_open_level { get; set; }
        /// <summary>
        /// Player level at which Loot Lift opens.
        /// </summary>
        public int loot_lift_open_level { get; set; }
        public int pet_toaster_expanded_cooldown { get; set; }
        public string pet_accessories_trigger_cooldown { get; set; }
        public string pet_washme_trigger_cooldown { get; set; }
        public int pet_pras_bubble_chat_cooldown { get; set; }
        public int goddess_wheel_album_skin_number { get; set; }
        public string palace_trigger_cooldown { get; set; }
        public string base_game_sku_xml_mapping { get; set; }
    }
}
