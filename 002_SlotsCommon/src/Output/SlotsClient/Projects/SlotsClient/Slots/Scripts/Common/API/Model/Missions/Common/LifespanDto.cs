/*
 * Lifespan type string with user start and end timestamps as longs.
 */
namespace Slots.Common.API.Model.Missions.Common
{
    public class LifespanDto
    {
        public string type;
        public long userStartTsMillis;
        public long userEndTsMillis;
    }
}
