/*
 * Drives a Windows Forms test panel for two COM objects: a utility object that opens a connection
 * by logical station number and reads or writes device values, buffers, CPU type, status and
 * clock, and a message object that turns an error code into text. Each button handler follows one
 * pattern: it calls ClearDisplay, parses its input boxes through GetIntValue, GetShortArray or
 * GetIntArray, then calls the COM method inside a try while timing it with the timer resolution
 * raised to 1 ms. It then shows the hex return code and, on a zero code, the values read. Open and
 * Close bracket the connection and switch whether the station number box can be edited. The retry
 * box sets how many times most calls repeat, and the shown time is the mean per call.
 */
#pragma warning disable 1591

using System;
using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace Sample_References
{
        public partial class Form1 : System.Windows.Forms.Form
    {
            /// <summary>
            /// Hooks the Load and FormClosed handlers before InitializeComponent builds the
            /// controls and wires each button's Click. Load only fires when the form is shown, so
            /// both COM objects exist before any click can reach a handler.
            /// </summary>
            public Form1()
        {
            FormClosed += new System.Windows.Forms.FormClosedEventHandler(frm_Sample_References_Closed);
            Load += new System.EventHandler(frm_Sample_References_Load);
            InitializeComponent();
        }
        
        /// <summary>
        /// Creates the two COM objects that the button handlers use, then reports the process
        /// bitness from the pointer size: 4 bytes means 32-bit and 8 means 64-bit. Any other size
        /// leaves the box empty.
        /// </summary>
        private void frm_Sample_References_Load(object sender, EventArgs e)
        {
            // One instance is kept in a field so that Open, the device calls and Close all act on
            // the same object.
            com_ReferencesUtlType = new ActUtlTypeLib.ActUtlTypeClass();
            com_ReferencesMsg = new ActSupportMsgLib.ActSupportMsgClass();
            // Show whether the process is 32-bit or 64-bit.
            if (IntPtr.Size == 4)
            {
                // Process is 32-bit.
                txt_Process.Text = "32bit";
            }
            else if (IntPtr.Size == 8)
            {
                // Process is 64-bit.
                 txt_Process.Text = "64bit";
            }
        }
        /// <summary>
        /// Sets the logical station number on the utility object and opens it. The hex return code
        /// is written only when no exception escapes, and a parse failure returns early with the
        /// code box left blank by ClearDisplay.
        /// </summary>
        private void btn_Open_Click(System.Object sender, System.EventArgs e)
        {
            int iRetCode;
            int iLogicalStationNumber = default(int);
            ClearDisplay();
            try
            {
                // Number between 0 and 255. Number between 0 and 255 converted from hexadecimal to decimal with "0x" (0 to ff) is enabled.
                if (GetIntValue(txt_LogicalStationNumber, ref iLogicalStationNumber) == false)
                {
                    return;
                }
                // Assigned ahead of Open on the same object; the text "0x1F" reaches here as 31.
                com_ReferencesUtlType.ActLogicalStationNumber = iLogicalStationNumber;
                // Open communications (Establish connection)
                iRetCode = com_ReferencesUtlType.Open();
                // A zero return code counts as success throughout this form. Any other value
                // leaves the station box editable, so the number can be corrected and Open tried
                // again.
                if (iRetCode == 0)
                {
                    // The station number setting is disabled when it opens normally.
                    txt_LogicalStationNumber.Enabled = false;
                }
            }
            catch (System.Exception exp)
            {
                // The return code box stays blank on an exception, since the early return skips
                // the formatting below.
                MessageBox.Show(exp.Message, this.Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Show the return value in hexadecimal format.
            txt_ReturnCode.Text = string.Format("0x{0:x8} [HEX]", iRetCode);
        }
        /// <summary>
        /// Closes through the utility object and, on a zero code, re-enables the station number box
        /// that a successful Open disabled. Together the two handlers keep that box locked while a
        /// connection opened here is still open.
        /// </summary>
        private void btn_Close_Click(System.Object sender, System.EventArgs e)
        {
            int iRetCode;
            ClearDisplay();
            try
            {
                iRetCode = com_ReferencesUtlType.Close();
                if (iRetCode == 0)
                {
                    // You can change the station number to be set when the communications port opens normally.
                    txt_LogicalStationNumber.Enabled = true;
                }
            }
            catch (System.Exception exp)
            {
                MessageBox.Show(exp.Message, this.Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Show the return value in hexadecimal format.
            txt_ReturnCode.Text = string.Format("0x{0:x8} [HEX]", iRetCode);
        }
        /// <summary>
        /// Reads iSize 16-bit values for the device names typed one per line, repeating the call
        /// iRetryCount times. Only the last return code and data are kept. Each parse failure
        /// returns before timing starts, so no timer period is begun without a matching end.
        /// </summary>
        private void btn_ReadDeviceRandom2_Click(System.Object sender, System.EventArgs e)
        {
            DateTime Time1, Time2;
            int i;
            int iSize, iRetCode = default(int), iRetryCount = default(int);
            short[] sarrData;
            string[] strData;
            string sDeviceName = "";
            iSize = 0;
            ClearDisplay();
            // Lines are joined with line feeds into the single string the call takes, so D0 and D1
            // typed on two lines become "D0\nD1". The box upper-cases letters as they are typed.
            sDeviceName = string.Join("\n", txt_DeviceNameRandom.Lines);
            if (GetIntValue(txt_DeviceSizeRandom, ref iSize) == false)
            {
                return;
            }
            // A size of 3 gives elements 0 to 2. Only element 0 is passed below, so this length
            // is what leaves room for all iSize values.
            sarrData = new short[iSize];
            // Parsed after the array is sized; a failure here still returns before any COM call.
            if (GetIntValue(txt_RetryCount, ref iRetryCount) == false)
            {
                return;
            }
            try
            {
                //Enable 1 millisecond performance on Windows API.
                timeBeginPeriod(1);
                // The start and end stamps bracket the whole retry loop while the 1 ms period is
                // active, so the span covers every call, not just one.
                Time1 = DateAndTime.Now;
                // Runs from 1 to iRetryCount inclusive. Each pass overwrites iRetCode and the
                // array, so only the final call's results are shown.
                for (i = 1; i <= iRetryCount; i++)
                {
                    // out on element 0 hands the call a reference to the array's first element.
                    // When the loop runs, an empty array makes this index throw, and the catch
                    // below reports it.
                    iRetCode = com_ReferencesUtlType.ReadDeviceRandom2(sDeviceName, iSize, out sarrData[0]);
                }
                Time2 = DateAndTime.Now;
                //Disable 1 millisecond performance on Windows API.
                timeEndPeriod(1);
                TimeSpan ts = Time2 - Time1;
                // Mean time per call: for example, 38 ms over 3 retries gives 12.67, which the
                // "#0ms" pattern rounds to "13ms".
                txt_AverageTime.Text = (ts.TotalMilliseconds / iRetryCount).ToString("#0ms");
            }
            catch (System.Exception exp)
            {
                // The exception skipped the timeEndPeriod call in the try, so the catch ends the 1
                // ms period itself; otherwise the raised timer resolution would stay in effect for
                // the process.
                timeEndPeriod(1);
                MessageBox.Show(exp.Message, this.Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Show the return value in hexadecimal format.
            txt_ReturnCode.Text = string.Format("0x{0:x8} [HEX]", iRetCode);
            // Values are listed only for a zero return code, one per line. On a non-zero code the
            // data box stays empty.
            if (iRetCode == 0)
            {
                strData = new string[iSize];
                // Converts each of the iSize values to decimal text; for example, -1 and 300
                // become the lines "-1" and "300".
                for (i = 0; i <= iSize - 1; i++)
                {
                    strData[i] = sarrData[i].ToString();
                }
                txt_Data.Lines = strData;
            }
        }
        /// <summary>
        /// Writes the 16-bit values typed one per line to the listed device names, repeating the
        /// write iRetryCount times with the same data and timing the loop.
        /// </summary>
        private void btn_WriteDeviceRandom2_Click(System.Object sender, System.EventArgs e)
        {
            DateTime Time1, Time2;
            int i;
            int iSize, iRetCode = default(int), iRetryCount = default(int);
            string sDeviceName = "";
            iSize = 0;
            ClearDisplay();
            sDeviceName = string.Join("\n", txt_DeviceNameRandom.Lines);
            if (GetIntValue(txt_DeviceSizeRandom, ref iSize) == false)
            {
                return;
            }
            // Sized from the size box, not from the data box, so fewer data lines than iSize leave
            // the trailing elements at 0 when the call goes out.
            short[] sarrData=new short[iSize];
            // Fails with a message when a line is not a 16-bit integer, or when there are more
            // lines than iSize, because the extra line indexes past the array.
            if (GetShortArray(txt_DeviceDataRandom, ref sarrData) == false)
            {
                return;
            }
            if (GetIntValue(txt_RetryCount, ref iRetryCount) == false)
            {
                return;
            }
            try
            {
                //Enable 1 millisecond performance on Windows API.
                timeBeginPeriod(1);
                Time1 = DateAndTime.Now;
                for (i = 1; i <= iRetryCount; i++)
                {
                    // ref on element 0 passes the array's first element by reference, and the same
                    // data goes out on every pass.
                    iRetCode = com_ReferencesUtlType.WriteDeviceRandom2(sDeviceName, iSize, ref sarrData[0]);
                }

                Time2 = DateAndTime.Now;
                //Disable 1 millisecond performance on Windows API.
                timeEndPeriod(1);
                TimeSpan ts = Time2 - Time1;
                txt_AverageTime.Text = (ts.TotalMilliseconds / iRetryCount).ToString("#0ms");
            }
            catch (System.Exception exp)
            {
                timeEndPeriod(1);
                MessageBox.Show(exp.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Show the return value in hexadecimal format.
            txt_ReturnCode.Text = string.Format("0x{0:x8} [HEX]", iRetCode);
        }
        /// <summary>
        /// Same flow as the random 16-bit read, but it takes its name, size and result boxes from
        /// the block group.
        /// </summary>
        private void btn_ReadDeviceBlock2_Click(System.Object sender, System.EventArgs e)
        {
            DateTime Time1, Time2;
            int i;
            int iSize, iRetCode = default(int), iRetryCount = default(int);
            short[] sarrData;
            string[] strData;
            string sDeviceName = "";
            iSize = 0;
            ClearDisplay();
            // The block name box is single-line, so the join yields its text unchanged, for
            // example "D100".
            sDeviceName = string.Join("\n", txt_DeviceNameBlock.Lines);
            if (GetIntValue(txt_DeviceSizeBlock, ref iSize) == false)
            {
                return;
            }
            sarrData = new short[iSize];
            if (GetIntValue(txt_RetryCount, ref iRetryCount) == false)
            {
                return;
            }
            try
            {
                //Enable 1 millisecond performance on Windows API.
                timeBeginPeriod(1);
                Time1 = DateAndTime.Now;
                for (i = 1; i <= iRetryCount; i++)
                {
                    // The array was sized to iSize above, which is the same count passed as the
                    // call's size argument.
                    iRetCode = com_ReferencesUtlType.ReadDeviceBlock2(sDeviceName, iSize, out sarrData[0]);
                }

                Time2 = DateAndTime.Now;
                //Disable 1 millisecond performance on Windows API.
                timeEndPeriod(1);
                TimeSpan ts = Time2 - Time1;
                txt_AverageTime.Text = (ts.TotalMilliseconds / iRetryCount).ToString("#0ms");
            }
            catch (System.Exception exp)
            {
                timeEndPeriod(1);
                MessageBox.Show(exp.Message, this.Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Show the return value in hexadecimal format.
            txt_ReturnCode.Text = string.Format("0x{0:x8} [HEX]", iRetCode);
            if (iRetCode == 0)
            {
                strData = new string[iSize];
                for (i = 0; i <= iSize - 1; i++)
                {
                    strData[i] = sarrData[i].ToString();
                }
                txt_Data.Lines = strData;
            }
        }
        /// <summary>
        /// Block-group counterpart of the random 16-bit write. It parses size, 16-bit data and
        /// retry count in that order, stops at the first failure, then times iRetryCount identical
        /// writes.
        /// </summary>
        private void btn_WriteDeviceBlock2_Click(System.Object sender, System.EventArgs e)
        {
            DateTime Time1, Time2;
            int i;
            int iSize, iRetCode = default(int), iRetryCount = default(int);
            string sDeviceName = "";
            iSize = 0;
            ClearDisplay();
            sDeviceName = string.Join("\n", txt_DeviceNameBlock.Lines);
            if (GetIntValue(txt_DeviceSizeBlock, ref iSize) == false)
            {
                return;
            }
            short[] sarrData= new short[iSize];
            if (GetShortArray(txt_DeviceDataBlock, ref sarrData) == false)
            {
                return;
            }
            if (GetIntValue(txt_RetryCount, ref iRetryCount) == false)
            {
                return;
            }
            try
            {
                //Enable 1 millisecond performance on Windows API.
                timeBeginPeriod(1);
                Time1 = DateAndTime.Now;
                for (i = 1; i <= iRetryCount; i++)
                {
                    iRetCode = com_ReferencesUtlType.WriteDeviceBlock2(sDeviceName, iSize, ref sarrData[0]);
                }
                Time2 = DateAndTime.Now;
                //Disable 1 millisecond performance on Windows API.
                timeEndPeriod(1);
                TimeSpan ts = Time2 - Time1;
                txt_AverageTime.Text = (ts.TotalMilliseconds / iRetryCount).ToString("#0ms");
            }
            catch (System.Exception exp)
            {
                timeEndPeriod(1);
                MessageBox.Show(exp.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Show the return value in hexadecimal format.
            txt_ReturnCode.Text = string.Format("0x{0:x8} [HEX]", iRetCode);
        }
        /// <summary>
        /// Parses each line of a text box as a 16-bit integer into the caller's array at the same
        /// index. The array is not resized, so it must already be at least as long as the box has
        /// lines. Fewer lines leave the later elements unchanged.
        /// </summary>
        private Boolean GetShortArray(TextBox txt_SourceOfShortArray, ref short[] sharrShortArrayValue)
        {
            int intForI;

	        // The loop count is fixed from Lines.Length read once here; Lines is read again inside
	        // the loop for each element.
	        int intTextBoxLines = txt_SourceOfShortArray.Lines.Length;
	        for (intForI = 0; intForI <= intTextBoxLines-1; intForI++)
	        {
		        try
		        {
			        // Convert.ToInt16 accepts "-32768" to "32767". "40000" throws an overflow and
			        // an empty or non-numeric line throws a format error; the catch just below
			        // handles both.
			        sharrShortArrayValue[intForI] = Convert.ToInt16(txt_SourceOfShortArray.Lines[intForI]);
		        }
		        catch (System.Exception exp)
		        {
			        MessageBox.Show(exp.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			        // Stops at the first bad line after showing its message. Elements already
			        // parsed stay in the array, but each caller returns on false, so they are not
			        // sent.
			        return false;
		        }
            }
            // Also returns true for a box whose Lines array is empty, which leaves the array as it
            // was.
            return true;
        }
        /// <summary>
        /// Int32 twin of GetShortArray with the same rules: index i takes line i, a line past the
        /// array's end fails, and missing lines leave elements untouched.
        /// </summary>
        private Boolean GetIntArray(TextBox txt_SourceOfIntegerArray, ref int[] iarrIntegerArrayValue)
        {
            int intForI;

	        int intTextBoxLines = txt_SourceOfIntegerArray.Lines.Length;
	        for (intForI = 0; intForI <= intTextBoxLines-1; intForI++)
	        {
		        try
		        {
			        // Convert.ToInt32 reads decimal only here. Unlike in GetIntValue, a "0x"
			        // prefix is not recognised and fails as a format error.
			        iarrIntegerArrayValue[intForI] = Convert.ToInt32(txt_SourceOfIntegerArray.Lines[intForI]);
		        }
		        catch (System.Exception exp)
		        {
			        MessageBox.Show(exp.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			        return false;
		        }
            }

            return true;
        }
        /// <summary>
        /// Parses one text box into an int, as hex when the text contains "0x" or "0X" and as
        /// decimal otherwise. Any failure shows the exception message and returns false so the
        /// caller can stop. The ref target is written only on success.
        /// </summary>
        private Boolean GetIntValue(TextBox txt_SourceOfIntValue, ref int iGottenIntValue)
        {
            try
            {
	            string strWork = txt_SourceOfIntValue.Text;
	            // The prefix is expected at the start, because Substring(2) removes exactly the
	            // first two characters whatever they are. For example, "0x1F" becomes "1F", which
	            // is 31, and "0XFFFFFFFF" becomes -1, since eight hex digits with the top bit set
	            // map to a negative int.
	            if (strWork.IndexOf("0x") >= 0 | strWork.IndexOf("0X") >= 0)
	            {
		            //Hexadecimal number (0x * *, 0x * *)
		            iGottenIntValue = Convert.ToInt32(txt_SourceOfIntValue.Text.Substring(2), 16);
	            }
	            else
	            {
		            // On the decimal path, "255" gives 255 and surrounding spaces are accepted,
		            // but "12a" or an empty box throws and lands in the catch.
		            iGottenIntValue = Convert.ToInt32(txt_SourceOfIntValue.Text);
	            }
            }
            catch (System.Exception exp)
            {
                MessageBox.Show(exp.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // The message box appears before false is returned, so callers only need to
                // return, and none of them shows a second message.
                return false;
            }
            return true;
        }
        /// <summary>
        /// Blanks the three output boxes so stale results from an earlier click cannot be taken for
        /// new ones. Every button handler calls it first.
        /// </summary>
        private void ClearDisplay()
        {
            // Clear the control to display.
	        txt_ReturnCode.Text = "";
	        txt_Data.Text = "";
	        // The Refresh below repaints at once, so the cleared boxes show before the handler
	        // blocks the UI thread in a COM call.
	        txt_AverageTime.Text = "";
            // Refresh the screen
	        this.Refresh();
        }
        /// <summary>
        /// Drops the form's reference to the utility object once the window has closed.
        /// </summary>
        private void frm_Sample_References_Closed(object sender, FormClosedEventArgs e)
        {
	        com_ReferencesUtlType = null;
        }
        /// <summary>
        /// Same flow as the 16-bit random read but with 32-bit elements: the array is int[] and
        /// each value is shown in decimal.
        /// </summary>
        private void btn_ReadDeviceRandom_Click(System.Object sender, System.EventArgs e)
        {
            DateTime Time1, Time2;
	        int[] iarrData;
            int i;
            int iSize, iRetCode = default(int), iRetryCount = default(int);
            string[] strData;
            string sDeviceName = "";
	        iSize = 0;
	        ClearDisplay();
            sDeviceName = string.Join("\n", txt_DeviceNameRandom.Lines);
	        if (GetIntValue(txt_DeviceSizeRandom, ref iSize) == false)
	        {
		        return;
	        }
	        iarrData= new int[iSize];
	        if (GetIntValue(txt_RetryCount, ref iRetryCount) == false)
	        {
		        return;
	        }
	        try
	        {
                //Enable 1 millisecond performance on Windows API.
                timeBeginPeriod(1);
                Time1 = DateAndTime.Now;
                for (i = 1; i <= iRetryCount; i++)
                {
                    // out on element 0 of an int[] sized to iSize; every pass of the retry loop
                    // overwrites it.
                    iRetCode = com_ReferencesUtlType.ReadDeviceRandom(sDeviceName, iSize, out iarrData[0]);
                }
                Time2 = DateAndTime.Now;
                //Disable 1 millisecond performance on Windows API.
                timeEndPeriod(1);
                TimeSpan ts = Time2 - Time1;
                txt_AverageTime.Text = (ts.TotalMilliseconds / iRetryCount).ToString("#0ms");
	        }
	        catch (System.Exception exp)
	        {
		        timeEndPeriod(1);
		        MessageBox.Show (exp.Message, this.Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
		        return;
	        }
            // Show the return value in hexadecimal format.
	        txt_ReturnCode.Text = string.Format("0x{0:x8} [HEX]", iRetCode);
	        if (iRetCode == 0)
	        {
                strData = new string[iSize];
		        for (i = 0; i <= iSize - 1; i++)
		        {
			        strData[i] = iarrData[i].ToString();
		        }
                txt_Data.Lines = strData;
	        }
        }
        /// <summary>
        /// Writes 32-bit values parsed by GetIntArray to the listed device names. Unlike the 16-bit
        /// variant, data lines may exceed the 16-bit range; for example, 70000 parses.
        /// </summary>
        private void btn_WriteDeviceRandom_Click(System.Object sender, System.EventArgs e)
        {
            DateTime Time1, Time2;
	        int[] iarrData;
	        int i;
            int iSize, iRetCode = default(int), iRetryCount = default(int);
            string sDeviceName = "";
	        iSize = 0;
	        ClearDisplay();
            sDeviceName = string.Join("\n", txt_DeviceNameRandom.Lines);
	        if (GetIntValue(txt_DeviceSizeRandom, ref iSize) == false)
	        {
		        return;
	        }
	        iarrData= new int[iSize];
	        // A line beyond the iSize elements, or one outside the int range, stops the click here
	        // with a message.
	        if (GetIntArray(txt_DeviceDataRandom, ref iarrData) == false)
	        {
		        return;
	        }
	        if (GetIntValue(txt_RetryCount, ref iRetryCount) == false)
	        {
		        return;
	        }
	        try
	        {
                //Enable 1 millisecond performance on Windows API.
                timeBeginPeriod(1);
                Time1 = DateAndTime.Now;
                for (i = 1; i <= iRetryCount; i++)
                {
                    iRetCode = com_ReferencesUtlType.WriteDeviceRandom(sDeviceName, iSize, ref iarrData[0]);
                }

                Time2 = DateAndTime.Now;
                //Disable 1 millisecond performance on Windows API.
                timeEndPeriod(1);
                TimeSpan ts = Time2 - Time1;
                txt_AverageTime.Text = (ts.TotalMilliseconds / iRetryCount).ToString("#0ms");
	        }
	        catch (System.Exception exp)
	        {
		        timeEndPeriod(1);
		        MessageBox.Show (exp.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
		        return;
	        }
            // Show the return value in hexadecimal format.
            txt_ReturnCode.Text = string.Format("0x{0:x8} [HEX]", iRetCode);

        }
        /// <summary>
        /// 32-bit counterpart of the 16-bit block read, taking its inputs from the block group.
        /// Values are shown only on a zero return code.
        /// </summary>
        private void btn_ReadDeviceBlock_Click(System.Object sender, System.EventArgs e)
        {
            DateTime Time1, Time2;
	        int[] iarrData;
            int i;
            int iSize, iRetCode = default(int), iRetryCount = default(int);
            string[] strData;
            string sDeviceName = "";
	        iSize = 0;
	        ClearDisplay();
            sDeviceName = string.Join("\n", txt_DeviceNameBlock.Lines);
	        if (GetIntValue(txt_DeviceSizeBlock, ref iSize) == false)
	        {
		        return;
	        }
	        iarrData= new int[iSize];
	        if (GetIntValue(txt_RetryCount, ref iRetryCount) == false)
	        {
		        return;
	        }
	        try
	        {
                //Enable 1 millisecond performance on Windows API.
                timeBeginPeriod(1);
                Time1 = DateAndTime.Now;
                for (i = 1; i <= iRetryCount; i++)
                {
                    iRetCode = com_ReferencesUtlType.ReadDeviceBlock(sDeviceName, iSize, out iarrData[0]);
                }

                Time2 = DateAndTime.Now;
                //Disable 1 millisecond performance on Windows API.
                timeEndPeriod(1);
                TimeSpan ts = Time2 - Time1;
                txt_AverageTime.Text = (ts.TotalMilliseconds / iRetryCount).ToString("#0ms");
	        }
	        catch (System.Exception exp)
	        {
		        timeEndPeriod(1);
		        MessageBox.Show (exp.Message, this.Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
		        return;
	        }
            // Show the return value in hexadecimal format.
            txt_ReturnCode.Text = string.Format("0x{0:x8} [HEX]", iRetCode);
	        if (iRetCode == 0)
	        {
                strData = new string[iSize];
		        for (i=0; i<=iSize - 1; i++)
		        {
			        strData[i] = iarrData[i].ToString();
		        }
                txt_Data.Lines = strData;
	        }
        }
        /// <summary>
        /// 32-bit counterpart of the 16-bit block write. Size, data and retry count are parsed in
        /// order, and the first failure ends the click.
        /// </summary>
        private void btn_WriteDeviceBlock_Click(System.Object sender, System.EventArgs e)
        {
            DateTime Time1, Time2;
	        int[] iarrData;
	        int i;
            int iSize, iRetCode = default(int), iRetryCount = default(int);
            string sDeviceName = "";
	        iSize = 0;
	        ClearDisplay();
            sDeviceName = string.Join("\n", txt_DeviceNameBlock.Lines);
            if (GetIntValue(txt_DeviceSizeBlock, ref iSize) == false)
	        {
		        return;
	        }
	        iarrData= new int[iSize];
	        if (GetIntArray(txt_DeviceDataBlock, ref iarrData) == false)
	        {
		        return;
	        }
	        if (GetIntValue(txt_RetryCount, ref iRetryCount) == false)
	        {
		        return;
	        }
	        try
	        {
                //Enable 1 millisecond performance on Windows API.
                timeBeginPeriod(1);
                Time1 = DateAndTime.Now;
                for (i = 1; i <= iRetryCount; i++)
                {
                    iRetCode = com_ReferencesUtlType.WriteDeviceBlock(sDeviceName, iSize, ref iarrData[0]);
                }
                Time2 = DateAndTime.Now;
                //Disable 1 millisecond performance on Windows API.
                timeEndPeriod(1);
                TimeSpan ts = Time2 - Time1;
                txt_AverageTime.Text = (ts.TotalMilliseconds / iRetryCount).ToString("#0ms");
	        }
	        catch (System.Exception exp)
	        {
		        timeEndPeriod(1);
		        MessageBox.Show(exp.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
		        return;
	        }
            // Show the return value in hexadecimal format.
            txt_ReturnCode.Text = string.Format("0x{0:x8} [HEX]", iRetCode);
        }
        /// <summary>
        /// Reads one 16-bit value for the name in the Get/Set box, repeating the read iRetryCount
        /// times; no size box is involved.
        /// </summary>
        private void btn_GetDevice2_Click(System.Object sender, System.EventArgs e)
        {
            DateTime Time1, Time2;
            int i;
            int iRetCode = default(int), iRetryCount = default(int);
            short iDeviceData = default(short);
            string sDeviceName="";
            string[] strData;
            ClearDisplay();
            sDeviceName = string.Join("\n", txt_DeviceNameSet.Lines);
            if (GetIntValue(txt_RetryCount, ref iRetryCount) == false)
            {
                return;
            }
            try
            {
                //Enable 1 millisecond performance on Windows API.
                timeBeginPeriod(1);
                Time1 = DateAndTime.Now;
                for (i = 1; i <= iRetryCount; i++)
                {
                    // out writes straight into iDeviceData, which starts at 0, so the value shown
                    // comes from the last read.
                    iRetCode = com_ReferencesUtlType.GetDevice2(sDeviceName, out iDeviceData);
                }
                Time2 = DateAndTime.Now;
                //Disable 1 millisecond performance on Windows API.
                timeEndPeriod(1);
                TimeSpan ts = Time2 - Time1;
                txt_AverageTime.Text = (ts.TotalMilliseconds / iRetryCount).ToString("#0ms");
            }
            catch (System.Exception exp)
            {
                timeEndPeriod(1);
                MessageBox.Show(exp.Message, this.Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Show the return value in hexadecimal format.
            txt_ReturnCode.Text = string.Format("0x{0:x8} [HEX]", iRetCode);
            if (iRetCode == 0)
            {
                // A one-element array keeps the display step the same as in the multi-value reads.
                strData = new string[1];
                strData[0] = iDeviceData.ToString();
                txt_Data.Lines = strData;
            }
        }
        /// <summary>
        /// Writes one 16-bit value to the Get/Set device name. The data is parsed through
        /// GetShortArray into a one-element array rather than with GetIntValue, so only decimal
        /// text is accepted.
        /// </summary>
        private void btn_SetDevice2_Click(System.Object sender, System.EventArgs e)
        {
            DateTime Time1, Time2;
            int i;
            int iSize, iRetCode = default(int), iRetryCount = default(int);
            string sDeviceName = "";
            // Size 1 matches the single-line data box: a value outside -32768 to 32767 or a
            // non-number is refused, and an empty Lines array would leave element 0 at 0.
            iSize = 1;
            ClearDisplay();
            sDeviceName = string.Join("\n", txt_DeviceNameSet.Lines);
            short[] sarrData = new short[iSize];
            if (GetShortArray(txt_DeviceDataSet, ref sarrData) == false)
            {
                return;
            }
            if (GetIntValue(txt_RetryCount, ref iRetryCount) == false)
            {
                return;
            }

            try
            {
                //Enable 1 millisecond performance on Windows API.
                timeBeginPeriod(1);
                Time1 = DateAndTime.Now;
                for (i = 1; i <= iRetryCount; i++)
                {
                    // Passes element 0 by value, so every retry sends the same number.
                    iRetCode = com_ReferencesUtlType.SetDevice2(sDeviceName, sarrData[0]);
                }
                Time2 = DateAndTime.Now;
                //Disable 1 millisecond performance on Windows API.
                timeEndPeriod(1);
                TimeSpan ts = Time2 - Time1;
                txt_AverageTime.Text = (ts.TotalMilliseconds / iRetryCount).ToString("#0ms");
            }
            catch (System.Exception exp)
            {
                timeEndPeriod(1);
                MessageBox.Show(exp.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Show the return value in hexadecimal format.
            txt_ReturnCode.Text = string.Format("0x{0:x8} [HEX]", iRetCode);
        }
        /// <summary>
        /// Int counterpart of GetDevice2: reads one value for the Get/Set name into an int and
        /// shows it in decimal when the code is zero.
        /// </summary>
        private void btn_GetDevice_Click(System.Object sender, System.EventArgs e)
        {
            DateTime Time1, Time2;
            int i;
            int iDeviceData = default(int);
            int iRetCode = default(int), iRetryCount = default(int);
            string sDeviceName = "";
            string[] strData;
            ClearDisplay();
            sDeviceName = string.Join("\n", txt_DeviceNameSet.Lines);
            if (GetIntValue(txt_RetryCount, ref iRetryCount) == false)
            {
                return;
            }

            try
            {
                //Enable 1 millisecond performance on Windows API.
                timeBeginPeriod(1);
                Time1 = DateAndTime.Now;
                for (i = 1; i <= iRetryCount; i++)
                {
                    iRetCode = com_ReferencesUtlType.GetDevice(sDeviceName, out iDeviceData);
                }
                Time2 = DateAndTime.Now;
                //Disable 1 millisecond performance on Windows API.
                timeEndPeriod(1);
                TimeSpan ts = Time2 - Time1;
                txt_AverageTime.Text = (ts.TotalMilliseconds / iRetryCount).ToString("#0ms");
            }
            catch (System.Exception exp)
            {
                timeEndPeriod(1);
                MessageBox.Show(exp.Message, this.Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Show the return value in hexadecimal format.
            txt_ReturnCode.Text = string.Format("0x{0:x8} [HEX]", iRetCode);
            if (iRetCode == 0)
            {
                strData = new string[1];
                strData[0] = iDeviceData.ToString();
                txt_Data.Lines = strData;
            }
        }
        /// <summary>
        /// Int counterpart of SetDevice2. The one-element int array comes from GetIntArray, so only
        /// decimal text such as "-5" or "70000" is accepted, not "0x10".
        /// </summary>
        private void btn_SetDevice_Click(System.Object sender, System.EventArgs e)
        {
            DateTime Time1, Time2;
            int i;
            int iSize, iRetCode = default(int), iRetryCount = default(int);
            string sDeviceName = "";
            iSize = 1;
            ClearDisplay();
            sDeviceName = string.Join("\n", txt_DeviceNameSet.Lines);
            // The data is parsed as int, so only a line outside the int range is refused.
            int[] iarrData = new int[iSize];
            if (GetIntArray(txt_DeviceDataSet, ref iarrData) == false)
            {
                return;
            }
            if (GetIntValue(txt_RetryCount, ref iRetryCount) == false)
            {
                return;
            }
            try
            {
                //Enable 1 millisecond performance on Windows API.
                timeBeginPeriod(1);
                Time1 = DateAndTime.Now;
                for (i = 1; i <= iRetryCount; i++)
                {
                    // Sends element 0 by value on each of the iRetryCount passes.
                    iRetCode = com_ReferencesUtlType.SetDevice(sDeviceName, iarrData[0]);
                }
                Time2 = DateAndTime.Now;
                //Disable 1 millisecond performance on Windows API.
                timeEndPeriod(1);
                TimeSpan ts = Time2 - Time1;
                txt_AverageTime.Text = (ts.TotalMilliseconds / iRetryCount).ToString("#0ms");
            }
            catch (System.Exception exp)
            {
                timeEndPeriod(1);
                MessageBox.Show(exp.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Show the return value in hexadecimal format.
            txt_ReturnCode.Text = string.Format("0x{0:x8} [HEX]", iRetCode);
        }
        /// <summary>
        /// Queries the CPU name and numeric type, repeating the call as the retry box sets, and
        /// shows both on a zero code.
        /// </summary>
        private void btn_GetCpuType_Click(System.Object sender, System.EventArgs e)
        {
            DateTime Time1, Time2;
            int i;
            int iRetCode = default(int), iRetryCount = default(int);
            string CpuName = "";
            int iCputype = default(int);
            string[] strData;
            ClearDisplay();
            if (GetIntValue(txt_RetryCount, ref iRetryCount) == false)
            {
                return;
            }
            try
            {
                //Enable 1 millisecond performance on Windows API.
                timeBeginPeriod(1);
                Time1 = DateAndTime.Now;
                for (i = 1; i <= iRetryCount; i++)
                {
                    iRetCode = com_ReferencesUtlType.GetCpuType(out CpuName, out iCputype);
                }
                Time2 = DateAndTime.Now;
                //Disable 1 millisecond performance on Windows API.
                timeEndPeriod(1);
                TimeSpan ts = Time2 - Time1;
                txt_AverageTime.Text = (ts.TotalMilliseconds / iRetryCount).ToString("#0ms");
            }
            catch (System.Exception exp)
            {
                timeEndPeriod(1);
                MessageBox.Show(exp.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Show the return value in hexadecimal format.
            txt_ReturnCode.Text = string.Format("0x{0:x8} [HEX]", iRetCode);
            if (iRetCode == 0)
            {
                strData = new string[2];
                strData[0] = CpuName;
                // The type is shown in upper-case hex padded to 8 digits, so 65 becomes
                // "0x00000041"; the name line is shown as returned.
                strData[1] = "0x" + iCputype.ToString("X8");
                txt_Data.Lines = strData;
            }
        }
        /// <summary>
        /// Sends one status value from the Status box with no retry loop, so the retry box is not
        /// read and the time shown is for that single call.
        /// </summary>
        private void btn_SetCpuStatus_Click(System.Object sender, System.EventArgs e)
        {
            ClearDisplay();
            DateTime Time1, Time2;
            int iStatus = default(int);
            // Accepts decimal or "0x" hex like the other fields; no range check is made here
            // before the call.
            if (GetIntValue(txt_Status, ref iStatus) == false)
            {
                return;
            }
            int iRetCode;
            try
            {
                //Enable 1 millisecond performance on Windows API.
                timeBeginPeriod(1);
                Time1 = DateAndTime.Now;
                iRetCode = com_ReferencesUtlType.SetCpuStatus(iStatus);
                Time2 = DateAndTime.Now;
                //Disable 1 millisecond performance on Windows API.
                timeEndPeriod(1);
                TimeSpan ts = Time2 - Time1;
                // No division here: TotalMilliseconds of the one call is shown directly, so 7.4
                // becomes "7ms".
                txt_AverageTime.Text = ts.TotalMilliseconds.ToString("#0ms");
            }
            catch (System.Exception exp)
            {
                timeEndPeriod(1);
                MessageBox.Show(exp.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Show the return value in hexadecimal format.
            txt_ReturnCode.Text = string.Format("0x{0:x8} [HEX]", iRetCode);
        }
        /// <summary>
        /// Reads the seven clock fields in one call with no retry loop, then lists them as year,
        /// month, day, week, hour, minute, second.
        /// </summary>
        private void btn_GetClockData_Click(System.Object sender, System.EventArgs e)
        {
            ClearDisplay();
            DateTime Time1, Time2;
            short iClockSec = default(short);
            short iClockMin = default(short);
            short iClockHour = default(short);
            short iClockDay = default(short);
            short iClocknWeek = default(short);
            short iClockMon = default(short);
            short iClockYear = default(short);
            int iRetCode;
            // Seven slots, one per clock field; the array is created before the call but filled
            // only on a zero code.
            string[] strData = new string[7];
            try
            {
                //Enable 1 millisecond performance on Windows API.
                timeBeginPeriod(1);
                Time1 = DateAndTime.Now;
                // Each field comes back as a short through its own out parameter, and the display
                // below keeps this argument order.
                iRetCode = com_ReferencesUtlType.GetClockData(out iClockYear, out iClockMon, out iClockDay, out iClocknWeek, out iClockHour, out iClockMin, out iClockSec);
                Time2 = DateAndTime.Now;
                //Disable 1 millisecond performance on Windows API.
                timeEndPeriod(1);
                TimeSpan ts = Time2 - Time1;
                txt_AverageTime.Text = ts.TotalMilliseconds.ToString("#0ms");
            }
            catch (System.Exception exp)
            {
                timeEndPeriod(1);
                MessageBox.Show(exp.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Show the return value in hexadecimal format.
            txt_ReturnCode.Text = string.Format("0x{0:x8} [HEX]", iRetCode);
            if (iRetCode == 0)
            {
                // Each line joins a label and the number, so "Hour:" plus 9 gives "Hour:9"; the
                // short is formatted in decimal.
                strData[0] = "Year:" + iClockYear;
                strData[1] = "Mon:" + iClockMon;
                strData[2] = "Day:" + iClockDay;
                strData[3] = "Week:" + iClocknWeek;
                strData[4] = "Hour:" + iClockHour;
                strData[5] = "Min:" + iClockMin;
                strData[6] = "Sec:" + iClockSec;
                txt_Data.Lines = strData;
            }
        }
        /// <summary>
        /// Parses the seven clock boxes as ints, stopping at the first bad one, then narrows them
        /// to short for a single SetClockData call with no retry loop.
        /// </summary>
        private void btn_SetClockData_Click(System.Object sender, System.EventArgs e)
        {
            ClearDisplay();
            DateTime Time1, Time2;
            int iClockSec = default(int);
            int iClockMin = default(int);
            int iClockHour = default(int);
            int iClockDay = default(int);
            int iClocknWeek = default(int);
            int iClockMon = default(int);
            int iClockYear = default(int);
            int iRetCode;
            // Parsed year first, matching the argument order of the call; any failure returns
            // before the timer period or the call begins.
            if (GetIntValue(txt_Year, ref iClockYear) == false)
            {
                return;
            }
            if (GetIntValue(txt_Month, ref iClockMon) == false)
            {
                return;
            }
            if (GetIntValue(txt_Day, ref iClockDay) == false)
            {
                return;
            }
            if (GetIntValue(txt_Week, ref iClocknWeek) == false)
            {
                return;
            }
            if (GetIntValue(txt_Hour, ref iClockHour) == false)
            {
                return;
            }
            if (GetIntValue(txt_min, ref iClockMin) == false)
            {
                return;
            }
            if (GetIntValue(txt_sec, ref iClockSec) == false)
            {
                return;
            }

            try
            {
                //Enable 1 millisecond performance on Windows API.
                timeBeginPeriod(1);
                Time1 = DateAndTime.Now;
                // The checked context covers the casts in the argument list, so a value outside
                // -32768 to 32767, such as 40000, throws an overflow instead of wrapping to
                // -25536. The catch shows that overflow and ends the timer period.
                iRetCode = checked(com_ReferencesUtlType.SetClockData((short)iClockYear, (short)iClockMon, (short)iClockDay, (short)iClocknWeek, (short)iClockHour, (short)iClockMin, (short)iClockSec));
                Time2 = DateAndTime.Now;
                //Disable 1 millisecond performance on Windows API.
                timeEndPeriod(1);
                TimeSpan ts = Time2 - Time1;
                txt_AverageTime.Text = ts.TotalMilliseconds.ToString("#0ms");
            }
            catch (System.Exception exp)
            {
                timeEndPeriod(1);
                MessageBox.Show(exp.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Show the return value in hexadecimal format.
            txt_ReturnCode.Text = string.Format("0x{0:x8} [HEX]", iRetCode);
        }
        /// <summary>
        /// Reads iBufferSize 16-bit values using the I/O address and buffer address boxes, with the
        /// same retry loop and timing as the device reads.
        /// </summary>
        private void btn_ReadBuffer_Click(System.Object sender, System.EventArgs e)
        {
            ClearDisplay();
            DateTime Time1, Time2;
            int i;
            int iRetCode = default(int), iRetryCount = default(int);
            int iIOAddr = default(int);
            int iBufferAddr = default(int);
            int iBufferSize = default(int);
            if (GetIntValue(txt_IOAddress, ref iIOAddr) == false)
            {
                return;
            }
            if (GetIntValue(txt_BufferAddress, ref iBufferAddr) == false)
            {
                return;
            }
            if (GetIntValue(txt_BufferSize, ref iBufferSize) == false)
            {
                return;
            }
            // Sized from the BufferSize box, the same count passed as the call's size argument.
            short[] sarrData = new short[iBufferSize];
            if (GetIntValue(txt_RetryCount, ref iRetryCount) == false)
            {
                return;
            }
            string[] strData = null;
            try
            {
                //Enable 1 millisecond performance on Windows API.
                timeBeginPeriod(1);
                Time1 = DateAndTime.Now;
                for (i = 1; i <= iRetryCount; i++)
                {
                    // Both addresses and the size are passed unchanged on every pass, and only the
                    // last pass's code and data survive.
                    iRetCode = com_ReferencesUtlType.ReadBuffer(iIOAddr, iBufferAddr, iBufferSize, out sarrData[0]);
                }
                Time2 = DateAndTime.Now;
                //Disable 1 millisecond performance on Windows API.
                timeEndPeriod(1);
                TimeSpan ts = Time2 - Time1;
                txt_AverageTime.Text = (ts.TotalMilliseconds / iRetryCount).ToString("#0ms");
            }
            catch (System.Exception exp)
            {
                timeEndPeriod(1);
                MessageBox.Show(exp.Message, this.Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Show the return value.
            txt_ReturnCode.Text = string.Format("0x{0:x8} [HEX]", iRetCode);
            if (iRetCode == 0)
            {
                // Show display data.
                strData = new string[iBufferSize];
                // Lists each value in decimal, one per line, so a stored 0x1234 appears as 4660.
                for (i = 0; i <= iBufferSize - 1; i++)
                {
                    strData[i] = sarrData[i].ToString();
                }
                txt_Data.Lines = strData;
            }
        }
        /// <summary>
        /// Writes the BufferData lines as 16-bit values using the same address and size boxes as
        /// ReadBuffer, repeating as the retry box sets.
        /// </summary>
        private void btn_WriteBuffer_Click(System.Object sender, System.EventArgs e)
        {
            ClearDisplay();
            DateTime Time1, Time2;
            int i;
            int iRetCode = default(int), iRetryCount = default(int);
            int iIOAddr = default(int);
            int iBufferAddr = default(int);
            int iBufferSize = default(int);
            if (GetIntValue(txt_IOAddress, ref iIOAddr) == false)
            {
                return;
            }
            if (GetIntValue(txt_BufferAddress, ref iBufferAddr) == false)
            {
                return;
            }
            if (GetIntValue(txt_BufferSize, ref iBufferSize) == false)
            {
                return;
            }
            short[] sarrData = new short[iBufferSize];
            // Same rules as the device writes: more lines than BufferSize fail, and fewer lines
            // leave the tail at 0.
            if (GetShortArray(txt_BufferData, ref sarrData) == false)
            {
                return;
            }
            if (GetIntValue(txt_RetryCount, ref iRetryCount) == false)
            {
                return;
            }

            try
            {
                //Enable 1 millisecond performance on Windows API.
                timeBeginPeriod(1);
                Time1 = DateAndTime.Now;
                for (i = 1; i <= iRetryCount; i++)
                {
                    iRetCode = com_ReferencesUtlType.WriteBuffer(iIOAddr, iBufferAddr, iBufferSize, ref sarrData[0]);
                }
                Time2 = DateAndTime.Now;
                //Disable 1 millisecond performance on Windows API.
                timeEndPeriod(1);
                TimeSpan ts = Time2 - Time1;
                txt_AverageTime.Text = (ts.TotalMilliseconds / iRetryCount).ToString("#0ms");
            }
            catch (System.Exception exp)
            {
                timeEndPeriod(1);
                MessageBox.Show(exp.Message, this.Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Show the return value.
            txt_ReturnCode.Text = string.Format("0x{0:x8} [HEX]", iRetCode);
        }
        /// <summary>
        /// Looks up the text for the code in the Code box through the message object rather than
        /// the utility object, repeating as the retry box sets.
        /// </summary>
        private void btn_GetErrorMessage_Click(System.Object sender, System.EventArgs e)
        {
            DateTime Time1, Time2;
            int i;
            int iErrorCode = default(int);
            int iRetCode = default(int), iRetryCount = default(int);
            string strMessage = "";
            string[] strData;
            ClearDisplay();
            // The box's default text starts with "0X", so it takes GetIntValue's hex path; a code
            // with the top bit set parses as a negative int and still reaches the call.
            if (GetIntValue(txt_GetErrorMessage, ref iErrorCode) == false)
            {
                return;
            }
            if (GetIntValue(txt_RetryCount, ref iRetryCount) == false)
            {
                return;
            }            
            try
            {
                //Enable 1 millisecond performance on Windows API.
                timeBeginPeriod(1);
                Time1 = DateAndTime.Now;
                for (i = 1; i <= iRetryCount; i++)
                {
                    // strMessage is overwritten on each pass, and the last text is the one shown.
                    iRetCode = com_ReferencesMsg.GetErrorMessage(iErrorCode, out strMessage);
                }
                Time2 = DateAndTime.Now;
                //Disable 1 millisecond performance on Windows API.
                timeEndPeriod(1);
                TimeSpan ts = Time2 - Time1;
                txt_AverageTime.Text = (ts.TotalMilliseconds / iRetryCount).ToString("#0ms");
            }
            catch (System.Exception exp)
            {
                timeEndPeriod(1);
                MessageBox.Show(exp.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Show the return value in hexadecimal format.
            txt_ReturnCode.Text = string.Format("0x{0:x8} [HEX]", iRetCode);
            // The message is shown only when the lookup itself returns zero; the code being looked
            // up and this return code are separate values.
            if (iRetCode == 0)
            {
                strData = new string[1];
                strData[0] = strMessage;
                txt_Data.Lines = strData;
            }
        }
    }
}

#pragma warning restore 1591
