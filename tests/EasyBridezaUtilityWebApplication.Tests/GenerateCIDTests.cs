/*
 * Checks that GenerateCID.aspx turns a cnp from the query string or a form field into an id of
 * "40" and 18 more digits, that the id depends on the key the site is configured with, and that an
 * empty cnp fails.
 */
using System.Net;
using Xunit;

namespace EasyBridezaUtilityWebApplication.Tests
{
    [Collection("site")]
    public class GenerateCIDTests
    {
        private readonly SiteFixture site;

        public GenerateCIDTests(SiteFixture site)
        {
            this.site = site;
        }

        [Fact]
        public void AnswersTheIdOfTheQueryOrFormCnp()
        {
            // These ids are the fixed output for the key of the shared site fixture;
            // GenerateCIDKeyTests compares against the first one.
            Assert.Equal("40125729440821806016", site.Get("GenerateCID.aspx?cnp=1234567890123").Content.ReadAsStringAsync().Result);
            Assert.Equal("40795208926143256098", site.Post("GenerateCID.aspx", "cnp", "2850101123456").Content.ReadAsStringAsync().Result);
        }

        [Fact]
        public void EmptyCnpAnswersServerError()
        {
            // An empty cnp fails with status 500.
            Assert.Equal(HttpStatusCode.InternalServerError, site.Get("GenerateCID.aspx?cnp=").StatusCode);
        }
    }

    /// <summary>
    /// Runs against its own OtherCidKeySiteFixture, stored as a SiteFixture, instead of the shared
    /// "site" collection.
    /// </summary>
    public class GenerateCIDKeyTests : IClassFixture<OtherCidKeySiteFixture>
    {
        private readonly SiteFixture site;

        public GenerateCIDKeyTests(OtherCidKeySiteFixture site)
        {
            this.site = site;
        }

        [Fact]
        public void TheIdComesFromTheConfiguredKey()
        {
            string id = site.Get("GenerateCID.aspx?cnp=1234567890123").Content.ReadAsStringAsync().Result;
            // The id keeps its form but differs from the shared fixture's id for the same cnp.
            Assert.Matches("^40[0-9]{18}$", id);
            Assert.NotEqual("40125729440821806016", id);
        }
    }
}
