/*
 * Holds the details found for one caller and renders them in three forms: an HTML summary page, a
 * sample HTML page, and a Pocket Outlook contact. Callers fill the properties, either one by one
 * or through the four-argument constructor, and then call a render method. toXML and toPIMContact
 * only read the fields. toExample also overwrites firstname and lastname with sample values, so a
 * later render shows those names. Two private helpers do the escaping: EncodeHtml for text shown
 * on the page and EncodeUrlPart for values placed inside link addresses. Null fields are mostly
 * either skipped or written as empty text.
 */
namespace NetCallerID
{
   using Microsoft.WindowsMobile.PocketOutlook;
   using System;
   using System.Collections;
   using System.Text;

   /// <summary>
   /// Plain data holder plus renderers; every property simply reads or writes its backing field,
   /// with no validation or conversion.
   /// </summary>
   public class CallerInformation
   {
      private DateTime _time;
      private string _fullname;
      private string _firstname;
      private string _middlename;
      private string _lastname;
      /// <summary>
      /// Number as it arrived. It is the number shown on the HTML page, while _number is the one
      /// used in search links and the contact.
      /// </summary>
      private string _originalNumber;
      private string _number;
      private string _areaCode;
      private string _prefix;
      private string _location;
      private string _streetAddress;
      private string _streetName;
      private string _city;
      private string _state;
      private string _zipcode;
      private string _addressURL;
      private string _cityLocation;
      private string _dataConnectionType;
      private string _country;
      private string _incomingType;
      private string _telcoName;
      private string _telcoType;
      private string _callerComplaints;
      private string _callerType;
      private string _callerStatus;
      private string _message;
      private string _ftcComplaints;
      /// <summary>
      /// Age is stored here but is not read by any of the render methods below.
      /// </summary>
      private int _age;
      private ArrayList _relatives;
      private ArrayList _otherNumbers;
      /// <summary>
      /// toXML only recognizes the exact lowercase values "low", "medium" and "high". Any other
      /// non-null value gets the label but no rating text.
      /// </summary>
      private string _confidenceRating;
      /// <summary>
      /// When true, toXML stops after the header lines and the error code, and skips every lookup
      /// detail section.
      /// </summary>
      private bool _errorStatus;
      private string _errorCode;
      private bool _lookupStatus;

      public DateTime time
      {
         get
         {
            return this._time;
         }
         set
         {
            this._time = value;
         }
      }

      public string fullname
      {
         get
         {
            return this._fullname;
         }
         set
         {
            this._fullname = value;
         }
      }

      public string firstname
      {
         get
         {
            return this._firstname;
         }
         set
         {
            this._firstname = value;
         }
      }

      public string middlename
      {
         get
         {
            return this._middlename;
         }
         set
         {
            this._middlename = value;
         }
      }

      public string lastname
      {
         get
         {
            return this._lastname;
         }
         set
         {
            this._lastname = value;
         }
      }

      public string originalNumber
      {
         get
         {
            return this._originalNumber;
         }
         set
         {
            this._originalNumber = value;
         }
      }

      public string number
      {
         get
         {
            return this._number;
         }
         set
         {
            this._number = value;
         }
      }

      public string areaCode
      {
         get
         {
            return this._areaCode;
         }
         set
         {
            this._areaCode = value;
         }
      }

      public string prefix
      {
         get
         {
            return this._prefix;
         }
         set
         {
            this._prefix = value;
         }
      }

      public string location
      {
         get
         {
            return this._location;
         }
         set
         {
            this._location = value;
         }
      }

      public string streetAddress
      {
         get
         {
            return this._streetAddress;
         }
         set
         {
            this._streetAddress = value;
         }
      }

      public string streetName
      {
         get
         {
            return this._streetName;
         }
         set
         {
            this._streetName = value;
         }
      }

      public string city
      {
         get
         {
            return this._city;
         }
         set
         {
            this._city = value;
         }
      }

      public string state
      {
         get
         {
            return this._state;
         }
         set
         {
            this._state = value;
         }
      }

      public string zipcode
      {
         get
         {
            return this._zipcode;
         }
         set
         {
            this._zipcode = value;
         }
      }

      public string addressURL
      {
         get
         {
            return this._addressURL;
         }
         set
         {
            this._addressURL = value;
         }
      }

      public string cityLocation
      {
         get
         {
            return this._cityLocation;
         }
         set
         {
            this._cityLocation = value;
         }
      }

      public string dataConnectionType
      {
         get
         {
            return this._dataConnectionType;
         }
         set
         {
            this._dataConnectionType = value;
         }
      }

      public string country
      {
         get
         {
            return this._country;
         }
         set
         {
            this._country = value;
         }
      }

      public string incomingType
      {
         get
         {
            return this._incomingType;
         }
         set
         {
            this._incomingType = value;
         }
      }

      public string telcoName
      {
         get
         {
            return this._telcoName;
         }
         set
         {
            this._telcoName = value;
         }
      }

      public string telcoType
      {
         get
         {
            return this._telcoType;
         }
         set
         {
            this._telcoType = value;
         }
      }

      public string callerComplaints
      {
         get
         {
            return this._callerComplaints;
         }
         set
         {
            this._callerComplaints = value;
         }
      }

      public string callerType
      {
         get
         {
            return this._callerType;
         }
         set
         {
            this._callerType = value;
         }
      }

      public string callerStatus
      {
         get
         {
            return this._callerStatus;
         }
         set
         {
            this._callerStatus = value;
         }
      }

      public string message
      {
         get
         {
            return this._message;
         }
         set
         {
            this._message = value;
         }
      }

      public string FTCComplaints
      {
         get
         {
            return this._ftcComplaints;
         }
         set
         {
            this._ftcComplaints = value;
         }
      }

      public int age
      {
         get
         {
            return this._age;
         }
         set
         {
            this._age = value;
         }
      }

      public ArrayList relatives
      {
         get
         {
            return this._relatives;
         }
         set
         {
            this._relatives = value;
         }
      }

      public ArrayList otherNumbers
      {
         get
         {
            return this._otherNumbers;
         }
         set
         {
            this._otherNumbers = value;
         }
      }

      public string confidenceRating
      {
         get
         {
            return this._confidenceRating;
         }
         set
         {
            this._confidenceRating = value;
         }
      }

      public bool errorStatus
      {
         get
         {
            return this._errorStatus;
         }
         set
         {
            this._errorStatus = value;
         }
      }

      public string errorCode
      {
         get
         {
            return this._errorCode;
         }
         set
         {
            this._errorCode = value;
         }
      }

      public bool lookupStatus
      {
         get
         {
            return this._lookupStatus;
         }
         set
         {
            this._lookupStatus = value;
         }
      }


      public CallerInformation()
      {
      }

      /// <summary>
      /// The number argument goes into originalNumber, not number. The search links and the
      /// contact's mobile number therefore stay empty unless number is also set.
      /// </summary>
      public CallerInformation(
         string fullname,
         string number,
         string callerType,
         DateTime time)
      {
         this.fullname = fullname;
         this.originalNumber = number;
         this.callerType = callerType;
         this.time = time;
      }

      /// <summary>
      /// Lowercase name, so it does not override Object.ToString. It returns fixed text regardless
      /// of the object's state.
      /// </summary>
      public string toString()
      {
         return "Test string response";
      }

      /// <summary>
      /// Null gives an empty string. Any other object is turned into text with ToString, and the
      /// five HTML-special characters are replaced with entities. For example, "A&amp;B &lt;x&gt;"
      /// becomes "A&amp;amp;B &amp;lt;x&amp;gt;". The builder starts at the text's length and grows
      /// when entities lengthen it.
      /// </summary>
      private static string EncodeHtml(object value)
      {
         if (value == null)
         {
            return string.Empty;
         }
         string text = value.ToString();
         StringBuilder sb = new StringBuilder(text.Length);
         foreach (char c in text)
         {
            switch (c)
            {
               case '&': sb.Append("&amp;"); break;
               case '<': sb.Append("&lt;"); break;
               case '>': sb.Append("&gt;"); break;
               case '"': sb.Append("&quot;"); break;
               case '\'': sb.Append("&#39;"); break;
               default: sb.Append(c); break;
            }
         }
         return sb.ToString();
      }

      /// <summary>
      /// Percent-encodes a value for use in a URL query or path. The string is first converted to
      /// UTF-8 bytes. Letters, digits and "-_.~" are kept as they are, and every other byte becomes
      /// "%" plus two uppercase hex digits. For example, "San Francisco" becomes "San%20Francisco",
      /// and "é" (two UTF-8 bytes) becomes "%C3%A9". Null gives an empty string, so a missing field
      /// leaves an empty slot in the link.
      /// </summary>
      private static string EncodeUrlPart(string value)
      {
         if (value == null)
         {
            return string.Empty;
         }
         StringBuilder sb = new StringBuilder();
         foreach (byte b in Encoding.UTF8.GetBytes(value))
         {
            // Comparing a byte with a char promotes both to int. Bytes 0x80 and above never match
            // a range, so every byte of a multibyte UTF-8 character is escaped.
            if ((b >= 'a' && b <= 'z') || (b >= 'A' && b <= 'Z') || (b >= '0' && b <= '9') ||
                b == '-' || b == '_' || b == '.' || b == '~')
            {
               sb.Append((char)b);
            }
            else
            {
               sb.Append('%').Append(b.ToString("X2"));
            }
         }
         return sb.ToString();
      }

      /// <summary>
      /// Builds a sample page. The confidence, caller type, carrier, number, name, address text and
      /// relatives are fixed. Only the time and the link parameters come from the object. Setting
      /// firstname and lastname here changes the object itself, and the change is visible to later
      /// toXML or toPIMContact calls.
      /// </summary>
      public string toExample()
      {
         StringBuilder stringBuilder = new StringBuilder();
         this.firstname = "John";
         this.lastname = "Smith";
         stringBuilder.Append("<html><body><font size=\"2\">");
         stringBuilder.Append("<b>Confidence</b>: ");
         stringBuilder.Append("<FONT COLOR=\"#00FF00\">Reliable</FONT><br>");
         stringBuilder.Append("<b>Time:   </b>" + this.time.ToLongTimeString() + "<br>");
         stringBuilder.Append("<b>Caller Type: </b>Land Line<br>");
         stringBuilder.Append("<b>Carrier name:   </b>Pac Bell<br>");
         stringBuilder.Append("<b>Number: </b>(415) 555-1212<br>");
         stringBuilder.Append("<b>Name: </b>John Smith<br>");
         // The shown address is fixed, but the map link below uses the real address fields. If
         // those fields are null, the query becomes just "+++".
         stringBuilder.Append("<b>Address:</b>   1212 Geary, San Francisco California                    ");
         string[] parts = new string[] {
				"<a href=\"http://m.live.com/CommonPage.aspx?q=",
				EncodeUrlPart(this.streetAddress),
				"+",
				EncodeUrlPart(this.streetName),
				"+",
				EncodeUrlPart(this.city),
				"+",
				EncodeUrlPart(this.state),
				"&d=allloc&dl=&a=results&MID=1\">Find on Map</a><br>"
			};
         stringBuilder.Append(string.Concat(parts));
         stringBuilder.Append("<b>City Location: </b>Richmond District<br>");
         stringBuilder.Append("<b>No caller or FTC Complaints</b><br>");
         stringBuilder.Append("<b>Associated Relatives:   </b><br>");
         stringBuilder.Append("Barbara Smith (Age 52)<br>Tony Smith (Age 23)<br>");
         stringBuilder.Append("<br><b>Other Searches</b><hr>");
         parts = new string[] {
				"<a href=\"http://criminalsearches.com/summary.aspx?input=name&fn=",
				EncodeUrlPart(this.firstname),
				"&ln=",
				EncodeUrlPart(this.lastname),
				"&city=&state=",
				EncodeUrlPart(this.state),
				"&zip=\">Criminal Search</a><br>"
			};
         stringBuilder.Append(string.Concat(parts));
         parts = new string[] {
				"<a href=\"http://www.pipl.com/search/?FirstName=",
				EncodeUrlPart(this.firstname),
				"&LastName=",
				EncodeUrlPart(this.lastname),
				"&City=",
				EncodeUrlPart(this.city),
				"&State=",
				EncodeUrlPart(this.state),
				"&Country=US&CategoryID=2&Interface=2\">PIPL Search</a><br>"
			};
         stringBuilder.Append(string.Concat(parts));
         // The phone-based links use number, not originalNumber.
         stringBuilder.Append("<a href=\"http://www.veromi.net/Summary.asp?vw=People&Search=People&Input=Phone&Image2.x=0&Image2.y=0&phone=" + EncodeUrlPart(this.number) + "\">Veromi</a><br>");
         parts = new string[] {
				"<a href=\"http://www.123people.com/s/",
				EncodeUrlPart(this.firstname),
				"+",
				EncodeUrlPart(this.lastname),
				"\">123 people</a><br>"
			};
         stringBuilder.Append(string.Concat(parts));
         stringBuilder.Append("<a href=\"http://whocallsme.com/Phone-Number.aspx/" + EncodeUrlPart(this.number) + "\">Who Calls Me?</a><br>");
         return stringBuilder.ToString();
      }

      /// <summary>
      /// Returns an HTML page, not XML. The order is: header, then confidence, time, number,
      /// incoming type, caller type and message. If errorStatus is set, it returns early. Otherwise
      /// it continues with carrier, name, address, city location, complaints, relatives, other
      /// numbers and search links. Every displayed value passes through EncodeHtml, and every link
      /// value passes through EncodeUrlPart.
      /// </summary>
      public string toXML()
      {
         StringBuilder stringBuilder = new StringBuilder();
         stringBuilder.Append("<html><body><font size=\"2\">");
         stringBuilder.Append("<b>Confidence</b>: ");
         // When the rating is null, both the label and its line break are left out. A rating that
         // is set but not recognized still writes the label and the break, with nothing between
         // them.
         if (this.confidenceRating != null)
         {
            if (this.confidenceRating.Equals("low"))
            {
               stringBuilder.Append("<FONT COLOR=\"#FF0000\">Not Reliable</FONT>");
            }
            else
            {
               if (this.confidenceRating.Equals("medium"))
               {
                  stringBuilder.Append("<FONT COLOR=\"#FF8040\">Somewhat Reliable</FONT>");
               }
               else if (this.confidenceRating.Equals("high"))
               {
                  stringBuilder.Append("<FONT COLOR=\"#00FF00\">Reliable</FONT>");
               }
            }
            stringBuilder.Append("<br>");
         }
         stringBuilder.Append("<b>Time:   </b>" + this.time.ToLongTimeString() + "<br>");
         // The number line is always written. A null originalNumber shows as an empty value.
         stringBuilder.Append("<b>Number: </b>" + EncodeHtml(this.originalNumber) + "<br>");
         if (this.incomingType != null)
         {
            stringBuilder.Append("<b>Incoming Type: </b>" + EncodeHtml(this.incomingType) + "<br>");
         }
         if (this.callerType != null)
         {
            stringBuilder.Append("<b>Caller Type: </b>" + EncodeHtml(this.callerType) + "<br>");
         }
         if (this.message != null)
         {
            stringBuilder.Append("<b>Message: </b>" + EncodeHtml(this.message) + "<br>");
         }
         // Error path. The error code is shown only if it is non-null, and the method returns here
         // either way. The sections below and the closing tags at the end of the method are not
         // appended.
         if (this.errorStatus)
         {
            if (this.errorCode != null)
            {
               stringBuilder.Append("<FONT COLOR=\"#FF0000\">Problems looking up number: </FONT>" + EncodeHtml(this.errorCode) + "<br>");
            }
            return stringBuilder.ToString();
         }
         if (this.telcoName != null)
         {
            stringBuilder.Append("<b>Carrier name:   </b>" + EncodeHtml(this.telcoName) + "<br>");
         }
         // A first name takes priority over fullname. The last name is added after a space even
         // when it is null, so "John" with a null last name renders as "John " with a trailing
         // space.
         if (this.firstname != null)
         {
            stringBuilder.Append("<b>Name:</b> " + EncodeHtml(this.firstname) + " " + EncodeHtml(this.lastname) + "<br>");
         }
         else if (this.fullname != null)
         {
            stringBuilder.Append("<b>Name:</b> " + EncodeHtml(this.fullname) + "<br>");
         }
         else
         {
            // The entities make the page show the literal text "<Not Found>" instead of an HTML
            // tag.
            stringBuilder.Append("<b>Name:</b>&lt;Not Found&gt;<br>");
         }
         // The whole address block depends only on streetAddress. A null streetName, city or state
         // is written as empty text in both the display line and the map query.
         if (this.streetAddress != null)
         {
            string[] parts = new string[] {
					"<b>Address:</b>   ",
					EncodeHtml(this.streetAddress),
					" ",
					EncodeHtml(this.streetName),
					", ",
					EncodeHtml(this.city),
					" ",
					EncodeHtml(this.state),
					" "
				};
            stringBuilder.Append(string.Concat(parts));
            parts = new string[] {
					"<a href=\"http://m.live.com/CommonPage.aspx?q=",
					EncodeUrlPart(this.streetAddress),
					"+",
					EncodeUrlPart(this.streetName),
					"+",
					EncodeUrlPart(this.city),
					"+",
					EncodeUrlPart(this.state),
					"&d=allloc&dl=&a=results&MID=1\">Find on Map</a><br>"
				};
            stringBuilder.Append(string.Concat(parts));
         }
         if (this.cityLocation != null)
         {
            stringBuilder.Append("<b>City Location: </b>" + EncodeHtml(this.cityLocation) + "<br>");
         }
         // The "none" message appears when both counts are exactly "0", or when both are null. If
         // only one is set, or either is non-zero, both lines are written. For example, caller "0"
         // with FTC null prints "Caller Complaints: 0" and an empty "FTC Complaints:".
         if (this.callerComplaints != null || this.FTCComplaints != null)
         {
            if ("0".Equals(this.callerComplaints) && "0".Equals(this.FTCComplaints))
            {
               stringBuilder.Append("<b>No caller or FTC Complaints</b><br>");
            }
            else
            {
               stringBuilder.Append("<b>Caller Complaints:     </b>" + EncodeHtml(this.callerComplaints) + "<br>");
               stringBuilder.Append("<b>FTC Complaints: </b>" + EncodeHtml(this.FTCComplaints) + "<br>");
            }
         }
         else
         {
            stringBuilder.Append("<b>No caller or FTC Complaints</b><br>");
         }
         // A null list and an empty list are treated the same, and the heading is left out. Each
         // element is converted with ToString inside EncodeHtml and gets its own line.
         if (this.relatives != null &&
             this.relatives.Count > 0)
         {
            stringBuilder.Append("<b>Associated Relatives:   </b><br>");
            foreach (object relative in this.relatives)
            {
               stringBuilder.Append(EncodeHtml(relative) + "<br>");
            }
         }
         // Unlike relatives, the other numbers share a single line, separated by spaces, with one
         // break after the last number.
         if (this.otherNumbers != null &&
             this.otherNumbers.Count > 0)
         {
            stringBuilder.Append("<b>Associated Phone Numbers:    </b><br>");
            foreach (object otherNumber in this.otherNumbers)
            {
               stringBuilder.Append(EncodeHtml(otherNumber) + " ");
            }
            stringBuilder.Append("<br>");
         }
         // The search section is written if either name part is set. A missing name part, state or
         // city becomes empty inside the links. The Veromi and Who Calls Me links use number, so
         // they end empty when only originalNumber was filled.
         if (this.firstname != null || this.lastname != null)
         {
            stringBuilder.Append("<br><b>Other Searches</b><hr>");
            string[] parts = new string[] {
					"<a href=\"http://criminalsearches.com/summary.aspx?input=name&fn=",
					EncodeUrlPart(this.firstname),
					"&ln=",
					EncodeUrlPart(this.lastname),
					"&city=&state=",
					EncodeUrlPart(this.state),
					"&zip=\">Criminal Search</a><br>"
				};
            stringBuilder.Append(string.Concat(parts));
            parts = new string[] {
					"<a href=\"http://www.pipl.com/search/?FirstName=",
					EncodeUrlPart(this.firstname),
					"&LastName=",
					EncodeUrlPart(this.lastname),
					"&City=",
					EncodeUrlPart(this.city),
					"&State=",
					EncodeUrlPart(this.state),
					"&Country=US&CategoryID=2&Interface=2\">PIPL Search</a><br>"
				};
            stringBuilder.Append(string.Concat(parts));
            stringBuilder.Append("<a href=\"http://www.veromi.net/Summary.asp?vw=People&Search=People&Input=Phone&Image2.x=0&Image2.y=0&phone=" + EncodeUrlPart(this.number) + "\">Veromi</a><br>");
            parts = new string[] {
					"<a href=\"http://www.123people.com/s/",
					EncodeUrlPart(this.firstname),
					"+",
					EncodeUrlPart(this.lastname),
					"\">123 people</a><br>"
				};
            stringBuilder.Append(string.Concat(parts));
            stringBuilder.Append("<a href=\"http://whocallsme.com/Phone-Number.aspx/" + EncodeUrlPart(this.number) + "\">Who Calls Me?</a><br>");
         }
         // These closing tags are reached only on the non-error path.
         stringBuilder.Append("</font></body></html>");
         return stringBuilder.ToString();
      }

      /// <summary>
      /// Builds a new Pocket Outlook Contact from the lookup fields and returns it. This method
      /// only fills properties and makes no call to store the contact.
      /// </summary>
      public Microsoft.WindowsMobile.PocketOutlook.Contact toPIMContact()
      {
         Microsoft.WindowsMobile.PocketOutlook.Contact contact = new Microsoft.WindowsMobile.PocketOutlook.Contact();
         // The mobile number comes from number. A contact built after using only the four-argument
         // constructor has no mobile number.
         contact.MobileTelephoneNumber = this.number;
         contact.FirstName = this.firstname;
         contact.LastName = this.lastname;
         contact.HomeAddressCity = this.city;
         // C# string concatenation treats null as empty. If both street parts are null, the street
         // is a single space rather than null.
         contact.HomeAddressStreet = this.streetAddress + " " + this.streetName;
         contact.HomeAddressState = this.state;
         contact.HomeAddressPostalCode = this.zipcode;
         // The notes are plain text with carriage-return separators and no HTML escaping. Apart
         // from the missing HTML, they repeat the complaint and relatives logic of toXML.
         StringBuilder stringBuilder = new StringBuilder("Notes by Advanced Network Caller ID \r");
         if (this.callerComplaints != null || this.FTCComplaints != null)
         {
            // Same rule as the page: "0" in both counts, or both counts null, gives the "none"
            // line. Any other mix lists both counts, and a null count shows as empty.
            if ("0".Equals(this.callerComplaints) && "0".Equals(this.FTCComplaints))
            {
               stringBuilder.Append("No caller or FTC Complaints\r");
            }
            else
            {
               stringBuilder.Append("Caller Complaints: " + this.callerComplaints + "\r");
               stringBuilder.Append("FTC Complaints: " + this.FTCComplaints + "\r");
            }
         }
         else
         {
            stringBuilder.Append("No caller or FTC Complaints.\r");
         }
         if (this.relatives != null &&
             this.relatives.Count > 0)
         {
            stringBuilder.Append("Associated Relatives:\r");
            foreach (object relative in this.relatives)
            {
               // Concatenating an object calls its ToString. A null element adds just the
               // separator.
               stringBuilder.Append(relative + "\r");
            }
         }
         // The assembled notes become the contact body, replacing whatever body the new Contact
         // had.
         contact.Body = stringBuilder.ToString();
         return contact;
      }
   }
}
