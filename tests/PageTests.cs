/*
 * Drives the running site the way a browser would. Each test takes its own cookie-keeping client
 * from the shared Site, fetches a page, rebuilds from the grid's rendered HTML the form a browser
 * would post, and posts it as a click on one dialog button. The returned HTML is read back through
 * Rows, which counts records by their Edit buttons, and Row, which cuts out one table row. The
 * last tests post files to the upload handlers, check that the files land on disk and cannot be
 * fetched, and then remove them; one more calls a page method as JSON.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;

namespace DialogEditing.Tests
{
    /// <summary>
    /// xUnit hands every class in the site collection the same Site, so these tests share one
    /// server process and don't run in parallel with each other.
    /// </summary>
    [Collection("site")]
    public class PageTests
    {
        readonly Site site;

        public PageTests(Site site)
        {
            this.site = site;
        }

        /// <summary>
        /// Each record's Edit dialog has one Save button valued endEdit:eN, while Add uses endAdd,
        /// so the match count equals the records shown: 48 records give 48.
        /// </summary>
        static int Rows(string html)
        {
            return Regex.Matches(html, "value=\"endEdit:").Count;
        }

        /// <summary>
        /// The header row starts with &lt;tr&gt;&lt;th&gt;, so piece 0 is the text before the first
        /// record and piece row+1 runs from record row's first cell up to the next record;
        /// Row(html, 0) is the first record.
        /// </summary>
        static string Row(string html, int row)
        {
            return html.Split("<tr><td>")[row + 1];
        }

        // The page's form as a browser posts it when a dialog's button ("endEdit:e0") is clicked:
        // every input and select with its value, that dialog's inputs changed as given.
        static Dictionary<string, string> Form(string html, string button, params (string Field, string Value)[] changes)
        {
            var form = new Dictionary<string, string>();
            // Only tags whose name comes before value match, which is the order Dialog writes them
            // in; the value is HTML-decoded because Dialog attribute-encodes it.
            foreach (Match input in Regex.Matches(html, "<input [^>]*name=\"([^\"]+)\"[^>]*value=\"([^\"]*)\""))
                form[input.Groups[1].Value] = WebUtility.HtmlDecode(input.Groups[2].Value);
            // Dialog writes each whole dialog on one line, which this pattern needs because . does
            // not cross line breaks.
            foreach (Match select in Regex.Matches(html, "<select name=\"([^\"]+)\">.*?(<option selected>|<option>)([^<]*)"))
                form[select.Groups[1].Value] = WebUtility.HtmlDecode(select.Groups[3].Value);
            // The clicked button's name is the grid's UniqueID. Posting it with its value, as a
            // browser posts a pressed submit button, gives the grid the action and key it splits
            // on the colon.
            string grid = Regex.Match(html, "<button name=\"([^\"]+)\" value=\"" + button + "\"").Groups[1].Value;
            form[grid] = button;
            foreach (var change in changes)
                form[grid + "$" + button.Split(':')[1] + "$" + change.Field] = change.Value;
            return form;
        }

        static async Task<string> Click(HttpClient browser, string page, string html, string button, params (string Field, string Value)[] changes)
        {
            var form = Form(html, button, changes);
            // The body is posted url-encoded. The response is the page re-rendered after the
            // grid's event, so the next Click can be built from it.
            HttpResponseMessage response = await browser.PostAsync(page, new FormUrlEncodedContent(form));
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            return await response.Content.ReadAsStringAsync();
        }

        [Theory]
        [InlineData("WebForm1.aspx", 48)]
        [InlineData("DialogEditingCS/DialogEditing/Test.aspx", 48)]
        [InlineData("test2.aspx", 45)]
        [InlineData("WebForm2.aspx", 45)]
        [InlineData("GridSamples/GridSamples.WebApplication/C_/DialogEditing/WebForm5.aspx", 45)]
        public async Task EveryPageListsItsRows(string page, int rows)
        {
            Assert.Equal(rows, Rows(await site.Browser().GetStringAsync(page)));
        }

        [Theory]
        [InlineData("WebForm1.aspx", 48)]
        [InlineData("DialogEditingCS/DialogEditing/Test.aspx", 48)]
        [InlineData("test2.aspx", 45)]
        [InlineData("WebForm2.aspx", 45)]
        public async Task EditAddAndDeleteChangeTheRows(string page, int rows)
        {
            HttpClient browser = site.Browser();
            string html = await Click(browser, page, await browser.GetStringAsync(page), "endEdit:e0", ("CustomerID", "EDITD"));
            Assert.Contains("<td>EDITD</td>", Row(html, 0));
            // The added record shows first and pushes the edited one to row 1, which is why the
            // delete below targets d1.
            html = await Click(browser, page, html, "endAdd:a", ("OrderID", "99999"), ("CustomerID", "ADDED"), ("EmployeeID", "7"));
            Assert.Contains("<td>ADDED</td>", Row(html, 0));
            Assert.Contains("99999</td>", Row(html, 0));
            Assert.Contains("<td>EDITD</td>", Row(html, 1));
            html = await Click(browser, page, html, "endDelete:d1");
            Assert.DoesNotContain("<td>EDITD</td>", html);
            // Deleting the edited record after one add brings the count back to the page's
            // starting number.
            Assert.Equal(rows, Rows(html));
            // A fresh GET through the same client still shows the added record first, so the
            // changes outlast the postbacks.
            Assert.Contains("<td>ADDED</td>", Row(await browser.GetStringAsync(page), 0));
        }

        [Fact]
        public async Task EmptyInputsOnAddAreSkipped()
        {
            HttpClient browser = site.Browser();
            // Only CustomerID is changed; the add dialog's other inputs are posted empty.
            string html = await Click(browser, "WebForm1.aspx", await browser.GetStringAsync("WebForm1.aspx"), "endAdd:a", ("CustomerID", "ADDED"));
            // Row drops the leading <tr><td>, so the expected text starts inside the first cell.
            Assert.StartsWith("UK</td><td>0</td><td>ADDED</td><td>0</td><td>0</td><td></td>", Row(html, 0));
        }

        [Fact]
        public async Task OneSessionVisitsEveryPageInTurn()
        {
            HttpClient browser = site.Browser();
            // An edit posted without changes on test2, which lists 45 rows, must leave the 48 rows
            // that WebForm1 and Test.aspx list in the same session.
            await Click(browser, "test2.aspx", await browser.GetStringAsync("test2.aspx"), "endEdit:e0");
            Assert.Equal(48, Rows(await browser.GetStringAsync("WebForm1.aspx")));
            Assert.Equal(48, Rows(await browser.GetStringAsync("DialogEditingCS/DialogEditing/Test.aspx")));
            Assert.Equal(48, Rows(await browser.GetStringAsync("WebForm1.aspx")));
        }

        // Deletes what a test made the program write: the files, and their folder once empty.
        static void Remove(string folder, params string[] files)
        {
            foreach (string file in files)
                File.Delete(Path.Combine(folder, file));
            if (Directory.Exists(folder) && !Directory.EnumerateFileSystemEntries(folder).Any())
                Directory.Delete(folder);
        }

        [Fact]
        public async Task SaveFilesKeepsEveryPostedFileUnderItsOwnName()
        {
            // Mono maps Server.MapPath("") to the application's root, where IIS gives the handler's folder.
            string folder = Path.Combine(Site.Root, "src", "New folder");
            // The first part's file name carries a Windows path, yet the file is expected on disk
            // under upload-a.txt alone.
            var files = new MultipartFormDataContent { { new StringContent("first"), "a", "C:\\docs\\upload-a.txt" }, { new StringContent("second"), "b", "upload-b.txt" } };
            try
            {
                Assert.Equal(HttpStatusCode.OK, (await site.Browser().PostAsync("_Dialog_Editing/saveFiles.ashx", files)).StatusCode);
                Assert.Equal("first", File.ReadAllText(Path.Combine(folder, "upload-a.txt")));
                Assert.Equal("second", File.ReadAllText(Path.Combine(folder, "upload-b.txt")));
                // A GET for the saved file at the site's New folder path must be refused with 403.
                Assert.Equal(HttpStatusCode.Forbidden, (await site.Browser().GetAsync("New%20folder/upload-a.txt")).StatusCode);
            }
            finally
            {
                Remove(folder, "upload-a.txt", "upload-b.txt");
            }
        }

        [Fact]
        public async Task AddOnWebForm5SavesThePostedPhoto()
        {
            string page = "GridSamples/GridSamples.WebApplication/C_/DialogEditing/WebForm5.aspx";
            string folder = Path.Combine(Site.Root, "src", Path.GetDirectoryName(page), "uploadfiles");
            HttpClient browser = site.Browser();
            string html = await browser.GetStringAsync(page);
            // This is a multipart post: the photo part plus every field Form builds, so the grid
            // still sees the Add click with EmployeeID 7.
            var form = new MultipartFormDataContent { { new ByteArrayContent(new byte[] { 1, 2, 3 }), "Photo", "photo-test.png" } };
            foreach (var field in Form(html, "endAdd:a", ("EmployeeID", "7")))
                form.Add(new StringContent(field.Value), field.Key);
            try
            {
                Assert.Equal(HttpStatusCode.OK, (await browser.PostAsync(page, form)).StatusCode);
                Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(Path.Combine(folder, "photo-test.png")));
                Assert.Equal(HttpStatusCode.Forbidden, (await browser.GetAsync(page.Replace("WebForm5.aspx", "uploadfiles/photo-test.png"))).StatusCode);
                // A second Add, sent url-encoded through Click with no photo part, must still
                // answer with 45 rows.
                Assert.Equal(45, Rows(await Click(browser, page, html, "endAdd:a", ("EmployeeID", "8"))));
            }
            finally
            {
                Remove(folder, "photo-test.png");
            }
        }

        [Fact]
        public async Task WebForm2PageMethodAnswersData()
        {
            var call = new StringContent("{}", Encoding.UTF8, "application/json");
            // ASP.NET AJAX page methods take a JSON body and wrap the returned value in a d
            // property.
            Assert.Equal("{\"d\":\"data\"}", await (await site.Browser().PostAsync("WebForm2.aspx/GetPageMethod", call)).Content.ReadAsStringAsync());
        }
    }
}
