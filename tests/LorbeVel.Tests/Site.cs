using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace LorbeVel.Tests
{
    // Starts the site as the README's start command does, and stops what it started.
    public class Site : IDisposable
    {
        public static readonly string Root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../.."));

        public Site() { Run(""); }

        public void Dispose() { Run("stop"); }

        static void Run(string argument)
        {
            var start = Process.Start(new ProcessStartInfo("bash", "start.sh " + argument) { WorkingDirectory = Root, UseShellExecute = false });
            start.WaitForExit();
            Assert.Equal(0, start.ExitCode);
        }
    }

    [CollectionDefinition("site")]
    public class SiteCollection : ICollectionFixture<Site> { }

    // Opens pages and posts their form back as a browser does: the hidden fields of the page it shows,
    // with the fields and the button given, named as the content page names its controls (or in full).
    public class Browser
    {
        readonly HttpClient client = new HttpClient { BaseAddress = new Uri("http://127.0.0.1:8085/") };
        string page, html;

        public HttpResponseMessage Response { get; private set; }

        public string Open(string path)
        {
            page = path;
            Response = client.GetAsync(path).Result;
            return html = Response.Content.ReadAsStringAsync().Result;
        }

        public string Post(params string[] idsAndValues)
        {
            var fields = Regex.Matches(html, "<input type=\"hidden\" name=\"(__\\w+)\" id=\"\\w+\" value=\"([^\"]*)\"")
                .Cast<Match>().Select(m => new KeyValuePair<string, string>(m.Groups[1].Value, m.Groups[2].Value)).ToList();
            for (int i = 0; i < idsAndValues.Length; i += 2)
                fields.Add(new KeyValuePair<string, string>((idsAndValues[i].Contains("$") ? "" : "ctl00$ContentPlaceHolder1$") + idsAndValues[i], idsAndValues[i + 1]));
            Response = client.PostAsync(page, new FormUrlEncodedContent(fields)).Result;
            string body = Response.Content.ReadAsStringAsync().Result;
            if (Response.Content.Headers.ContentType.MediaType == "text/html") html = body;
            return body;
        }

        // Posts the form and gives back the rows of the .xls attachment that it answers with.
        public string[] Download(params string[] idsAndValues)
        {
            string body = Post(idsAndValues);
            var disposition = Response.Content.Headers.ContentDisposition;
            Assert.True(disposition.DispositionType == "attachment" && disposition.FileName.Trim('"').EndsWith(".xls"));
            return Rows(body);
        }

        // The rows of the HTML table that an .xls download holds, header first, each as its cells joined by "|".
        public static string[] Rows(string table) =>
            Regex.Matches(table, "<tr>(.*?)</tr>", RegexOptions.Singleline).Cast<Match>()
                .Select(row => string.Join("|", Regex.Matches(row.Groups[1].Value, "<t[hd][^>]*>(.*?)</t[hd]>").Cast<Match>().Select(c => c.Groups[1].Value)))
                .ToArray();

        public static string[] Options(string html, string id) =>
            Regex.Matches(Regex.Match(html, "<select name=\"[^\"]*" + id + "\".*?</select>", RegexOptions.Singleline).Value, "<option[^>]*>(.*?)</option>")
                .Cast<Match>().Select(m => m.Groups[1].Value).ToArray();
    }
}
