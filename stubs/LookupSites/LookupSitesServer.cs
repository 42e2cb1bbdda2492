// Stand-in for the five lookup sites (Google's phone book, White Pages, FoneFinder,
// CallerComplaints and Veromi), servers that can't be had here. It answers as an HTTP proxy on
// its port (a wildcard prefix, since HttpListener takes requests for other hosts only so): the
// lookup code keeps the sites' real addresses, http_proxy=http://127.0.0.1:PORT sends them
// here, and each request is routed by its host. Every page is computed from the data file
// (stubs/sites.txt); a number the data does not hold gets the site's "no result" page.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;

namespace LookupSites
{
    public class LookupSitesServer
    {
        private readonly List<string[]> records = new List<string[]>();
        private readonly HttpListener listener = new HttpListener();

        public LookupSitesServer(string dataFile)
        {
            foreach (string line in System.IO.File.ReadAllLines(dataFile))
            {
                if (line.Length > 0 && !line.StartsWith("#"))
                {
                    records.Add(line.Split('|'));
                }
            }
        }

        public void Start(int port)
        {
            listener.Prefixes.Add("http://*:" + port + "/");
            listener.Start();
            new Thread(serve) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            listener.Close();
        }

        private void serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                Uri url = context.Request.Url;
                string page = pageFor(url.Host, context.Request.QueryString);
                context.Response.StatusCode = page == null ? 404 : 200;
                byte[] body = Encoding.UTF8.GetBytes(page ?? "Not found");
                context.Response.ContentType = "text/html; charset=utf-8";
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
                Console.WriteLine(context.Response.StatusCode + " " + url);
            }
        }

        // The ten digits of a number, without a leading US country code 1.
        private static string digits(string number)
        {
            string d = new string((number ?? "").Where(char.IsDigit).ToArray());
            return d.Length == 11 && d.StartsWith("1") ? d.Substring(1) : d;
        }

        private string[] find(string kind, params string[] keys)
        {
            return records.FirstOrDefault(r => r[0] == kind && r.Length > keys.Length && !keys.Where((k, i) => r[i + 1] != k).Any());
        }

        private static string html(string body)
        {
            return "<html><head><title>Results</title></head><body>" + body + "</body></html>";
        }

        private static string e(string text)
        {
            return WebUtility.HtmlEncode(text);
        }

        private string pageFor(string host, System.Collections.Specialized.NameValueCollection query)
        {
            switch (host)
            {
                case "www.google.com":
                    return google(find("listing", digits((query["q"] ?? "").Replace("phonebook:", ""))));
                case "www.whitepages.com":
                    return whitePages(find("listing", digits(query["full_phone"])));
                case "www.fonefinder.net":
                    return foneFinder(find("exchange", query["npa"], query["nxx"]));
                case "www.callercomplaints.com":
                    return callerComplaints(find("complaints", digits(query["Phone"])));
                case "www.veromi.net":
                    return veromi(find("listing", digits(query["phone"])));
            }
            return null;
        }

        // listing|number|name|street|city|state|zip|in phone book|relatives|other numbers
        private static string google(string[] l)
        {
            if (l == null || l[7] != "yes")
            {
                return html("<p>Your search did not match any phone book listings.</p>");
            }
            return html("<div class=\"pb\"><b>" + e(l[2]) + "</b> " + e(l[1]) + "<br>" + e(l[3]) + ", " + e(l[4]) + ", " + e(l[5]) + " " + e(l[6]) + "</div>");
        }

        private static string whitePages(string[] l)
        {
            if (l == null)
            {
                return html("<p class=\"no-results\">No results found.</p>");
            }
            return html("<div class=\"listing\"><span class=\"name\">" + e(l[2]) + "</span><br><span class=\"street\">" + e(l[3]) + "</span><br><span class=\"city\">" + e(l[4]) +
                "</span>, <span class=\"state\">" + e(l[5]) + "</span> <span class=\"zip\">" + e(l[6]) + "</span></div>");
        }

        // exchange|area code|prefix|city|carrier|line type
        private static string foneFinder(string[] x)
        {
            if (x == null)
            {
                return html("<p>Sorry, no records found.</p>");
            }
            return html("<table><tr><th>Area Code</th><th>Prefix</th><th>City</th><th>Telephone Company</th><th>Telco Type</th></tr>" +
                "<tr class=\"exchange\"><td>" + e(x[1]) + "</td><td>" + e(x[2]) + "</td><td>" + e(x[3]) + "</td><td>" + e(x[4]) + "</td><td>" + e(x[5]) + "</td></tr></table>");
        }

        // complaints|number|caller complaints|FTC complaints; a count of 0 is not listed.
        private static string callerComplaints(string[] c)
        {
            if (c == null)
            {
                return html("<p>No complaints found for this number.</p>");
            }
            StringBuilder sb = new StringBuilder("<h1>Complaints for " + e(c[1]) + "</h1><table>");
            if (c[2] != "0")
            {
                sb.Append("<tr><td>Caller complaints</td><td class=\"callers\">" + e(c[2]) + "</td></tr>");
            }
            if (c[3] != "0")
            {
                sb.Append("<tr><td>FTC complaints</td><td class=\"ftc\">" + e(c[3]) + "</td></tr>");
            }
            return html(sb.Append("</table>").ToString());
        }

        private static string veromi(string[] l)
        {
            if (l == null || (l[8].Length == 0 && l[9].Length == 0))
            {
                return html("<p>No records were found.</p>");
            }
            StringBuilder sb = new StringBuilder("<h2>" + e(l[2]) + "</h2><ul>");
            foreach (string relative in l[8].Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                sb.Append("<li class=\"relative\">" + e(relative) + "</li>");
            }
            foreach (string number in l[9].Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                sb.Append("<li class=\"phone\">" + e(number) + "</li>");
            }
            return html(sb.Append("</ul>").ToString());
        }
    }
}
