// Tests of DotUtlType (006) on the controller stand-in and the label memory stand-in (stations 20 to 39).
using System;
using System.Collections.Generic;
using System.IO;
using ActUtlTypeLib;
using MELVIRIX.Component;
using Xunit;

public class DotUtlTypeTests
{
    const int NotOpen = unchecked((int)0xF0000004);
    /// <summary>
    /// Going by the assertions below, NoLabel comes back for a name that is not in the label file
    /// and BadLabel for a label of the wrong kind for the call, such as an array label in
    /// GetDevice.
    /// </summary>
    const int BadLabel = unchecked((int)0xF3000001);
    const int NoLabel = unchecked((int)0xF3000004);

    /// <summary>
    /// The label file sits beside the test assembly and is rewritten by the tests themselves.
    /// </summary>
    static readonly string LabelFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DotUtlTypeTests.labels.txt");

    static DotUtlTypeTests()
    {
        WriteLabels("D300", DateTime.Now);
        Environment.SetEnvironmentVariable("MXLABELMEM_FILE", LabelFile);
    }

    /// <summary>
    /// Six labels; Temps lists three devices joined by ';'. The moved argument picks Moved's
    /// device, and time becomes the file's last write time, so a test can make the labels look
    /// newer than those already read.
    /// </summary>
    static void WriteLabels(string moved, DateTime time)
    {
        File.WriteAllText(LabelFile, "Speed D100 single 10\nCounter D110 single 20\nTemps D200;D201;D202 array 10\n"
            + "Alarm M10 single 10\nFlag M20 single 1\nMoved " + moved + " single 10\n");
        File.SetLastWriteTime(LabelFile, time);
    }

    // Exposes the label cache and one translation.
    class Probe : DotUtlType
    {
        /// <summary>
        /// Count of the label translations DotUtlType has cached in m_dicLabelChangeBuff.
        /// </summary>
        public int Cached => m_dicLabelChangeBuff.Count;
        /// <summary>
        /// Returns only the result code of the translation; the device it finds is dropped.
        /// </summary>
        public int Translate(string label) { string device = ""; return localLabelToDevice(label, ref device); }
    }

    static T Opened<T>(int station) where T : DotUtlType, new()
    {
        T dot = new T { ActLogicalStationNumber = station };
        Assert.Equal(0, dot.Open());
        return dot;
    }

    // The controller behind the labels, reached by device name.
    static ActUtlTypeClass Plc(int station)
    {
        ActUtlTypeClass plc = new ActUtlTypeClass { ActLogicalStationNumber = station };
        Assert.Equal(0, plc.Open());
        return plc;
    }

    [Fact]
    public void OpenAndCloseFollowTheOpenFlag()
    {
        DotUtlType dot = Opened<DotUtlType>(20);
        string label = "Speed";
        int value = 0;
        Assert.Equal(unchecked((int)0xF0000003), dot.Open());
        Assert.Equal(0, dot.GetDevice(ref label, ref value));
        Assert.Equal(0, dot.Close());
        Assert.Equal(NotOpen, dot.Close());
        Assert.Equal(NotOpen, dot.GetDevice(ref label, ref value));
        Assert.Equal(NotOpen, dot.FreeDeviceStatus());
        Assert.Equal(0, dot.Open());
        Assert.Equal(0, dot.Close());
    }

    [Fact]
    public void ConnectAndDisconnectFollowTheConnectFlag()
    {
        DotUtlType dot = new DotUtlType { ActLogicalStationNumber = 21 };
        Assert.Equal(unchecked((int)0xF100001D), dot.Disconnect());
        Assert.Equal(0, dot.Connect());
        Assert.Equal(unchecked((int)0xF1000013), dot.Connect());
        Assert.Equal(0, dot.Open());
        Assert.Equal(unchecked((int)0xF1000019), dot.Disconnect());
        Assert.Equal(0, dot.Close());
        // The shared object outlives Close while connected.
        Assert.Equal(0, dot.Disconnect());
        Assert.Equal(unchecked((int)0xF100001D), dot.Disconnect());
    }

    [Fact]
    public void SingleLabelReadsAndWritesItsDevice()
    {
        DotUtlType dot = Opened<DotUtlType>(22);
        ActUtlTypeClass plc = Plc(22);
        string speed = "Speed";
        int value = 0;
        short value2 = 0;
        // Speed is D100 in the label file, so the value must turn up there.
        Assert.Equal(0, dot.SetDevice(ref speed, 1234));
        Assert.Equal(0, plc.GetDevice("D100", out value));
        Assert.Equal(1234, value);
        Assert.Equal(0, dot.SetDevice2(ref speed, -5));
        Assert.Equal(0, dot.GetDevice2(ref speed, ref value2));
        Assert.Equal(0, dot.GetDevice(ref speed, ref value));
        Assert.Equal((-5, -5), (value2, value));
    }

    [Fact]
    public void ArrayLabelBlockReadsAndWritesFromItsFirstDevice()
    {
        DotUtlType dot = Opened<DotUtlType>(23);
        ActUtlTypeClass plc = Plc(23);
        string temps = "Temps";
        int[] data = new int[3];
        short[] data2 = new short[3];
        // Temps is D200;D201;D202, and a block write starts at its first device, so 1, 2, 3 land
        // in D200 to D202.
        Assert.Equal(0, dot.WriteDeviceBlock(ref temps, 3, new[] { 1, 2, 3 }));
        Assert.Equal(0, plc.ReadDeviceBlock("D200", 3, out data[0]));
        Assert.Equal(new[] { 1, 2, 3 }, data);
        Assert.Equal(0, dot.WriteDeviceBlock2(ref temps, 3, new short[] { 4, 5, 6 }));
        Assert.Equal(0, dot.ReadDeviceBlock2(ref temps, 3, ref data2));
        Assert.Equal(0, dot.ReadDeviceBlock(ref temps, 3, ref data));
        Assert.Equal(new short[] { 4, 5, 6 }, data2);
        Assert.Equal(new[] { 4, 5, 6 }, data);
    }

    [Fact]
    public void RandomCallsTakeEveryDeviceOfEachLabel()
    {
        DotUtlType dot = Opened<DotUtlType>(24);
        // Each label takes all of its devices, so two labels give four points: 10 goes to D100
        // (Speed) and 20, 30, 40 to D200, D201, D202 (Temps).
        string[] labels = { "Speed", "Temps" };
        string temps = "Temps", speed = "Speed";
        int[] data = { 10, 20, 30, 40 };
        short[] data2 = new short[4];
        Assert.Equal(0, dot.WriteDeviceRandom(ref labels, 4, ref data));
        Assert.Equal(0, dot.ReadDeviceRandom2(ref labels, 4, ref data2));
        Assert.Equal(new short[] { 10, 20, 30, 40 }, data2);
        data2 = new short[] { 7, 8, 9 };
        Assert.Equal(0, dot.WriteDeviceRandom2(ref temps, 3, ref data2));
        // Only three elements are read, so data becomes 7, 8, 9 and keeps 40 from before.
        Assert.Equal(0, dot.ReadDeviceRandom(ref temps, 3, ref data));
        Assert.Equal(new[] { 7, 8, 9, 40 }, data);
        int[] one = { 11 };
        Assert.Equal(0, dot.WriteDeviceRandom(ref speed, 1, ref one));
        Assert.Equal(0, dot.ReadDeviceRandom2(ref speed, 1, ref data2));
        Assert.Equal(11, data2[0]);
        data2[0] = 12;
        // A size of 1 takes only the first device of the list, D100, so 12 replaces 11 and Temps
        // keeps 7, 8, 9.
        Assert.Equal(0, dot.WriteDeviceRandom2(ref labels, 1, ref data2));
        Assert.Equal(0, dot.ReadDeviceRandom(ref labels, 4, ref data));
        Assert.Equal(new[] { 12, 7, 8, 9 }, data);
    }

    [Fact]
    public void CpuTypeIsRead()
    {
        DotUtlType dot = Opened<DotUtlType>(25);
        string name = "";
        int code = 0;
        Assert.Equal(0, dot.GetCpuType(ref name, ref code));
        Assert.NotEqual("", name);
    }

    [Fact]
    public void ClockReadsWhatWasSet()
    {
        DotUtlType dot = Opened<DotUtlType>(26);
        short y = 0, mo = 0, d = 0, w = 0, h = 0, mi = 0, s = 0;
        Assert.Equal(0, dot.SetClockData(2024, 2, 29, 4, 13, 14, 15));
        Assert.Equal(0, dot.GetClockData(ref y, ref mo, ref d, ref w, ref h, ref mi, ref s));
        Assert.Equal((2024, 2, 29, 4, 13, 14), (y, mo, d, w, h, mi));
    }

    [Fact]
    public void BufferReadsWhatWasWritten()
    {
        DotUtlType dot = Opened<DotUtlType>(27);
        short[] data = new short[3];
        // Start I/O 0x10 and address 5 with size 3 reach buffer words \G5 to \G7 of that unit.
        Assert.Equal(0, dot.WriteBuffer(0x10, 5, 3, new short[] { 7, 8, 9 }));
        Assert.Equal(0, dot.ReadBuffer(0x10, 5, 3, ref data));
        Assert.Equal(new short[] { 7, 8, 9 }, data);
    }

    [Fact]
    public void CpuStatusIsSetAndItsCodeHandedOn()
    {
        DotUtlType dot = Opened<DotUtlType>(28);
        Assert.Equal(0, dot.SetCpuStatus(1));
        Assert.NotEqual(0, dot.SetCpuStatus(3));
    }

    [Fact]
    public void WatchedLabelRaisesOnDeviceStatusUntilFreed()
    {
        DotUtlType dot = Opened<DotUtlType>(29);
        List<DeviceStatusEventArgs> events = new List<DeviceStatusEventArgs>();
        dot.OnDeviceStatus += (sender, e) => events.Add(new DeviceStatusEventArgs { szDevice = e.szDevice, lData = e.lData, lReturnCode = e.lReturnCode });
        string[] watch = { "Alarm" };
        int[] value = { 1 };
        string alarm = "Alarm", speed = "Speed";
        Assert.Equal(0, dot.EntryDeviceStatus(ref watch, 1, 1, ref value));
        // Neither an unwatched label nor the watched one left at a value other than the registered
        // 1 may raise the event.
        Assert.Equal(0, dot.SetDevice(ref speed, 1));
        Assert.Equal(0, dot.SetDevice(ref alarm, 0));
        Assert.Empty(events);
        Assert.Equal(0, dot.SetDevice(ref alarm, 1));
        Assert.Equal(("Alarm", 1, 0), (Assert.Single(events).szDevice, events[0].lData, events[0].lReturnCode));
        // After the watch is freed, writing the registered value again adds no event.
        Assert.Equal(0, dot.FreeDeviceStatus());
        Assert.Equal(0, dot.SetDevice(ref alarm, 1));
        Assert.Single(events);
    }

    [Fact]
    public void LabelTranslationGivesDotUtlTypesCodes()
    {
        DotUtlType dot = Opened<DotUtlType>(30);
        string missing = "Missing", temps = "Temps", speed = "Speed";
        string[] list = { "Speed", "Missing" }, array = { "Temps" }, bit = { "Flag" };
        int value = 0;
        int[] data = new int[4];
        Assert.Equal(NoLabel, dot.GetDevice(ref missing, ref value));
        Assert.Equal(NoLabel, dot.ReadDeviceRandom(ref list, 2, ref data));
        Assert.Equal(BadLabel, dot.GetDevice(ref temps, ref value));
        Assert.Equal(BadLabel, dot.ReadDeviceBlock(ref speed, 1, ref data));
        Assert.Equal(BadLabel, dot.EntryDeviceStatus(ref array, 1, 1, ref data));
        Assert.Equal(BadLabel, dot.EntryDeviceStatus(ref bit, 1, 1, ref data));
        // Once cached, an array label is still refused where a single one is wanted.
        Assert.Equal(0, dot.ReadDeviceBlock(ref temps, 3, ref data));
        Assert.Equal(BadLabel, dot.GetDevice(ref temps, ref value));
    }

    [Fact]
    public void LabelCacheIsClearedOnOpenAndClose()
    {
        // Only Connect, no Open: translation still succeeds here and adds one entry to the cache,
        // which Open then empties; the entry made after Open is gone again after Close.
        Probe dot = new Probe { ActLogicalStationNumber = 31 };
        Assert.Equal(0, dot.Connect());
        Assert.Equal(0, dot.Translate("Speed"));
        Assert.Equal(1, dot.Cached);
        Assert.Equal(0, dot.Open());
        Assert.Equal(0, dot.Cached);
        Assert.Equal(0, dot.Translate("Speed"));
        Assert.Equal(0, dot.Close());
        Assert.Equal(0, dot.Cached);
    }

    [Fact]
    public void LabelCacheIsClearedWhenTheLabelsAreNewer()
    {
        // Moved starts on D300, so the first read gives 300 and caches that translation.
        DotUtlType dot = Opened<DotUtlType>(32);
        ActUtlTypeClass plc = Plc(32);
        string moved = "Moved";
        int value = 0;
        Assert.Equal(0, plc.SetDevice("D300", 300));
        Assert.Equal(0, plc.SetDevice("D301", 301));
        Assert.Equal(0, dot.GetDevice(ref moved, ref value));
        Assert.Equal(300, value);
        try {
            // The file now puts Moved on D301 and is stamped a minute ahead; reading 301 shows the
            // newer file cleared the cache.
            WriteLabels("D301", DateTime.Now.AddMinutes(1));
            Assert.Equal(0, dot.GetDevice(ref moved, ref value));
            Assert.Equal(301, value);
        }
        finally {
            // Restores D300 with a stamp two minutes ahead, newer again than the one-minute stamp,
            // so the restored labels are not taken as older than the moved ones.
            WriteLabels("D300", DateTime.Now.AddMinutes(2));
        }
    }
}
