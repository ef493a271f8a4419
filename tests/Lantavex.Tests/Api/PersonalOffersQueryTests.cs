using Slots.Common.Helpers;
using Xunit;

namespace Lantavex.Tests.Api
{
    // The personal offers trigger request (PersonalOffersV3Api) builds its query with UriQueryBuilder.
    public class PersonalOffersQueryTests
    {
        [Fact]
        public void TriggerQueryCarriesEachArgumentEscaped()
        {
            var uri = new UriQueryBuilder("offers/trigger/3")
                .AppendArgument("source", "lobby & slot")
                .AppendArgumentIf(false, "skipped", 1)
                .AppendArgument("level", 12)
                .Build();

            Assert.StartsWith("offers/trigger/3?", uri);
            Assert.Contains("source=lobby%20%26%20slot", uri);
            Assert.Contains("level=12", uri);
            Assert.DoesNotContain("skipped", uri);
        }
    }
}
