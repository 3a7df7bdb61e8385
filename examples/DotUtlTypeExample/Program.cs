// Example console program for DotUtlType (006_MELVIRIXComponent), run on the stand-ins of stubs/:
// it opens a station with the labels of labels.txt, writes and reads a single label and an array
// label (block and random), reads the CPU type, watches one label and prints the OnDeviceStatus
// event when the watched value is written, and closes. A failing call (some are made on purpose)
// prints its code and the message that ActMLSupportMsgClass (002) gives for it.
using System;
using System.IO;
using System.Linq;
using System.Threading;
using MELVIRIX.Component;

namespace DotUtlTypeExample
{
    static class Program
    {
        static int Main()
        {
            // The label memory stand-in reads the file that MXLABELMEM_FILE names: this example's own.
            if (null == Environment.GetEnvironmentVariable("MXLABELMEM_FILE")) {
                Environment.SetEnvironmentVariable("MXLABELMEM_FILE", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "labels.txt"));
            }

            DotUtlType dot = new DotUtlType();
            dot.ActLogicalStationNumber = 1;
            if (!Check("Open", dot.Open())) {
                return 1;
            }

            // A single label
            string szSpeed = "Speed";
            int iSpeed = 0;
            Check("SetDevice Speed", dot.SetDevice(ref szSpeed, 1500));
            Check("GetDevice Speed", dot.GetDevice(ref szSpeed, ref iSpeed));
            Console.WriteLine("Speed = {0}, doubled {1}", iSpeed, iSpeed * 2);

            // An array label, block and random
            string szTemps = "Temps";
            int[] iBlock = new int[3];
            Check("WriteDeviceBlock Temps", dot.WriteDeviceBlock(ref szTemps, 3, new int[] { 21, 22, 23 }));
            Check("ReadDeviceBlock Temps", dot.ReadDeviceBlock(ref szTemps, 3, ref iBlock));
            Console.WriteLine("Temps (block) = {0}, sum {1}", string.Join(", ", iBlock), iBlock.Sum());

            string[] pszLabels = { "Speed", "Temps" };
            int[] iRandom = { 1600, 31, 32, 33 };
            int[] iBack = new int[4];
            Check("WriteDeviceRandom Speed, Temps", dot.WriteDeviceRandom(ref pszLabels, 4, ref iRandom));
            Check("ReadDeviceRandom Speed, Temps", dot.ReadDeviceRandom(ref pszLabels, 4, ref iBack));
            Console.WriteLine("Speed, Temps (random) = {0}, sum {1}", string.Join(", ", iBack), iBack.Sum());

            // The CPU type
            string szCpuType = "";
            int iCpuType = 0;
            Check("GetCpuType", dot.GetCpuType(ref szCpuType, ref iCpuType));
            Console.WriteLine("CPU type = {0} (0x{1:X})", szCpuType, iCpuType);

            // Watch Alarm for the value 1, then write it
            ManualResetEvent evFired = new ManualResetEvent(false);
            dot.OnDeviceStatus += delegate (object sender, DeviceStatusEventArgs e) {
                Console.WriteLine("OnDeviceStatus: {0} = {1}, return code {2}", e.szDevice, e.lData, e.lReturnCode);
                evFired.Set();
            };
            string[] pszWatch = { "Alarm" };
            int[] iWatch = { 1 };
            string szAlarm = "Alarm";
            Check("EntryDeviceStatus Alarm", dot.EntryDeviceStatus(ref pszWatch, 1, 1, ref iWatch));
            Check("SetDevice Alarm", dot.SetDevice(ref szAlarm, 1));
            if (!evFired.WaitOne(5000)) {
                Console.WriteLine("OnDeviceStatus did not come");
            }

            // Failing calls: a label that labels.txt does not hold, an array label where a single one
            // is wanted, Open twice, and a call after Close
            string szMissing = "Missing";
            Check("GetDevice Missing", dot.GetDevice(ref szMissing, ref iSpeed));
            Check("GetDevice Temps", dot.GetDevice(ref szTemps, ref iSpeed));
            Check("Open again", dot.Open());

            Check("Close", dot.Close());
            Check("GetDevice Speed after Close", dot.GetDevice(ref szSpeed, ref iSpeed));
            return 0;
        }

        // Prints a failing call's code and its message; true when the call succeeded.
        static bool Check(string szCall, int iRet)
        {
            object message;

            if (0 == iRet) {
                return true;
            }
            new ActSupportMsgLib.ActMLSupportMsgClass().GetErrorMessage(iRet, out message);
            Console.WriteLine("{0}: 0x{1:X8} {2}", szCall, iRet, message);
            return false;
        }
    }
}
