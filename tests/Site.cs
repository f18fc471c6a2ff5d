/*
 * Hosts the example site in its own ASP.NET application domain, built the first time a request is
 * made. Its temporary folder holds the pages, one script and the needed assemblies, and all tests
 * share it. Get and Post both go through Host.Process. That method runs a SimpleWorkerRequest
 * subclass which supplies the verb, the user agent and a form body. Post copies the hidden inputs
 * of a page returned earlier, so view state and the other hidden fields carry over into the next
 * request. Texts and Attribute pull values out of the HTML with regular expressions.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Hosting;

namespace ralmeVio.Components.Tests
{
    /// <summary>
    /// The example site (with the pages under tests/pages) hosted in-process: requests go through
    /// HttpRuntime as a web server would send them.
    /// </summary>
    public static class Site
    {
        public const string Chrome = "Mozilla/5.0 (X11; Linux x86_64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/120.0 Safari/537.36";

        /// <summary>
        /// Lazy runs Start only once, on the first request, and every later test reuses that host.
        /// </summary>
        static readonly Lazy<Host> host = new Lazy<Host>(Start);

        public static string Root
        {
            get
            {
                DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
                // Walks up from the test binaries to the folder that holds example/Default.aspx.
                // If no such folder exists, Parent becomes null and the loop throws.
                while (!File.Exists(Path.Combine(dir.FullName, "example", "Default.aspx")))
                    dir = dir.Parent;
                return dir.FullName;
            }
        }

        static Host Start()
        {
            // A new GUID folder means every run starts from an empty site.
            string site = Path.Combine(Path.GetTempPath(), "ralmeVio-site-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(site, "bin"));
            Directory.CreateDirectory(Path.Combine(site, "js"));
            // Copies the example files first, then the test pages. File.Copy does not overwrite,
            // so a test page with the same name as an example file throws.
            foreach (string file in Directory.GetFiles(Path.Combine(Root, "example")).Concat(Directory.GetFiles(Path.Combine(Root, "tests", "pages"))))
                File.Copy(file, Path.Combine(site, Path.GetFileName(file)));
            File.Copy(Path.Combine(Root, "src", "js", "QuickSearchAddressCriteriaHandling.js"), Path.Combine(site, "js", "QuickSearchAddressCriteriaHandling.js"));
            // The test assembly must be in bin because CreateApplicationHost creates Host inside
            // the new domain.
            foreach (string assembly in new[] { "ralmeVio.Components.dll", "AjaxControlToolkit.dll", typeof(Host).Assembly.GetName().Name + ".dll" })
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, assembly), Path.Combine(site, "bin", assembly));
            // Host is a MarshalByRefObject, so this returns a proxy that crosses into the site's
            // domain.
            return (Host)ApplicationHost.CreateApplicationHost(typeof(Host), "/", site);
        }

        public static string Get(string page, string query = "", string userAgent = null)
        {
            return host.Value.Process(page, query, null, userAgent);
        }

        /// <summary>
        /// Posts the form of a page as the browser would: its hidden fields, the event target and
        /// argument, and the given fields.
        /// </summary>
        public static string Post(string page, string html, string target, string argument, params string[] fields)
        {
            Dictionary<string, string> form = new Dictionary<string, string>();
            // Only hidden inputs are carried over. Visible fields must be passed in fields.
            foreach (Match input in Regex.Matches(html, "<input[^>]*type=\"hidden\"[^>]*>"))
                form[Attribute(input.Value, "name")] = Attribute(input.Value, "value");
            form["__EVENTTARGET"] = target;
            form["__EVENTARGUMENT"] = argument;
            // fields holds name and value pairs in turn, so an odd count throws on the last name.
            for (int i = 0; i < fields.Length; i += 2)
                form[fields[i]] = fields[i + 1];
            // Each key and value is URL-encoded, which gives the urlencoded body that the content
            // type header announces.
            string body = string.Join("&", form.Select(f => HttpUtility.UrlEncode(f.Key) + "=" + HttpUtility.UrlEncode(f.Value)));
            return host.Value.Process(page, "", body, null);
        }

        static string Attribute(string tag, string name)
        {
            // When the attribute is missing, the failed match yields an empty string.
            return HttpUtility.HtmlDecode(Regex.Match(tag, name + "=\"([^\"]*)\"").Groups[1].Value);
        }

        /// <summary>The texts of the elements of the given class, in order</summary>
        public static string[] Texts(string html, string cssClass)
        {
            // cssClass is used as a regex, which allows alternations such as (?:row|featured). The
            // lazy group stops at the first closing tag.
            return Regex.Matches(html, "class=\"" + cssClass + "\">(.*?)</").Cast<Match>().Select(m => m.Groups[1].Value).ToArray();
        }
    }

    public class Host : MarshalByRefObject
    {
        public string Process(string page, string query, string body, string userAgent)
        {
            StringWriter output = new StringWriter();
            HttpRuntime.ProcessRequest(new Request(page, query, output, body, userAgent));
            return output.ToString();
        }

        public override object InitializeLifetimeService()
        {
            // A null lease makes the proxy live forever, so it never expires between tests.
            return null;
        }

        class Request : SimpleWorkerRequest
        {
            readonly byte[] body;
            readonly string userAgent;

            public Request(string page, string query, TextWriter output, string body, string userAgent)
                : base(page, query, output)
            {
                // A null body means a GET request. Otherwise the body is sent as UTF-8 bytes.
                this.body = body == null ? null : Encoding.UTF8.GetBytes(body);
                this.userAgent = userAgent;
            }

            public override string GetHttpVerbName()
            {
                return body == null ? "GET" : "POST";
            }

            public override string GetKnownRequestHeader(int index)
            {
                // Returns null when no user agent was given.
                if (index == HeaderUserAgent)
                    return userAgent;
                if (body != null && index == HeaderContentType)
                    return "application/x-www-form-urlencoded";
                // The length counts UTF-8 bytes, not characters.
                if (body != null && index == HeaderContentLength)
                    return body.Length.ToString();
                return base.GetKnownRequestHeader(index);
            }

            public override byte[] GetPreloadedEntityBody()
            {
                return body;
            }

            /// <summary>
            /// Telling the runtime the whole body is preloaded keeps it from trying to read more.
            /// </summary>
            public override bool IsEntireEntityBodyIsPreloaded()
            {
                return body != null;
            }
        }
    }
}
