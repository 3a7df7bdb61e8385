/*
 * Drives Form1 through its private controls, found by reflection: each test fills text boxes,
 * clicks buttons and reads the return-code box. Run builds and shows the form on its own STA
 * thread and rethrows any failure on the test thread. Driver.Click arms a short WinForms timer
 * before each click, so a modal message box that the click handler opens is closed from inside its
 * own message loop and counted. Each test that opens a link uses a different station number, and
 * most checks compare txt_ReturnCode with Ok.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Sample_References;
using Xunit;

// Form1 (001) driven through its own boxes and buttons, on the controller and message server stand-ins.
// Stations 1 to 19 are this file's.
public class Form1Tests
{
    /// <summary>
    /// Success text of the return-code box; a refused click leaves that box empty instead.
    /// </summary>
    const string Ok = "0x00000000 [HEX]";

    sealed class Driver
    {
        public readonly Form1 Form;
        /// <summary>
        /// The count builds up over every click of one Driver, so a test asserts the running total
        /// at its end.
        /// </summary>
        public int Boxes; // modal message boxes shown (and closed) so far

        public Driver(Form1 form) { Form = form; }

        /// <summary>
        /// Reads a private instance field of Form1 by name; a misspelt name makes GetField return
        /// null, and the GetValue call then throws NullReferenceException.
        /// </summary>
        Control C(string name) => (Control)typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);

        /// <summary>
        /// Reads or writes the Text of the named control; for a multiline box that is all lines
        /// joined.
        /// </summary>
        public string this[string box] { get => C(box).Text; set => C(box).Text = value; }
        /// <summary>
        /// Gets or sets the lines of a multiline TextBox, for boxes that take one value per line.
        /// </summary>
        public string[] Lines(string box) => ((TextBox)C(box)).Lines;
        public void Lines(string box, params string[] lines) => ((TextBox)C(box)).Lines = lines;
        public bool Enabled(string name) => C(name).Enabled;

        // Clicks a button; a message box that the click shows is closed and counted.
        public string Click(string button)
        {
            // The timer must be running before the click, because PerformClick does not return
            // while a modal box is up; the box's message loop still dispatches this thread's timer
            // ticks.
            using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    // ToArray takes a copy because closing a form changes OpenForms; a tick with
                    // only Form1 open does nothing, and forms owned by another thread are skipped.
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                        if (f != Form && !f.InvokeRequired) { f.Close(); Boxes++; }
                };
                timer.Start();
                ((Button)C(button)).PerformClick();
            }
            // Read after the click has finished, so an empty result means no code was written.
            return this["txt_ReturnCode"];
        }

        public void Open(int station)
        {
            this["txt_LogicalStationNumber"] = station.ToString();
            // Asserting here makes every later step of a test rely on an open link.
            Assert.Equal(Ok, Click("btn_Open"));
        }
    }

    // Runs a test with Form1 shown, as the program shows it, on a thread of its own.
    static void Run(Action<Driver> test)
    {
        Exception error = null;
        var thread = new Thread(() =>
        {
            using (var form = new Form1())
            {
                form.Show();
                // The exception is kept, not left unhandled, because an unhandled exception on
                // this thread would end the test process instead of failing the test.
                try { test(new Driver(form)); }
                catch (Exception e) { error = e; }
                form.Close();
            }
        });
        // Windows Forms controls and modal dialogs need a single-threaded apartment, and this must
        // be set before Start.
        thread.SetApartmentState(ApartmentState.STA);
        thread.Start();
        thread.Join();
        if (error != null)
            ExceptionDispatchInfo.Capture(error).Throw();
    }

    [Fact]
    public void Open_locks_the_station_number_and_Close_frees_it() => Run(d =>
    {
        d.Open(1);
        Assert.False(d.Enabled("txt_LogicalStationNumber"));
        // A second Open on an already open link is expected to fail, while the station box stays
        // disabled.
        Assert.NotEqual(Ok, d.Click("btn_Open"));
        Assert.Equal(Ok, d.Click("btn_Close"));
        Assert.True(d.Enabled("txt_LogicalStationNumber"));
        Assert.Equal(0, d.Boxes);
    });

    [Fact]
    public void Process_box_shows_the_process_width() => Run(d => Assert.Equal("64bit", d["txt_Process"]));

    [Fact]
    public void Random_writes_are_read_back_in_16_and_32_bits() => Run(d =>
    {
        d.Open(2);
        // Three devices get one value each; the read button reads them back through the same name
        // and size boxes.
        d.Lines("txt_DeviceNameRandom", "D10", "M3", "X1F");
        d["txt_DeviceSizeRandom"] = "3";
        d.Lines("txt_DeviceDataRandom", "-12", "1", "1");
        Assert.Equal(Ok, d.Click("btn_WriteDeviceRandom2"));
        // The average-time box must hold a whole number followed by ms.
        Assert.Matches("^[0-9]+ms$", d["txt_AverageTime"]);
        Assert.Equal(Ok, d.Click("btn_ReadDeviceRandom"));
        Assert.Equal(new[] { "-12", "1", "1" }, d.Lines("txt_Data"));
        // Only two data lines for a size of three: the test expects the third device, 1 before, to
        // read back as 0.
        d.Lines("txt_DeviceDataRandom", "30000", "0");
        Assert.Equal(Ok, d.Click("btn_WriteDeviceRandom"));
        Assert.Equal(Ok, d.Click("btn_ReadDeviceRandom2"));
        Assert.Equal(new[] { "30000", "0", "0" }, d.Lines("txt_Data"));
    });

    [Fact]
    public void Block_writes_step_through_consecutive_devices() => Run(d =>
    {
        d.Open(3);
        d["txt_DeviceNameBlock"] = "D100";
        d["txt_DeviceSizeBlock"] = "3";
        d.Lines("txt_DeviceDataBlock", "7", "8", "9");
        // Writes 7, 8, 9 to D100, D101 and D102, so reading two words from D101 gives 8 and 9.
        Assert.Equal(Ok, d.Click("btn_WriteDeviceBlock2"));
        d["txt_DeviceNameBlock"] = "D101";
        d["txt_DeviceSizeBlock"] = "2";
        Assert.Equal(Ok, d.Click("btn_ReadDeviceBlock"));
        Assert.Equal(new[] { "8", "9" }, d.Lines("txt_Data"));
        // One line for a size of two: D101 is expected to read -1 and D102 to read 0.
        d.Lines("txt_DeviceDataBlock", "-1");
        Assert.Equal(Ok, d.Click("btn_WriteDeviceBlock"));
        Assert.Equal(Ok, d.Click("btn_ReadDeviceBlock2"));
        Assert.Equal(new[] { "-1", "0" }, d.Lines("txt_Data"));
    });

    [Fact]
    public void Single_devices_are_set_and_got() => Run(d =>
    {
        d.Open(4);
        d["txt_DeviceNameSet"] = "R5";
        d["txt_DeviceDataSet"] = "42";
        Assert.Equal(Ok, d.Click("btn_SetDevice2"));
        Assert.Equal(Ok, d.Click("btn_GetDevice"));
        Assert.Equal("42", d["txt_Data"]);
        d["txt_DeviceDataSet"] = "-7";
        Assert.Equal(Ok, d.Click("btn_SetDevice"));
        Assert.Equal(Ok, d.Click("btn_GetDevice2"));
        Assert.Equal("-7", d["txt_Data"]);
        // An int beyond 16 bits is written too; the word device keeps its low 16 bits.
        d["txt_DeviceDataSet"] = "40000";
        Assert.Equal(Ok, d.Click("btn_SetDevice"));
        Assert.Equal(Ok, d.Click("btn_GetDevice2"));
        // 40000 minus 65536 is -25536: the low 16 bits read back as a signed word.
        Assert.Equal("-25536", d["txt_Data"]);
    });

    [Fact]
    public void Buffer_addresses_in_hex_and_decimal_meet() => Run(d =>
    {
        d.Open(5);
        // 0x10 is 16 and 0X20 is 32, so both prefix cases are read as hex; reading two words from
        // 33 gives the second value written and the unwritten word after it.
        d["txt_IOAddress"] = "0x10";
        d["txt_BufferAddress"] = "0X20";
        d["txt_BufferSize"] = "3";
        d.Lines("txt_BufferData", "5", "6");
        Assert.Equal(Ok, d.Click("btn_WriteBuffer"));
        d["txt_IOAddress"] = "16";
        d["txt_BufferAddress"] = "33";
        d["txt_BufferSize"] = "2";
        Assert.Equal(Ok, d.Click("btn_ReadBuffer"));
        Assert.Equal(new[] { "6", "0" }, d.Lines("txt_Data"));
    });

    [Fact]
    public void Cpu_type_and_status() => Run(d =>
    {
        d.Open(6);
        Assert.Equal(Ok, d.Click("btn_GetCpuType"));
        // The test expects exactly two lines: the type name and its code.
        Assert.Equal(new[] { "STANDIN-CPU", "0x00000A00" }, d.Lines("txt_Data"));
        d["txt_Status"] = "1";
        Assert.Equal(Ok, d.Click("btn_SetCpuStatus"));
        d["txt_Status"] = "3";
        // Status 3 is expected to be refused with a code other than Ok.
        Assert.NotEqual(Ok, d.Click("btn_SetCpuStatus"));
    });

    [Fact]
    public void Clock_set_is_read_back() => Run(d =>
    {
        d.Open(7);
        foreach (var (box, text) in new[] { ("txt_Year", "2030"), ("txt_Month", "6"), ("txt_Day", "15"), ("txt_Week", "6"), ("txt_Hour", "12"), ("txt_min", "30"), ("txt_sec", "0") })
            d[box] = text;
        Assert.Equal(Ok, d.Click("btn_SetClockData"));
        Assert.Equal(Ok, d.Click("btn_GetClockData"));
        // Take(6) leaves out any lines after the minute, so the seconds are not compared.
        Assert.Equal(new[] { "Year:2030", "Mon:6", "Day:15", "Week:6", "Hour:12", "Min:30" }, d.Lines("txt_Data").Take(6));
        d["txt_Year"] = "70000";
        // A year of 70000 is refused at a message box, before any code is written.
        Assert.Equal("", d.Click("btn_SetClockData"));
        Assert.Equal(1, d.Boxes);
    });

    [Fact]
    public void Error_message_of_a_returned_code() => Run(d =>
    {
        // Close without a prior Open is expected to return this code and to leave the station box
        // enabled.
        Assert.Equal("0xf0000004 [HEX]", d.Click("btn_Close"));
        Assert.True(d.Enabled("txt_LogicalStationNumber"));
        d["txt_GetErrorMessage"] = "0xf0000004";
        Assert.Equal(Ok, d.Click("btn_GetErrorMessage"));
        Assert.Equal("The link is not open.", d["txt_Data"]);
        d["txt_GetErrorMessage"] = "0x12345678";
        Assert.NotEqual(Ok, d.Click("btn_GetErrorMessage"));
        // An unknown code is expected to fail and to leave the data box empty.
        Assert.Equal("", d["txt_Data"]);
    });

    [Fact]
    public void A_failed_read_shows_its_code_and_no_data() => Run(d =>
    {
        d.Lines("txt_DeviceNameRandom", "D0");
        d["txt_DeviceSizeRandom"] = "1";
        // No link was opened, so the read is expected to fail and show no data.
        Assert.Equal("0xf0000004 [HEX]", d.Click("btn_ReadDeviceRandom2"));
        Assert.Equal("", d["txt_Data"]);
    });

    // A bad or empty number stops the click at a message box, before anything reaches the controller.
    [Theory]
    [InlineData("txt_LogicalStationNumber", "abc", "btn_Open")]
    [InlineData("txt_LogicalStationNumber", "0xZZ", "btn_Open")]
    [InlineData("txt_DeviceSizeRandom", "", "btn_WriteDeviceRandom2")]
    [InlineData("txt_RetryCount", "", "btn_WriteDeviceRandom")]
    public void A_bad_number_is_refused(string box, string text, string button) => Run(d =>
    {
        // A valid device name and size are filled in first, so only the box under test is bad; the
        // station box staying enabled shows that no link opened.
        d.Lines("txt_DeviceNameRandom", "D0");
        d["txt_DeviceSizeRandom"] = "1";
        d[box] = text;
        Assert.Equal("", d.Click(button));
        Assert.Equal(1, d.Boxes);
        Assert.True(d.Enabled("txt_LogicalStationNumber"));
    });

    // A data line out of range, or beyond the size, stops the write: the device keeps its value.
    [Theory]
    [InlineData("40000", "btn_SetDevice2")]
    [InlineData("3000000000", "btn_SetDevice")]
    [InlineData("1|2", "btn_SetDevice2")]
    [InlineData("x", "btn_SetDevice")]
    public void A_data_line_out_of_range_is_refused(string text, string button) => Run(d =>
    {
        // The value 5 is written first, so a refused write shows up as 5 on read-back. 3000000000
        // is past int range, while 40000 is refused only by the button that the case pairs with
        // it.
        d.Open(8);
        d["txt_DeviceNameSet"] = "D1";
        d["txt_DeviceDataSet"] = "5";
        Assert.Equal(Ok, d.Click("btn_SetDevice2"));
        // The bar splits one case into several lines: "1|2" gives two data lines for a single
        // device.
        d.Lines("txt_DeviceDataSet", text.Split('|'));
        Assert.Equal("", d.Click(button));
        Assert.Equal(1, d.Boxes);
        Assert.Equal(Ok, d.Click("btn_GetDevice2"));
        Assert.Equal("5", d["txt_Data"]);
    });
}
