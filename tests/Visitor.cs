/*
 * Acts as a browser for the tests. Each Visitor holds its own cookies and the last page read, and
 * rebuilds that page's WebForms postback from its hidden and enabled text inputs. Open and Post
 * pass every response through Read, which keeps the final URL and decoded HTML that Value,
 * Disabled, Text and GridRows then search with regular expressions. Tests of the assembly run one
 * at a time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace PraOnde.Tests
{
    /// <summary>
    /// A visitor of the served site (PRAONDE_URL): keeps the session cookie and the page it is on,
    /// and posts that page's form back as the browser does.
    /// </summary>
    public class Visitor
    {
        /// <summary>
        /// Paths given to Open are resolved against this base.
        /// </summary>
        private static readonly Uri Site = new Uri(Environment.GetEnvironmentVariable("PRAONDE_URL") ?? "http://127.0.0.1:8080/");

        /// <summary>
        /// The cookie container carries the session cookie across this Visitor's requests.
        /// </summary>
        private readonly HttpClient client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() });

        public Uri Url { get; private set; }

        public string Html { get; private set; }

        public Visitor Open(string path)
        {
            return Read(client.GetAsync(new Uri(Site, path)).Result);
        }

        /// <summary>
        /// Posts the form with its hidden fields and enabled text boxes, Fields (name, value, ...)
        /// over them, and a picture for the page's file box.
        /// </summary>
        public Visitor Post(string target, string argument, string[] fields, byte[] picture = null)
        {
            Dictionary<string, string> values = new Dictionary<string, string>();
            // Disabled text boxes are left out, as a browser leaves them out.
            foreach (Match input in Regex.Matches(Html, "<input\\b[^>]*>"))
                if (Attribute(input.Value, "type") == "hidden" || (Attribute(input.Value, "type") == "text" && Attribute(input.Value, "disabled") == null))
                    values[Attribute(input.Value, "name")] = Attribute(input.Value, "value") ?? "";
            // These two fields tell WebForms which control raised the postback and with what
            // argument.
            values["__EVENTTARGET"] = target;
            values["__EVENTARGUMENT"] = argument;
            // Fields come as name and value pairs and override what the page held.
            for (int i = 0; i < fields.Length; i += 2)
                values[fields[i]] = fields[i + 1];
            MultipartFormDataContent form = new MultipartFormDataContent();
            foreach (KeyValuePair<string, string> value in values)
                form.Add(new StringContent(value.Value), value.Key);
            // Without a file box on the page, the name is empty.
            Match file = Regex.Match(Html, "<input type=\"file\" name=\"([^\"]*)\"");
            if (picture != null)
                form.Add(new ByteArrayContent(picture), file.Groups[1].Value, "foto.png");
            // Posts back to the URL of the page last read.
            return Read(client.PostAsync(Url, form).Result);
        }

        /// <summary>A toolbar command posted to the data page, as Default's toolbar does.</summary>
        public Visitor Command(string command, params string[] fields)
        {
            return Post(PROJETO.DataPages.GeneralDataPage.CommandTarget, command, fields);
        }

        /// <summary>A click on a link of Grid1.</summary>
        public Visitor Grid(string argument, params string[] fields)
        {
            return Post("Grid1", argument, fields);
        }

        public string Value(string id)
        {
            Match input = Regex.Match(Html, "<input\\b[^>]*\\bid=\"" + id + "\"[^>]*>");
            // Returns empty when no such input exists or it has no value.
            return Attribute(input.Value, "value") ?? "";
        }

        public bool Disabled(string id)
        {
            // A missing input counts as enabled.
            return Attribute(Regex.Match(Html, "<input\\b[^>]*\\bid=\"" + id + "\"[^>]*>").Value, "disabled") != null;
        }

        public string Text(string id)
        {
            // Takes the text between the element's opening tag and the next tag.
            return WebUtility.HtmlDecode(Regex.Match(Html, "id=\"" + id + "\"[^>]*>([^<]*)<").Groups[1].Value);
        }

        /// <summary>The cells of Grid1's data rows, as text.</summary>
        public List<string> GridRows()
        {
            // Rows are the tr elements with ids Grid1_Item and a number. Each cell has its tags
            // stripped and is decoded and trimmed, and the cells are joined with '|'.
            return Regex.Matches(Html, "<tr id=\"Grid1_Item\\d+\"[^>]*>(.*?)</tr>", RegexOptions.Singleline).Cast<Match>()
                .Select(row => string.Join("|", Regex.Matches(row.Groups[1].Value, "<td>(.*?)</td>").Cast<Match>()
                    .Select(cell => WebUtility.HtmlDecode(Regex.Replace(cell.Groups[1].Value, "<[^>]*>", "")).Trim())))
                .ToList();
        }

        private Visitor Read(HttpResponseMessage response)
        {
            // After a redirect, this is the URL finally read.
            Url = response.RequestMessage.RequestUri;
            // Decoding the whole page lets attribute values be compared as plain text.
            Html = WebUtility.HtmlDecode(response.Content.ReadAsStringAsync().Result);
            if (!response.IsSuccessStatusCode)
                throw new Exception(Url + ": " + response.StatusCode + "\n" + Html);
            return this;
        }

        private static string Attribute(string tag, string name)
        {
            // Only double-quoted values after whitespace are found, and null means the attribute
            // is absent, unlike an empty value.
            Match value = Regex.Match(tag, "\\s" + name + "=\"([^\"]*)\"");
            return value.Success ? value.Groups[1].Value : null;
        }
    }
}
