/*
 * Wraps two native LED calls from coredll.dll in a class that keeps no state between calls.
 * GetLedsCount asks the device for info and returns the value read back into LedNum, throwing on
 * failure. ActivateLed and DeActivateLed send a settings struct for one LED, with OffOnBlink set
 * to 1 or 0.
 */
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace LEDs {
    public class LEDs {
        // Win32 LED struct
        internal struct NLED_SETTINGS_INFO
        {
            /// <summary>
            /// Field order and int width define the native layout, because C# structs marshal
            /// sequentially by default, so reordering fields breaks both calls.
            /// </summary>
            public int LedNum;
            public int OffOnBlink;
            public int TotalCycleTime;
            public int OnTime;
            public int OffTime;
            public int MetaCycleOn;
            public int MetaCycleOff;
        }

        // Win32 LED P/Invoke Declaratios

        [DllImport("coredll.dll", SetLastError = true)]
            internal static extern bool NLedGetDeviceInfo(
                short nID, ref NLED_SETTINGS_INFO ledInfo);

        [DllImport("coredll.dll", SetLastError = true)]
            internal static extern bool NLedSetDevice(
                short nID, ref NLED_SETTINGS_INFO pOutput);
       
        public LEDs() {
        }

        // Get NLED Count method
        public int GetLedsCount() {
            // The struct starts zeroed, and only LedNum is read back after the native call fills
            // it.
            NLED_SETTINGS_INFO ledInfo = new NLED_SETTINGS_INFO();

            if (!NLedGetDeviceInfo(0, ref ledInfo)) {
                // SetLastError = true on the import is what lets GetLastWin32Error return the
                // native failure code here.
                throw new Win32Exception(Marshal.GetLastWin32Error(), "Error getting LEDs info");
            }
            return ledInfo.LedNum;
        }
        
        // Control NLED Method
        public void ActivateLed(int ledID) {
            NLED_SETTINGS_INFO ledInfo = new NLED_SETTINGS_INFO();

            ledInfo.LedNum = ledID;
            // Only LedNum and OffOnBlink are set, so all timing fields go out as zero.
            ledInfo.OffOnBlink = 1;
            NLedSetDevice(2, ref ledInfo);
        }        
        
        public void DeActivateLed(int ledID) {
            NLED_SETTINGS_INFO ledInfo = new NLED_SETTINGS_INFO();
            
            ledInfo.LedNum = ledID;
            ledInfo.OffOnBlink = 0;
            NLedSetDevice(2, ref ledInfo);
        }
        
    }
}
