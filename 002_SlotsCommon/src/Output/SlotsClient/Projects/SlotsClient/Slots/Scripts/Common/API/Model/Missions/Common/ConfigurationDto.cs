/*
 * Pairs a configuration id with its lifespan.
 */
namespace Slots.Common.API.Model.Missions.Common
{
    public class ConfigurationDto
    {
        public string id;
        public LifespanDto lifespan;
    }
}
