/*
 * Hit point entries, each with a long id and a type given by an int id and a name.
 */
namespace Slots.Common.API.Model.BoardGame
{
    public class HitPointData
    {
        public long Id { get; set; }
        public HitPointTypeData Type { get; set; }
    }

    public class HitPointTypeData
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
