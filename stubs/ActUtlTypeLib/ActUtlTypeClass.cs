// Stand-in for ActUtlTypeLib.ActUtlTypeClass, the communication server of a programmable controller,
// and for the controller behind it: there is neither on this machine. A plain managed class with the
// members its callers use. Each logical station number has one controller in memory, shared by every
// object of the process: device points, buffer memory, a clock and a run/stop/pause status.
// Device names are a prefix and a number: word devices D, R and W, bit devices M, X and Y (0 or 1);
// X, Y and W are numbered in hex. Every point holds one 16-bit word: the 16-bit variants (the "2"
// methods) take and give it as it is, the 32-bit ones write its low 16 bits and read it sign-extended.
// The return codes are this stand-in's own; stubs/native/ole32_actsupportmsg.c has their messages.
// Watched devices (EntryDeviceStatus) are checked whenever a point is written, so the monitor cycle is
// not needed: OnDeviceStatus is raised for each watched device that a write leaves at its registered value.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace ActUtlTypeLib
{
    public delegate void DeviceStatusEventHandler(string szDevice, int lData, int lReturnCode);

    public class ActUtlTypeClass
    {
        // Already open and not open: the codes DotUtlType itself gives for the same cases.
        const int ErrAlreadyOpen = unchecked((int)0xF0000003);
        const int ErrNotOpen = unchecked((int)0xF0000004);
        const int ErrDevice = 0x0A000001;
        const int ErrSize = 0x0A000002;
        const int ErrClock = 0x0A000003;
        const int ErrStatus = 0x0A000004;
        // Connected twice and not connected: DotUtlType's own codes too.
        const int ErrAlreadyConnected = unchecked((int)0xF1000013);
        const int ErrNotConnected = unchecked((int)0xF100001D);

        class Controller
        {
            // Device points by prefix and decimal number ("D100", "X31"), buffer words as "U<start I/O>\G<address>".
            public readonly Dictionary<string, short> Points = new Dictionary<string, short>();
            public TimeSpan ClockOffset;
            public int Status;
            public readonly List<Watch> Watches = new List<Watch>();
        }

        class Watch
        {
            public ActUtlTypeClass Owner;
            public string Key, Device;
            public int Value;
        }

        static readonly Dictionary<int, Controller> Stations = new Dictionary<int, Controller>();

        // The controller of the open link; null while closed.
        Controller plc;

        public int ActLogicalStationNumber { get; set; }

        public string ActPassword { get; set; }

        public event DeviceStatusEventHandler OnDeviceStatus;

        // Connect and Disconnect track the connection alone; the devices need Open.
        bool connected;

        public int Connect()
        {
            if (connected)
                return ErrAlreadyConnected;
            connected = true;
            return 0;
        }

        public int Disconnect()
        {
            if (!connected)
                return ErrNotConnected;
            connected = false;
            return 0;
        }

        public int Open()
        {
            if (plc != null)
                return ErrAlreadyOpen;
            lock (Stations)
                if (!Stations.TryGetValue(ActLogicalStationNumber, out plc))
                    Stations.Add(ActLogicalStationNumber, plc = new Controller());
            return 0;
        }

        public int Close()
        {
            if (plc == null)
                return ErrNotOpen;
            FreeDeviceStatus();
            plc = null;
            return 0;
        }

        public unsafe int ReadDeviceRandom2(string szDeviceList, int lSize, out short lpsData)
        {
            lpsData = 0;
            fixed (short* p = &lpsData)
                return Transfer(Devices(szDeviceList, lSize, false, out string[] keys), keys, p, null, false);
        }

        public unsafe int WriteDeviceRandom2(string szDeviceList, int lSize, ref short lpsData)
        {
            fixed (short* p = &lpsData)
                return Transfer(Devices(szDeviceList, lSize, false, out string[] keys), keys, p, null, true);
        }

        public unsafe int ReadDeviceBlock2(string szDevice, int lSize, out short lpsData)
        {
            lpsData = 0;
            fixed (short* p = &lpsData)
                return Transfer(Devices(szDevice, lSize, true, out string[] keys), keys, p, null, false);
        }

        public unsafe int WriteDeviceBlock2(string szDevice, int lSize, ref short lpsData)
        {
            fixed (short* p = &lpsData)
                return Transfer(Devices(szDevice, lSize, true, out string[] keys), keys, p, null, true);
        }

        public unsafe int ReadDeviceRandom(string szDeviceList, int lSize, out int lplData)
        {
            lplData = 0;
            fixed (int* p = &lplData)
                return Transfer(Devices(szDeviceList, lSize, false, out string[] keys), keys, null, p, false);
        }

        public unsafe int WriteDeviceRandom(string szDeviceList, int lSize, ref int lplData)
        {
            fixed (int* p = &lplData)
                return Transfer(Devices(szDeviceList, lSize, false, out string[] keys), keys, null, p, true);
        }

        public unsafe int ReadDeviceBlock(string szDevice, int lSize, out int lplData)
        {
            lplData = 0;
            fixed (int* p = &lplData)
                return Transfer(Devices(szDevice, lSize, true, out string[] keys), keys, null, p, false);
        }

        public unsafe int WriteDeviceBlock(string szDevice, int lSize, ref int lplData)
        {
            fixed (int* p = &lplData)
                return Transfer(Devices(szDevice, lSize, true, out string[] keys), keys, null, p, true);
        }

        public unsafe int GetDevice2(string szDevice, out short lpsData)
        {
            lpsData = 0;
            fixed (short* p = &lpsData)
                return Transfer(Devices(szDevice, 1, true, out string[] keys), keys, p, null, false);
        }

        public unsafe int SetDevice2(string szDevice, short sData)
        {
            return Transfer(Devices(szDevice, 1, true, out string[] keys), keys, &sData, null, true);
        }

        public unsafe int GetDevice(string szDevice, out int lplData)
        {
            lplData = 0;
            fixed (int* p = &lplData)
                return Transfer(Devices(szDevice, 1, true, out string[] keys), keys, null, p, false);
        }

        public unsafe int SetDevice(string szDevice, int lData)
        {
            return Transfer(Devices(szDevice, 1, true, out string[] keys), keys, null, &lData, true);
        }

        // Watches the "\n"-separated devices for the values from lplData on, in place of any earlier watch.
        public unsafe int EntryDeviceStatus(string szDeviceList, int lSize, int lMonitorCycle, ref int lplData)
        {
            int iRet = Devices(szDeviceList, lSize, false, out string[] keys);
            if (iRet != 0)
                return iRet;
            FreeDeviceStatus();
            string[] names = szDeviceList.Split('\n');
            fixed (int* p = &lplData)
                for (int i = 0; i < lSize; i++)
                    plc.Watches.Add(new Watch { Owner = this, Key = keys[i], Device = names[i], Value = p[i] });
            return 0;
        }

        public int FreeDeviceStatus()
        {
            if (plc == null)
                return ErrNotOpen;
            plc.Watches.RemoveAll(w => w.Owner == this);
            return 0;
        }

        public unsafe int ReadBuffer(int lStartIO, int lAddress, int lSize, out short lpsData)
        {
            lpsData = 0;
            fixed (short* p = &lpsData)
                return Transfer(Buffer(lStartIO, lAddress, lSize, out string[] keys), keys, p, null, false);
        }

        public unsafe int WriteBuffer(int lStartIO, int lAddress, int lSize, ref short lpsData)
        {
            fixed (short* p = &lpsData)
                return Transfer(Buffer(lStartIO, lAddress, lSize, out string[] keys), keys, p, null, true);
        }

        public int GetCpuType(out string szCpuName, out int lplCpuCode)
        {
            szCpuName = "";
            lplCpuCode = 0;
            if (plc == null)
                return ErrNotOpen;
            szCpuName = "STANDIN-CPU";
            lplCpuCode = 0x0A00;
            return 0;
        }

        // 0 run, 1 stop, 2 pause.
        public int SetCpuStatus(int lOperation)
        {
            if (plc == null)
                return ErrNotOpen;
            if (lOperation < 0 || lOperation > 2)
                return ErrStatus;
            plc.Status = lOperation;
            return 0;
        }

        // The clock runs from the time last set; the day of the week (0 Sunday to 6) follows the date.
        public int GetClockData(out short lpsYear, out short lpsMonth, out short lpsDay, out short lpsDayOfWeek, out short lpsHour, out short lpsMinute, out short lpsSecond)
        {
            DateTime t = DateTime.Now + (plc == null ? TimeSpan.Zero : plc.ClockOffset);
            lpsYear = (short)t.Year;
            lpsMonth = (short)t.Month;
            lpsDay = (short)t.Day;
            lpsDayOfWeek = (short)t.DayOfWeek;
            lpsHour = (short)t.Hour;
            lpsMinute = (short)t.Minute;
            lpsSecond = (short)t.Second;
            return plc == null ? ErrNotOpen : 0;
        }

        public int SetClockData(short sYear, short sMonth, short sDay, short sDayOfWeek, short sHour, short sMinute, short sSecond)
        {
            if (plc == null)
                return ErrNotOpen;
            if (sDayOfWeek < 0 || sDayOfWeek > 6 || sYear < 1 || sYear > 9999 || sMonth < 1 || sMonth > 12 || sDay < 1 || sDay > DateTime.DaysInMonth(sYear, sMonth)
                || sHour < 0 || sHour > 23 || sMinute < 0 || sMinute > 59 || sSecond < 0 || sSecond > 59)
                return ErrClock;
            plc.ClockOffset = new DateTime(sYear, sMonth, sDay, sHour, sMinute, sSecond) - DateTime.Now;
            return 0;
        }

        // The points of a call: for a block, lSize consecutive numbers from the first device; else the first
        // lSize names of the "\n"-separated list (a trailing "\n" is allowed).
        int Devices(string szDevice, int lSize, bool block, out string[] keys)
        {
            keys = null;
            if (plc == null)
                return ErrNotOpen;
            if (lSize <= 0)
                return ErrSize;
            string[] names = szDevice.Split('\n');
            keys = new string[lSize];
            for (int i = 0; i < lSize; i++)
            {
                string name = block ? szDevice : i < names.Length ? names[i] : "";
                char prefix = name.Length > 1 ? char.ToUpperInvariant(name[0]) : ' ';
                NumberStyles style = "XYW".IndexOf(prefix) >= 0 ? NumberStyles.AllowHexSpecifier : NumberStyles.None;
                if ("DRWMXY".IndexOf(prefix) < 0 || !int.TryParse(name.Substring(1), style, CultureInfo.InvariantCulture, out int number))
                    return ErrDevice;
                keys[i] = prefix.ToString() + (block ? number + i : number);
            }
            return 0;
        }

        int Buffer(int lStartIO, int lAddress, int lSize, out string[] keys)
        {
            keys = null;
            if (plc == null)
                return ErrNotOpen;
            if (lSize <= 0)
                return ErrSize;
            keys = new string[lSize];
            for (int i = 0; i < lSize; i++)
                keys[i] = "U" + lStartIO + "\\G" + (lAddress + i);
            return 0;
        }

        // Reads the points into, or writes them from, the caller's 16-bit (ps) or 32-bit (pl) elements.
        unsafe int Transfer(int iRet, string[] keys, short* ps, int* pl, bool write)
        {
            for (int i = 0; iRet == 0 && i < keys.Length; i++)
            {
                if (write)
                    Write(keys[i], ps != null ? ps[i] : (short)pl[i]);
                else
                {
                    plc.Points.TryGetValue(keys[i], out short value);
                    if (ps != null)
                        ps[i] = value;
                    else
                        pl[i] = value;
                }
            }
            return iRet;
        }

        // Every write of a point goes through here.
        void Write(string key, short value)
        {
            plc.Points[key] = "MXY".IndexOf(key[0]) >= 0 ? (short)(value & 1) : value;
            foreach (Watch w in plc.Watches.ToArray())
                if (w.Key == key && w.Value == plc.Points[key])
                    w.Owner.OnDeviceStatus?.Invoke(w.Device, w.Value, 0);
        }
    }
}
