namespace Slots.Common.API.Model.Bar
{
    public class CreateBarRequest
    {
        public string type;
    }
}
