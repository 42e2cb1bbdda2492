/*
 * Each number gets a fresh CallerInformation marked as a call. It goes through Common in this
 * order: processCall, parseNumberUSA, then lookupCallerUSA. The result is printed with toXML. The
 * settings are loaded again for every number, so a saveReports change made between numbers counts
 * for the later ones.
 */
using System;

namespace NetCallerID
{
    //Looks up each number given as an incoming call, as the phone's call event would, and prints
    //the caller's page; with no number it prints the sample page.
    public static class Program
    {
        public static void Main(string[] args)
        {
            if (args.Length == 0)
            {
                CallerInformation sample = new CallerInformation();
                // Without this the sample would show the default DateTime.
                sample.time = DateTime.Now;
                Console.WriteLine(sample.toExample());
                return;
            }

            foreach (string number in args)
            {
                // A failed check returns from Main, so the numbers after this one are not looked
                // up either.
                if (!Common.checkStatus())
                {
                    Console.WriteLine("The phone's radio is off or there is no SIM: unable to look up " + number + ".");
                    return;
                }
                // The connection state is only printed here; the lookup goes ahead whether it is
                // yes or no.
                Console.WriteLine("Data connection: " + (Common.checkNetworkStatus() ? "yes" : "no"));

                Configuration configuration = new Configuration();
                Common.loadConfiguration(ref configuration);

                CallerInformation callInformation = new CallerInformation();
                callInformation.originalNumber = number;
                callInformation.incomingType = "Call";

                Common common = new Common();
                common.processCall(callInformation);
                common.parseNumberUSA(callInformation);
                // A report is saved only when the setting is exactly "true".
                common.lookupCallerUSA(callInformation, "true".Equals(configuration.saveReports));
                Console.WriteLine(callInformation.toXML());
            }
        }
    }
}
