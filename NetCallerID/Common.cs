/*
 * Shared helpers for a Windows Mobile caller-lookup flow: a Configuration object is read from and
 * written to a local XML file, static checks read phone and connection-manager state, and instance
 * methods work on an incoming CallerInformation. processCall stamps the record, and if no data
 * connection is up it waits for any call to end before asking ConnectionManager to connect.
 * parseNumberUSA fills in the area code, the prefix and a stripped number, which lookupCallerUSA
 * sends to each HtmlParser source before rating its confidence. addToContacts writes the result
 * into the Outlook contact store after prompting with dialogs. Failures in file I/O, parsing and
 * connecting are logged through one NLog logger rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Microsoft.WindowsMobile.Status;
using Microsoft.WindowsMobile.PocketOutlook;
using OpenNETCF.Net;
using System.IO;
using System.Xml.Serialization;
using System.Threading;
using NLog;

namespace NetCallerID
{
    //Common class holds static methods for common functions used throughout the application
    public class Common
    {
        /// <summary>
        /// Every static and instance method in Common logs through this one logger, which is named
        /// "NetCallerIDCommon".
        /// </summary>
        private static Logger logger = LogManager.GetLogger("NetCallerIDCommon");

        //the load and save configuration methods use XML serialization
        //to load and save the configuration file stored locally.
        public static void loadConfiguration(ref Configuration configuration)
        {
            // The parameter is ref so the caller's object is replaced only when deserialization
            // succeeds. If the file is missing or the XML is invalid, the exception is logged and
            // the caller keeps the Configuration it passed in.
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(Configuration));
                // The using block disposes the reader even when Deserialize throws.
                using (TextReader reader = new StreamReader(Constants.configFile))
                    configuration = (Configuration)serializer.Deserialize(reader);
            }
            catch (Exception ex)
            {
                logger.ErrorException("Unable to open Configuration File: ", ex);
            }
        }

        /// <summary>
        /// StreamWriter creates the file or overwrites it. Any exception during serialization is
        /// logged and not passed on, so the caller cannot tell whether the save worked.
        /// </summary>
        public static void saveConfiguration(Configuration configuration)
        {
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(Configuration));
                TextWriter writer = new StreamWriter(Constants.configFile);
                serializer.Serialize(writer, configuration);
                writer.Close();
            }
            catch (Exception ex)
            {
                logger.ErrorException("Unable to save Configuration File: ", ex);
            }
        }


        /// <summary>
        /// Returns false when the radio-off flag or the no-SIM flag reads exactly 1. Any other
        /// value, including 0, counts as the phone being usable.
        /// </summary>
        public static bool checkStatus()
        {
            int radioOff = ((int)SystemState.GetValue(SystemProperty.PhoneRadioOff));
            int noSim = ((int)SystemState.GetValue(SystemProperty.PhoneNoSim));

            if (radioOff == 1 || noSim == 1)
            {
                return false;
            }
            return true;

        }

        /// <summary>
        /// Only a status of exactly 0 counts as disconnected; any nonzero connection-manager status
        /// returns true.
        /// </summary>
        public static bool checkNetworkStatus()
        {
            
            int dataStatus =  ((int)SystemState.GetValue(SystemProperty.ConnMgrConnectionStatus));
            if (dataStatus == 0)
            {
            
                return false;
            }

            return true;
        }

        public void processCall(CallerInformation callInformation)
        {
            //retrieve the incoming call number, format, and timestamp.
            logger.Info("Incoming " + callInformation.incomingType + " on " + System.DateTime.Now.ToLongTimeString() + "\r\n");
            logger.Info("Current Data Connection:\t" + GetCellularConnectionType() + "\r\n");
            logger.Info("Current Data State:\t" + ((int)SystemState.GetValue(SystemProperty.ConnMgrConnectionStatus)) + "\r\n");
            logger.Info("Incoming Number:\t" + callInformation.originalNumber + "\r\n");


            // number starts out as the raw incoming string; parseNumberUSA later replaces it with
            // the stripped form.
            callInformation.number = callInformation.originalNumber;
            callInformation.time = System.DateTime.Now;
            callInformation.dataConnectionType = GetCellularConnectionType();

            

            int talking = (int)SystemState.GetValue(SystemProperty.PhoneCallTalking);
            int ringing = (int)SystemState.GetValue(SystemProperty.PhoneIncomingCall);

            //Check to see if there is a current data connection, if there is not, wait for the call to end before connecting.
            int dataConnected = ((int)SystemState.GetValue(SystemProperty.ConnMgrConnectionStatus));
            // Here only a status of exactly 1 counts as connected. For example, 0 or 2 both lead
            // into the wait below.
            if (dataConnected != 1)
            {

                int ring = 0;
                int talk = 0;
                logger.Info("No data connection detected.");
                
                ring = (int)SystemState.GetValue(SystemProperty.PhoneCallRinging);
                talk = (int)SystemState.GetValue(SystemProperty.PhoneCallInProgress);
                // The ringing and in-progress flags are read before the loop, so when neither is 1
                // the method goes straight on without sleeping.
                if (talk == 1 || ring == 1)
                {
                    //Either a call in progress or call just started, wait until it is over.
                    do
                    {
                        // Polls every 2000 ms and blocks the calling thread until neither flag
                        // reads 1. A call lasting one minute means about 30 polls.
                        Thread.Sleep(2000);
                        ring = (int)SystemState.GetValue(SystemProperty.PhoneCallRinging);
                        talk = (int)SystemState.GetValue(SystemProperty.PhoneCallInProgress);
                        logger.Debug("Talking State is " + talk);
                        logger.Debug("Ringing State is " + ring);

                    } while (talk == 1 || ring == 1);
                }
                
                logger.Debug("Call complete.");

            }


            logger.Info("Looking up Caller Information...");

            //Attempt to connect
            try
            {

                logger.Debug("Connection state is: " + dataConnected);
                // dataConnected is not read again after the wait. Connect is attempted only when
                // the status read before the wait was exactly 0; any other value that is not 1 was
                // waited out, but no connection is requested.
                if (dataConnected == 0)
                {
                    logger.Debug("No data connection. Connecting...");
                    ConnectionManager cm = new ConnectionManager();
                    
                    // The method returns nothing, so a caller cannot tell from it whether the
                    // connection came up; exceptions are only logged.
                    cm.Connect();
                }

            }
            catch (Exception ex)
            {
                logger.ErrorException("Caught an exception in trying to connect: ", ex);
            }
        }
        public void parseNumberUSA(CallerInformation callInformation)
        {
            //Phone numbers can be displayed in several ways, we must normalize the numbers
            //into a fixed format to compare to the databases and lookup caller information.
            StringBuilder sbNumber = new StringBuilder(callInformation.originalNumber);
            logger.Info("Beginning of USA Parsing # with " + sbNumber.ToString());
            
            // Clearing these lets the later empty-string check tell whether the parenthesis or
            // plus-sign formats already found the area code and prefix.
            callInformation.areaCode = "";
            callInformation.prefix = "";


            if (sbNumber.ToString().Contains("("))
            {
                int openPar = sbNumber.ToString().IndexOf("(");

                // Example: for "(555) 123-4567", openPar is 0, the area code is Substring(1,3) =
                // "555" and the prefix is Substring(6,3) = "123". These calls run outside the try,
                // so a '(' followed by fewer than eight characters throws to the caller.
                callInformation.areaCode = sbNumber.ToString().Substring(openPar + 1, 3);
                callInformation.prefix = sbNumber.ToString().Substring(openPar + 6, 3);

                sbNumber.Remove(openPar, 1);

            }
            if (sbNumber.ToString().Contains(")"))
            {
                int closePar = sbNumber.ToString().IndexOf(")");
                // Only the first ')' is removed. Spaces and dashes stay, so the example ends up as
                // "555 123-4567".
                sbNumber.Remove(closePar, 1);

            }

            // Everything up to and including the first '<' is dropped, then the first '>' is
            // removed, so "Name <5551234567>" becomes "5551234567".
            if (sbNumber.ToString().Contains("<"))
            {
                int openPar = sbNumber.ToString().IndexOf("<");
                sbNumber.Remove(0, openPar + 1);

                int closePar = sbNumber.ToString().IndexOf(">");
                sbNumber.Remove(closePar, 1);
            }

            try
            {
                // Here the area code and prefix are taken as the three and then the next three
                // characters after the plus sign and the country code 1.
                if (sbNumber.ToString().Contains("+"))
                {
                    // Assumes a one-digit country code right after '+'. For "+15551234567",
                    // countryCode is 0, the area code is Substring(2,3) = "555", the prefix is
                    // Substring(5,3) = "123", and removing the first two characters leaves
                    // "5551234567".
                    int countryCode = sbNumber.ToString().IndexOf("+");

                    callInformation.areaCode = sbNumber.ToString().Substring(countryCode + 2, 3);
                    callInformation.prefix = sbNumber.ToString().Substring(countryCode + 5, 3);

                    sbNumber.Remove(0, countryCode + 2);

                }

                // Fallback for plain digit strings: "15551234567" loses its leading '1', has 10
                // characters, and gives area code "555" and prefix "123". Any other length after
                // stripping leaves both fields empty.
                if (callInformation.areaCode.Equals("") || callInformation.prefix.Equals(""))
                {
                    //no parsing with ( or >, must be US country code or a plain number.
                    logger.Info("Unable to parse out the prefix or area code with ( or >, parsing out number: " + sbNumber.ToString());


                    if (sbNumber.ToString().StartsWith("+"))
                    {

                        sbNumber.Remove(0, 1);
                    }
                    if (sbNumber.ToString().StartsWith("1"))
                    {
                        sbNumber.Remove(0, 1);
                    }
                    if (sbNumber.Length == 10)
                    {
                        callInformation.areaCode = sbNumber.ToString().Substring(0, 3);
                        callInformation.prefix = sbNumber.ToString().Substring(3, 3);
                    }

                }

                // The number is stored even when the area code and prefix stay empty. If an
                // exception is thrown first, number keeps whatever value it had before this method
                // ran.
                callInformation.number = sbNumber.ToString();

            }
            catch (Exception ex)
            {
                // Out-of-range Substring calls from a short '+' number land here and are logged,
                // but the earlier parenthesis and angle-bracket steps are not covered by this try.
                logger.ErrorException("Unable to parse number: ", ex);
            }

        }


        //lookupCallerUSA uses a number of different lookup methods to try to identify the caller.
        //if writeLog is true, a html file is saved locally for debugging.

        public void lookupCallerUSA(CallerInformation callInformation, bool writeLog)
        {

            // The rating starts at "medium" and becomes "high" only if Google or the white pages
            // parser reports success. The three later sources run in every case and never change
            // the rating.
            callInformation.confidenceRating = "medium";
            logger.Info("Network lookup of number: " + callInformation.number);
            


            //google is tried first, then white pages; if we get a hit, we set confidence to high.


            HtmlParser parser = new HtmlParser();
            bool googleSuccess = parser.parseGoogle(callInformation);
            if (googleSuccess == true)
            {
                callInformation.confidenceRating = "high";


            }
            else
            {
                // The white pages parser is tried only when the Google parser returns false.
                bool whitepagesSuccess = parser.parseWhitePages(callInformation);
                if (whitepagesSuccess == true)
                {
                    callInformation.confidenceRating = "high";

                }
            }



            // FoneFinder, CallerComplaints and Veromi are each called in turn with the same
            // callInformation. A false result is only logged and does not stop the calls after it.
            bool donewithfonefinder = parser.parseFoneFinder(callInformation);
            if (donewithfonefinder == false)
            {
                logger.Info("No data from foneFinder.");
                
            }

            bool donewithcallercomplaints = parser.parseCallerComplaints(callInformation);
            if (donewithcallercomplaints == false)
            {
                logger.Info("No data from CallerComplaints.");
            }

            bool donewithveromi = parser.parseVeromi(callInformation);
            if (donewithveromi == false)
            {
                logger.Info("No data from Veromi.");

            }



            parser = null;

            if (writeLog == true)
            {
                
                // The file name is the month name, day, hours, minutes and seconds plus ".html",
                // placed in callLogDirectory. Two lookups in the same second write to the same
                // file, and its content is the toXML output.
                string filename = Constants.callLogDirectory + "\\" + System.DateTime.Now.ToString("MMMM_dd-HH.mm.ss") + ".html";
                TextWriter writer = new StreamWriter(filename);
                writer.Write(callInformation.toXML());
                writer.Close();
            }
        }

        /// <summary>
        /// Returns false only when the first or last name is null. Every other path returns true,
        /// including when the user declines to add the contact.
        /// </summary>
        public static bool addToContacts(CallerInformation callInformation, bool showDialogs)
        {
            OutlookSession outlook = new OutlookSession();
            ContactCollection contactFolder = outlook.Contacts.Items;

            //add the caller to the contact database, add into phone and SIM.

            if (callInformation.firstname == null || callInformation.lastname == null)
            {
                // The session is disposed before this early return, as it is at the end of the
                // method.
                MessageBox.Show("No name found. Unable to add to contact book.", "Add Contact", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                logger.Info("No name found in callerInformation, unable to add to contact book.");
                outlook.Dispose();
                return false;
            }
            else
            {
                //Find contact to add.
                PropertyDescriptor pd = TypeDescriptor.GetProperties(typeof(Contact))["FirstName"];
                // Find returns the index of the first contact whose FirstName equals the value, or
                // -1 if there is none. The first-name and last-name searches are separate, so a
                // first-name match on one contact and a last-name match on another still count as
                // already present.
                int firstMatchIndexFirstName = outlook.Contacts.Items.Find(pd, callInformation.firstname);
                PropertyDescriptor ps = TypeDescriptor.GetProperties(typeof(Contact))["LastName"];
                int firstMatchIndexLastName = outlook.Contacts.Items.Find(ps, callInformation.lastname);

                //Check to see if contact is already in phone book, ask if you want to overwrite.
                if (firstMatchIndexFirstName != -1 && firstMatchIndexLastName != -1)
                {
                    logger.Info("Name already in contact book.");

                    // The default button is Button2, which is No, so the duplicate is not added
                    // unless the user picks Yes.
                    DialogResult result = MessageBox.Show(callInformation.firstname + " " + callInformation.lastname + " is already in contacts. Add anyways?", "Add Contact", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                    if (result == DialogResult.Yes)
                    {
                        //write file
                        contactFolder.Add(callInformation.toPIMContact());
                        MessageBox.Show(callInformation.firstname + " " + callInformation.lastname + " added to contact book.", "Add Contact", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);

                    }

                }
                else
                {
                    //Contact not in database, or unknown name.
                    logger.Info("Name not in contact book.");

                    // Names that are empty rather than null reach this point, and the contact is
                    // added only after the user confirms.
                    if (callInformation.firstname.Equals("") || callInformation.lastname.Equals(""))
                    {
                        logger.Info("First or last name is empty, prompt if still want to add.");

                        DialogResult result = MessageBox.Show("No name was found in caller. Add anyways?", "Add Contact", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                        if (result == DialogResult.Yes)
                        {
                            //write file
                            contactFolder.Add(callInformation.toPIMContact());
                            MessageBox.Show(callInformation.firstname + " " + callInformation.lastname + " added to contact book.", "Add Contact", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);

                        }

                    }
                    else
                    {
                        contactFolder.Add(callInformation.toPIMContact());
                        MessageBox.Show(callInformation.firstname + " " + callInformation.lastname + " added to contact book.", "Add Contact", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                        
                        logger.Info("Contact added to phonebook.");


                    }
                }

            }
            // Disposed on every path that gets past the null-name check.
            outlook.Dispose();
            return true;
                
        }

        //Returns a string representing the type of the currently running
        //data connection. Should return things like WIFI, WAN, GPRS, EVDO, etc. 
        public static string GetCellularConnectionType()
        {
            // "Cellular" is returned when the OS major version is below 5 or when none of the
            // flags is set. If several flags are set, the first one checked in this order decides
            // the result.
            string connectionType = "Cellular";
            // According to  http://msdn.microsoft.com/en-us/library/microsoft.windowsmobile.status.systemstate_members(VS.90).aspx 
            // This API is only supported on WM 5.0 and higher devices. 
            if (Environment.OSVersion.Version.Major >= 5)
            {
                if (Microsoft.WindowsMobile.Status.SystemState.CellularSystemConnectedGprs)
                    connectionType = "GPRS";
                else if (Microsoft.WindowsMobile.Status.SystemState.CellularSystemConnected1xrtt)
                    connectionType = "1XRTT";
                else if (Microsoft.WindowsMobile.Status.SystemState.CellularSystemConnectedEvdo)
                    connectionType = "EVDO";
                else if (Microsoft.WindowsMobile.Status.SystemState.CellularSystemConnectedEdge)
                    connectionType = "EDGE";
                else if (Microsoft.WindowsMobile.Status.SystemState.CellularSystemConnectedUmts)
                    connectionType = "UMTS";
                else if (Microsoft.WindowsMobile.Status.SystemState.CellularSystemConnectedEvdv)
                    connectionType = "EVDV";
                else if (Microsoft.WindowsMobile.Status.SystemState.CellularSystemConnectedHsdpa)
                    connectionType = "HSDPA";
                else if (Microsoft.WindowsMobile.Status.SystemState.CellularSystemConnectedCsd)
                    connectionType = "CSD";
            }

            return connectionType;
        }
    }

    /// <summary>
    /// The four settings are stored as strings in XML attributes on a root element named
    /// Configuration. Their values are not checked here, and an attribute missing from the file
    /// leaves its property null.
    /// </summary>
    [XmlRoot(ElementName = "Configuration")]
    public class Configuration
    {
        private string _debug;
        private string _saveReports;
        private string _interceptSMS;
        private string _interceptCalls;

        [XmlAttribute("debug")]
        public string debug
        {
            get { return _debug; }
            set { _debug = value; }
        }

        [XmlAttribute("saveReports")]
        public string saveReports
        {
            get { return _saveReports; }
            set { _saveReports = value; }
        }

        [XmlAttribute("interceptSMS")]
        public string interceptSMS
        {
            get { return _interceptSMS; }
            set { _interceptSMS = value; }
        }

        [XmlAttribute("interceptCalls")]
        public string interceptCalls
        {
            get { return _interceptCalls; }
            set { _interceptCalls = value; }
        }

    }

}
