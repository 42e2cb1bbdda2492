using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using NLog;

namespace NetCallerID
{
    //HtmlParser fetches the lookup sites' pages for a number and takes the caller's details out of
    //their HTML. Each parse method returns true when its site had data for the number.
    public class HtmlParser
    {
        private static Logger logger = LogManager.GetLogger("NetCallerIDHtmlParser");

        //Google's phone book listing: name and address.
        public bool parseGoogle(CallerInformation callInformation)
        {
            string page = fetch(callInformation, "http://www.google.com/search?q=phonebook:" + Uri.EscapeDataString(callInformation.number));
            Match listing = Regex.Match(page ?? "", "<div class=\"pb\"><b>([^<]+)</b>[^<]*<br>([^,<]+), ([^,<]+), ([^ <]+) ([^<]+)</div>");
            if (!listing.Success)
            {
                return false;
            }
            string[] values = new string[6];
            for (int i = 1; i < values.Length; i++)
            {
                values[i] = WebUtility.HtmlDecode(listing.Groups[i].Value);
            }
            setName(callInformation, values[1]);
            setAddress(callInformation, values[2], values[3], values[4], values[5]);
            return true;
        }

        //White Pages' reverse phone look-up: name and address.
        public bool parseWhitePages(CallerInformation callInformation)
        {
            string page = fetch(callInformation, "http://www.whitepages.com/search/ReversePhone?full_phone=" + Uri.EscapeDataString(callInformation.number));
            string name = field(page, "<span class=\"name\">([^<]+)</span>");
            if (name == null)
            {
                return false;
            }
            setName(callInformation, name);
            setAddress(callInformation, field(page, "<span class=\"street\">([^<]+)</span>"), field(page, "<span class=\"city\">([^<]+)</span>"),
                field(page, "<span class=\"state\">([^<]+)</span>"), field(page, "<span class=\"zip\">([^<]+)</span>"));
            return true;
        }

        //FoneFinder tells what the exchange (area code and prefix) is: its city, carrier and line type.
        public bool parseFoneFinder(CallerInformation callInformation)
        {
            string page = fetch(callInformation, "http://www.fonefinder.net/findome.php?npa=" + Uri.EscapeDataString(callInformation.areaCode) +
                "&nxx=" + Uri.EscapeDataString(callInformation.prefix) + "&usaquerytype=Search+by+Number");
            Match exchange = Regex.Match(page ?? "", "<tr class=\"exchange\"><td>[^<]*</td><td>[^<]*</td><td>([^<]*)</td><td>([^<]*)</td><td>([^<]*)</td></tr>");
            if (!exchange.Success)
            {
                return false;
            }
            callInformation.cityLocation = WebUtility.HtmlDecode(exchange.Groups[1].Value);
            callInformation.telcoName = WebUtility.HtmlDecode(exchange.Groups[2].Value);
            callInformation.telcoType = WebUtility.HtmlDecode(exchange.Groups[3].Value);
            return true;
        }

        //CallerComplaints lists the complaints about the number; a count it does not list is 0.
        public bool parseCallerComplaints(CallerInformation callInformation)
        {
            string page = fetch(callInformation, "http://www.callercomplaints.com/SearchResult.aspx?Phone=" + Uri.EscapeDataString(callInformation.number));
            if (page == null || !page.Contains("<h1>Complaints for "))
            {
                return false;
            }
            callInformation.callerComplaints = field(page, "<td class=\"callers\">([^<]+)</td>") ?? "0";
            callInformation.FTCComplaints = field(page, "<td class=\"ftc\">([^<]+)</td>") ?? "0";
            return true;
        }

        //Veromi's people search by phone: relatives and other numbers.
        public bool parseVeromi(CallerInformation callInformation)
        {
            string page = fetch(callInformation, "http://www.veromi.net/Summary.asp?vw=People&Search=People&Input=Phone&Image2.x=0&Image2.y=0&phone=" + Uri.EscapeDataString(callInformation.number));
            ArrayList relatives = list(page, "<li class=\"relative\">([^<]+)</li>");
            ArrayList otherNumbers = list(page, "<li class=\"phone\">([^<]+)</li>");
            if (relatives.Count == 0 && otherNumbers.Count == 0)
            {
                return false;
            }
            callInformation.relatives = relatives;
            callInformation.otherNumbers = otherNumbers;
            return true;
        }

        //Returns the page, or null when the request failed; a failure is logged and marked on the caller.
        private string fetch(CallerInformation callInformation, string url)
        {
            try
            {
                logger.Debug("Requesting " + url);
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                using (WebResponse response = request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                {
                    return reader.ReadToEnd();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorException("Unable to look up number at " + url + ": ", ex);
                callInformation.errorStatus = true;
                callInformation.errorCode = ex.Message;
                return null;
            }
        }

        private static string field(string page, string pattern)
        {
            Match match = Regex.Match(page ?? "", pattern);
            return match.Success ? WebUtility.HtmlDecode(match.Groups[1].Value) : null;
        }

        private static ArrayList list(string page, string pattern)
        {
            ArrayList values = new ArrayList();
            foreach (Match match in Regex.Matches(page ?? "", pattern))
            {
                values.Add(WebUtility.HtmlDecode(match.Groups[1].Value));
            }
            return values;
        }

        //The first word is the first name and the last word the last name.
        private static void setName(CallerInformation callInformation, string name)
        {
            string[] words = name.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            callInformation.fullname = string.Join(" ", words);
            callInformation.firstname = words[0];
            callInformation.lastname = words[words.Length - 1];
        }

        //The street is split into the house number and the street's name.
        private static void setAddress(CallerInformation callInformation, string street, string city, string state, string zipcode)
        {
            string[] parts = (street ?? "").Split(new char[] { ' ' }, 2);
            callInformation.streetAddress = parts[0];
            callInformation.streetName = parts.Length > 1 ? parts[1] : "";
            callInformation.city = city;
            callInformation.state = state;
            callInformation.zipcode = zipcode;
        }
    }
}
