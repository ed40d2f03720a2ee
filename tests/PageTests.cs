using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace DialogEditing.Tests
{
    [Collection("site")]
    public class PageTests
    {
        readonly Site site;

        public PageTests(Site site)
        {
            this.site = site;
        }

        static int Rows(string html)
        {
            return Regex.Matches(html, "value=\"endEdit:").Count;
        }

        [Theory]
        [InlineData("WebForm1.aspx", 48)]
        [InlineData("DialogEditingCS/DialogEditing/Test.aspx", 48)]
        [InlineData("test2.aspx", 45)]
        [InlineData("WebForm2.aspx", 45)]
        [InlineData("GridSamples/GridSamples.WebApplication/C_/DialogEditing/WebForm5.aspx", 45)]
        public void EveryPageListsItsRows(string page, int rows)
        {
            Assert.Equal(rows, Rows(site.Browser().GetStringAsync(page).Result));
        }
    }
}
