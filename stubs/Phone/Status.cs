// Stand-in for the phone's Microsoft.WindowsMobile.Status (a device, not rebuilt here).
// Each state is read from the environment variable named after its member, so a run or a test
// can set the radio off, no SIM, no data connection or a call ringing. Unset, the phone is idle
// with its radio, a SIM and a data connection.
using System;

namespace Microsoft.WindowsMobile.Status
{
    public enum SystemProperty
    {
        PhoneRadioOff,
        PhoneNoSim,
        ConnMgrConnectionStatus,
        PhoneCallTalking,
        PhoneIncomingCall,
        PhoneCallRinging,
        PhoneCallInProgress,
        PhoneRadioPresent
    }

    public class SystemState
    {
        public static object GetValue(SystemProperty property)
        {
            string value = Environment.GetEnvironmentVariable(property.ToString());
            if (value != null)
            {
                return int.Parse(value);
            }
            return (property == SystemProperty.PhoneRadioPresent || property == SystemProperty.ConnMgrConnectionStatus) ? 1 : 0;
        }

        private static bool flag(string name)
        {
            return "1".Equals(Environment.GetEnvironmentVariable(name));
        }

        public static bool CellularSystemConnectedGprs { get { return flag("CellularSystemConnectedGprs"); } }
        public static bool CellularSystemConnected1xrtt { get { return flag("CellularSystemConnected1xrtt"); } }
        public static bool CellularSystemConnectedEvdo { get { return flag("CellularSystemConnectedEvdo"); } }
        public static bool CellularSystemConnectedEdge { get { return flag("CellularSystemConnectedEdge"); } }
        public static bool CellularSystemConnectedUmts { get { return flag("CellularSystemConnectedUmts"); } }
        public static bool CellularSystemConnectedEvdv { get { return flag("CellularSystemConnectedEvdv"); } }
        public static bool CellularSystemConnectedHsdpa { get { return flag("CellularSystemConnectedHsdpa"); } }
        public static bool CellularSystemConnectedCsd { get { return flag("CellularSystemConnectedCsd"); } }
    }
}
