/*
 * Reply giving how many tickets are required, plus an immutable copy built from it. A null
 * response throws in the copy's constructor.
 */
namespace Slots.Common.API.Model.Pachinko
{
    public class RequiredTicketsResponse
    {
        public int Quantity { get; set; }
    }
    
    public class RequiredTicketsDto
    {
        public int Quantity { get; }

        public RequiredTicketsDto(RequiredTicketsResponse response)
        {
            Quantity = response.Quantity;
        }
    }
}
