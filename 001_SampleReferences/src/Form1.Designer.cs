#pragma warning disable 1591

namespace Sample_References
{
    partial class Form1
    {
        
        private System.ComponentModel.IContainer components;

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }
        
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.txt_ReturnCode = new System.Windows.Forms.TextBox();
            this.btn_Open = new System.Windows.Forms.Button();
            this.btn_Open.Click += new System.EventHandler(this.btn_Open_Click);
            this.lbl_RetrunCode = new System.Windows.Forms.Label();
            this.lbl_Data = new System.Windows.Forms.Label();
            this.txt_Data = new System.Windows.Forms.TextBox();
            this.txt_DeviceNameRandom = new System.Windows.Forms.TextBox();
            this.grp_Output = new System.Windows.Forms.GroupBox();
            this.lbl_AverageTime = new System.Windows.Forms.Label();
            this.txt_AverageTime = new System.Windows.Forms.TextBox();
            this.lbl_DeviceNameRandom = new System.Windows.Forms.Label();
            this.btn_WriteDeviceRandom2 = new System.Windows.Forms.Button();
            this.btn_WriteDeviceRandom2.Click += new System.EventHandler(this.btn_WriteDeviceRandom2_Click);
            this.btn_ReadDeviceRandom2 = new System.Windows.Forms.Button();
            this.btn_ReadDeviceRandom2.Click += new System.EventHandler(this.btn_ReadDeviceRandom2_Click);
            this.txt_DeviceNameBlock = new System.Windows.Forms.TextBox();
            this.grp_Random = new System.Windows.Forms.GroupBox();
            this.btn_ReadDeviceRandom = new System.Windows.Forms.Button();
            this.btn_ReadDeviceRandom.Click += new System.EventHandler(this.btn_ReadDeviceRandom_Click);
            this.btn_WriteDeviceRandom = new System.Windows.Forms.Button();
            this.btn_WriteDeviceRandom.Click += new System.EventHandler(this.btn_WriteDeviceRandom_Click);
            this.txt_DeviceSizeRandom = new System.Windows.Forms.TextBox();
            this.txt_DeviceDataRandom = new System.Windows.Forms.TextBox();
            this.lbl_DeviceSizeRandom = new System.Windows.Forms.Label();
            this.lbl_DeviceDataRandom = new System.Windows.Forms.Label();
            this.txt_LogicalStationNumber = new System.Windows.Forms.TextBox();
            this.lbl_LogicalStationNumber = new System.Windows.Forms.Label();
            this.lbl_DeviceNameBlock = new System.Windows.Forms.Label();
            this.grp_Block = new System.Windows.Forms.GroupBox();
            this.btn_ReadDeviceBlock = new System.Windows.Forms.Button();
            this.btn_ReadDeviceBlock.Click += new System.EventHandler(this.btn_ReadDeviceBlock_Click);
            this.btn_WriteDeviceBlock = new System.Windows.Forms.Button();
            this.btn_WriteDeviceBlock.Click += new System.EventHandler(this.btn_WriteDeviceBlock_Click);
            this.btn_ReadDeviceBlock2 = new System.Windows.Forms.Button();
            this.btn_ReadDeviceBlock2.Click += new System.EventHandler(this.btn_ReadDeviceBlock2_Click);
            this.btn_WriteDeviceBlock2 = new System.Windows.Forms.Button();
            this.btn_WriteDeviceBlock2.Click += new System.EventHandler(this.btn_WriteDeviceBlock2_Click);
            this.txt_DeviceSizeBlock = new System.Windows.Forms.TextBox();
            this.txt_DeviceDataBlock = new System.Windows.Forms.TextBox();
            this.lbl_DeviceSizeBlock = new System.Windows.Forms.Label();
            this.lbl_DeviceDataBlock = new System.Windows.Forms.Label();
            this.grp_Control = new System.Windows.Forms.GroupBox();
            this.lbl_RetryCount = new System.Windows.Forms.Label();
            this.txt_RetryCount = new System.Windows.Forms.TextBox();
            this.rad_ActUtlType = new System.Windows.Forms.RadioButton();
            this.btn_Close = new System.Windows.Forms.Button();
            this.btn_Close.Click += new System.EventHandler(this.btn_Close_Click);
            this.lbl_Process = new System.Windows.Forms.Label();
            this.txt_Process = new System.Windows.Forms.TextBox();
            this.grp_Set = new System.Windows.Forms.GroupBox();
            this.btn_GetDevice = new System.Windows.Forms.Button();
            this.btn_GetDevice.Click += new System.EventHandler(this.btn_GetDevice_Click);
            this.btn_SetDevice = new System.Windows.Forms.Button();
            this.btn_SetDevice.Click += new System.EventHandler(this.btn_SetDevice_Click);
            this.txt_DeviceDataSet = new System.Windows.Forms.TextBox();
            this.txt_DeviceNameSet = new System.Windows.Forms.TextBox();
            this.lbl_DeviceNameSet = new System.Windows.Forms.Label();
            this.btn_GetDevice2 = new System.Windows.Forms.Button();
            this.btn_GetDevice2.Click += new System.EventHandler(this.btn_GetDevice2_Click);
            this.btn_SetDevice2 = new System.Windows.Forms.Button();
            this.btn_SetDevice2.Click += new System.EventHandler(this.btn_SetDevice2_Click);
            this.lbl_DeviceDataSet = new System.Windows.Forms.Label();
            this.grp_CpuType = new System.Windows.Forms.GroupBox();
            this.btn_GetCpuType = new System.Windows.Forms.Button();
            this.btn_GetCpuType.Click += new System.EventHandler(this.btn_GetCpuType_Click);
            this.grp_Status = new System.Windows.Forms.GroupBox();
            this.txt_Status = new System.Windows.Forms.TextBox();
            this.Label1 = new System.Windows.Forms.Label();
            this.btn_SetCpuStatus = new System.Windows.Forms.Button();
            this.btn_SetCpuStatus.Click += new System.EventHandler(this.btn_SetCpuStatus_Click);
            this.lbl_StatusValue = new System.Windows.Forms.Label();
            this.grp_clock = new System.Windows.Forms.GroupBox();
            this.Label2 = new System.Windows.Forms.Label();
            this.txt_Week = new System.Windows.Forms.TextBox();
            this.lbl_Weekly = new System.Windows.Forms.Label();
            this.lbl_sec = new System.Windows.Forms.Label();
            this.lbl_Day = new System.Windows.Forms.Label();
            this.txt_sec = new System.Windows.Forms.TextBox();
            this.txt_Day = new System.Windows.Forms.TextBox();
            this.txt_min = new System.Windows.Forms.TextBox();
            this.lbl_min = new System.Windows.Forms.Label();
            this.lbl_Month = new System.Windows.Forms.Label();
            this.txt_Hour = new System.Windows.Forms.TextBox();
            this.txt_Month = new System.Windows.Forms.TextBox();
            this.lbl_Hour = new System.Windows.Forms.Label();
            this.txt_Year = new System.Windows.Forms.TextBox();
            this.lbl_Year = new System.Windows.Forms.Label();
            this.btn_GetClockData = new System.Windows.Forms.Button();
            this.btn_GetClockData.Click += new System.EventHandler(this.btn_GetClockData_Click);
            this.btn_SetClockData = new System.Windows.Forms.Button();
            this.btn_SetClockData.Click += new System.EventHandler(this.btn_SetClockData_Click);
            this.grp_Buffer = new System.Windows.Forms.GroupBox();
            this.txt_IOAddress = new System.Windows.Forms.TextBox();
            this.btn_ReadBuffer = new System.Windows.Forms.Button();
            this.btn_ReadBuffer.Click += new System.EventHandler(this.btn_ReadBuffer_Click);
            this.btn_WriteBuffer = new System.Windows.Forms.Button();
            this.btn_WriteBuffer.Click += new System.EventHandler(this.btn_WriteBuffer_Click);
            this.txt_BufferAddress = new System.Windows.Forms.TextBox();
            this.lbl_IOAddress = new System.Windows.Forms.Label();
            this.lbl_BufferAddress = new System.Windows.Forms.Label();
            this.txt_BufferSize = new System.Windows.Forms.TextBox();
            this.txt_BufferData = new System.Windows.Forms.TextBox();
            this.lbl_BufferSize = new System.Windows.Forms.Label();
            this.lbl_BufferData = new System.Windows.Forms.Label();
            this.grp_GetErrorMessage = new System.Windows.Forms.GroupBox();
            this.txt_GetErrorMessage = new System.Windows.Forms.TextBox();
            this.lbl_GetErrorMessage = new System.Windows.Forms.Label();
            this.btn_GetErrorMessage = new System.Windows.Forms.Button();
            this.btn_GetErrorMessage.Click += new System.EventHandler(this.btn_GetErrorMessage_Click);
            this.grp_Output.SuspendLayout();
            this.grp_Random.SuspendLayout();
            this.grp_Block.SuspendLayout();
            this.grp_Control.SuspendLayout();
            this.grp_Set.SuspendLayout();
            this.grp_CpuType.SuspendLayout();
            this.grp_Status.SuspendLayout();
            this.grp_clock.SuspendLayout();
            this.grp_Buffer.SuspendLayout();
            this.grp_GetErrorMessage.SuspendLayout();
            this.SuspendLayout();
            // 
            // txt_ReturnCode
            // 
            this.txt_ReturnCode.Location = new System.Drawing.Point(104, 17);
            this.txt_ReturnCode.Name = "txt_ReturnCode";
            this.txt_ReturnCode.ReadOnly = true;
            this.txt_ReturnCode.Size = new System.Drawing.Size(128, 20);
            this.txt_ReturnCode.TabIndex = 1;
            this.txt_ReturnCode.TabStop = false;
            // 
            // btn_Open
            // 
            this.btn_Open.Location = new System.Drawing.Point(361, 25);
            this.btn_Open.Name = "btn_Open";
            this.btn_Open.Size = new System.Drawing.Size(128, 35);
            this.btn_Open.TabIndex = 3;
            this.btn_Open.Text = "Open";
            // 
            // lbl_RetrunCode
            // 
            this.lbl_RetrunCode.Location = new System.Drawing.Point(24, 17);
            this.lbl_RetrunCode.Name = "lbl_RetrunCode";
            this.lbl_RetrunCode.Size = new System.Drawing.Size(72, 17);
            this.lbl_RetrunCode.TabIndex = 0;
            this.lbl_RetrunCode.Text = "Return Code:";
            // 
            // lbl_Data
            // 
            this.lbl_Data.Location = new System.Drawing.Point(24, 43);
            this.lbl_Data.Name = "lbl_Data";
            this.lbl_Data.Size = new System.Drawing.Size(72, 17);
            this.lbl_Data.TabIndex = 4;
            this.lbl_Data.Text = "Data:";
            // 
            // txt_Data
            // 
            this.txt_Data.AcceptsReturn = true;
            this.txt_Data.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txt_Data.Location = new System.Drawing.Point(24, 61);
            this.txt_Data.Multiline = true;
            this.txt_Data.Name = "txt_Data";
            this.txt_Data.ReadOnly = true;
            this.txt_Data.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txt_Data.Size = new System.Drawing.Size(456, 86);
            this.txt_Data.TabIndex = 5;
            this.txt_Data.TabStop = false;
            // 
            // txt_DeviceNameRandom
            // 
            this.txt_DeviceNameRandom.AcceptsReturn = true;
            this.txt_DeviceNameRandom.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txt_DeviceNameRandom.Location = new System.Drawing.Point(24, 35);
            this.txt_DeviceNameRandom.MaxLength = 131070;
            this.txt_DeviceNameRandom.Multiline = true;
            this.txt_DeviceNameRandom.Name = "txt_DeviceNameRandom";
            this.txt_DeviceNameRandom.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txt_DeviceNameRandom.Size = new System.Drawing.Size(96, 78);
            this.txt_DeviceNameRandom.TabIndex = 1;
            // 
            // grp_Output
            // 
            this.grp_Output.Controls.Add(this.lbl_AverageTime);
            this.grp_Output.Controls.Add(this.txt_AverageTime);
            this.grp_Output.Controls.Add(this.txt_ReturnCode);
            this.grp_Output.Controls.Add(this.lbl_RetrunCode);
            this.grp_Output.Controls.Add(this.lbl_Data);
            this.grp_Output.Controls.Add(this.txt_Data);
            this.grp_Output.Location = new System.Drawing.Point(9, 534);
            this.grp_Output.Name = "grp_Output";
            this.grp_Output.Size = new System.Drawing.Size(496, 165);
            this.grp_Output.TabIndex = 12;
            this.grp_Output.TabStop = false;
            this.grp_Output.Text = "Output";
            // 
            // lbl_AverageTime
            // 
            this.lbl_AverageTime.Location = new System.Drawing.Point(264, 21);
            this.lbl_AverageTime.Name = "lbl_AverageTime";
            this.lbl_AverageTime.Size = new System.Drawing.Size(82, 17);
            this.lbl_AverageTime.TabIndex = 2;
            this.lbl_AverageTime.Text = "Average time:";
            // 
            // txt_AverageTime
            // 
            this.txt_AverageTime.Location = new System.Drawing.Point(352, 20);
            this.txt_AverageTime.Name = "txt_AverageTime";
            this.txt_AverageTime.ReadOnly = true;
            this.txt_AverageTime.Size = new System.Drawing.Size(128, 20);
            this.txt_AverageTime.TabIndex = 3;
            this.txt_AverageTime.TabStop = false;
            // 
            // lbl_DeviceNameRandom
            // 
            this.lbl_DeviceNameRandom.Location = new System.Drawing.Point(24, 17);
            this.lbl_DeviceNameRandom.Name = "lbl_DeviceNameRandom";
            this.lbl_DeviceNameRandom.Size = new System.Drawing.Size(88, 17);
            this.lbl_DeviceNameRandom.TabIndex = 0;
            this.lbl_DeviceNameRandom.Text = "DeviceName:";
            // 
            // btn_WriteDeviceRandom2
            // 
            this.btn_WriteDeviceRandom2.Location = new System.Drawing.Point(352, 78);
            this.btn_WriteDeviceRandom2.Name = "btn_WriteDeviceRandom2";
            this.btn_WriteDeviceRandom2.Size = new System.Drawing.Size(128, 35);
            this.btn_WriteDeviceRandom2.TabIndex = 7;
            this.btn_WriteDeviceRandom2.Text = "WriteDeviceRandom2";
            // 
            // btn_ReadDeviceRandom2
            // 
            this.btn_ReadDeviceRandom2.Location = new System.Drawing.Point(352, 26);
            this.btn_ReadDeviceRandom2.Name = "btn_ReadDeviceRandom2";
            this.btn_ReadDeviceRandom2.Size = new System.Drawing.Size(128, 35);
            this.btn_ReadDeviceRandom2.TabIndex = 6;
            this.btn_ReadDeviceRandom2.Text = "ReadDeviceRandom2";
            // 
            // txt_DeviceNameBlock
            // 
            this.txt_DeviceNameBlock.AcceptsReturn = true;
            this.txt_DeviceNameBlock.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txt_DeviceNameBlock.Location = new System.Drawing.Point(24, 35);
            this.txt_DeviceNameBlock.Name = "txt_DeviceNameBlock";
            this.txt_DeviceNameBlock.Size = new System.Drawing.Size(96, 20);
            this.txt_DeviceNameBlock.TabIndex = 1;
            // 
            // grp_Random
            // 
            this.grp_Random.Controls.Add(this.btn_ReadDeviceRandom);
            this.grp_Random.Controls.Add(this.btn_WriteDeviceRandom);
            this.grp_Random.Controls.Add(this.txt_DeviceNameRandom);
            this.grp_Random.Controls.Add(this.lbl_DeviceNameRandom);
            this.grp_Random.Controls.Add(this.btn_ReadDeviceRandom2);
            this.grp_Random.Controls.Add(this.btn_WriteDeviceRandom2);
            this.grp_Random.Controls.Add(this.txt_DeviceSizeRandom);
            this.grp_Random.Controls.Add(this.txt_DeviceDataRandom);
            this.grp_Random.Controls.Add(this.lbl_DeviceSizeRandom);
            this.grp_Random.Controls.Add(this.lbl_DeviceDataRandom);
            this.grp_Random.Location = new System.Drawing.Point(9, 257);
            this.grp_Random.Name = "grp_Random";
            this.grp_Random.Size = new System.Drawing.Size(630, 120);
            this.grp_Random.TabIndex = 6;
            this.grp_Random.TabStop = false;
            this.grp_Random.Text = "Random Read/Write";
            // 
            // btn_ReadDeviceRandom
            // 
            this.btn_ReadDeviceRandom.Location = new System.Drawing.Point(486, 27);
            this.btn_ReadDeviceRandom.Name = "btn_ReadDeviceRandom";
            this.btn_ReadDeviceRandom.Size = new System.Drawing.Size(128, 35);
            this.btn_ReadDeviceRandom.TabIndex = 8;
            this.btn_ReadDeviceRandom.Text = "ReadDeviceRandom";
            // 
            // btn_WriteDeviceRandom
            // 
            this.btn_WriteDeviceRandom.Location = new System.Drawing.Point(486, 79);
            this.btn_WriteDeviceRandom.Name = "btn_WriteDeviceRandom";
            this.btn_WriteDeviceRandom.Size = new System.Drawing.Size(128, 35);
            this.btn_WriteDeviceRandom.TabIndex = 9;
            this.btn_WriteDeviceRandom.Text = "WriteDeviceRandom";
            // 
            // txt_DeviceSizeRandom
            // 
            this.txt_DeviceSizeRandom.Location = new System.Drawing.Point(136, 35);
            this.txt_DeviceSizeRandom.Name = "txt_DeviceSizeRandom";
            this.txt_DeviceSizeRandom.Size = new System.Drawing.Size(72, 20);
            this.txt_DeviceSizeRandom.TabIndex = 3;
            // 
            // txt_DeviceDataRandom
            // 
            this.txt_DeviceDataRandom.AcceptsReturn = true;
            this.txt_DeviceDataRandom.Location = new System.Drawing.Point(224, 35);
            this.txt_DeviceDataRandom.MaxLength = 131070;
            this.txt_DeviceDataRandom.Multiline = true;
            this.txt_DeviceDataRandom.Name = "txt_DeviceDataRandom";
            this.txt_DeviceDataRandom.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txt_DeviceDataRandom.Size = new System.Drawing.Size(96, 78);
            this.txt_DeviceDataRandom.TabIndex = 5;
            // 
            // lbl_DeviceSizeRandom
            // 
            this.lbl_DeviceSizeRandom.Location = new System.Drawing.Point(136, 17);
            this.lbl_DeviceSizeRandom.Name = "lbl_DeviceSizeRandom";
            this.lbl_DeviceSizeRandom.Size = new System.Drawing.Size(88, 17);
            this.lbl_DeviceSizeRandom.TabIndex = 2;
            this.lbl_DeviceSizeRandom.Text = "DeviceSize:";
            // 
            // lbl_DeviceDataRandom
            // 
            this.lbl_DeviceDataRandom.Location = new System.Drawing.Point(224, 17);
            this.lbl_DeviceDataRandom.Name = "lbl_DeviceDataRandom";
            this.lbl_DeviceDataRandom.Size = new System.Drawing.Size(88, 17);
            this.lbl_DeviceDataRandom.TabIndex = 4;
            this.lbl_DeviceDataRandom.Text = "DeviceData:";
            // 
            // txt_LogicalStationNumber
            // 
            this.txt_LogicalStationNumber.Location = new System.Drawing.Point(272, 17);
            this.txt_LogicalStationNumber.Name = "txt_LogicalStationNumber";
            this.txt_LogicalStationNumber.Size = new System.Drawing.Size(40, 20);
            this.txt_LogicalStationNumber.TabIndex = 3;
            this.txt_LogicalStationNumber.Text = "0";
            // 
            // lbl_LogicalStationNumber
            // 
            this.lbl_LogicalStationNumber.Location = new System.Drawing.Point(136, 17);
            this.lbl_LogicalStationNumber.Name = "lbl_LogicalStationNumber";
            this.lbl_LogicalStationNumber.Size = new System.Drawing.Size(120, 17);
            this.lbl_LogicalStationNumber.TabIndex = 1;
            this.lbl_LogicalStationNumber.Text = "LogicalStationNumber:";
            // 
            // lbl_DeviceNameBlock
            // 
            this.lbl_DeviceNameBlock.Location = new System.Drawing.Point(24, 17);
            this.lbl_DeviceNameBlock.Name = "lbl_DeviceNameBlock";
            this.lbl_DeviceNameBlock.Size = new System.Drawing.Size(88, 17);
            this.lbl_DeviceNameBlock.TabIndex = 0;
            this.lbl_DeviceNameBlock.Text = "DeviceName:";
            // 
            // grp_Block
            // 
            this.grp_Block.Controls.Add(this.btn_ReadDeviceBlock);
            this.grp_Block.Controls.Add(this.btn_WriteDeviceBlock);
            this.grp_Block.Controls.Add(this.txt_DeviceNameBlock);
            this.grp_Block.Controls.Add(this.lbl_DeviceNameBlock);
            this.grp_Block.Controls.Add(this.btn_ReadDeviceBlock2);
            this.grp_Block.Controls.Add(this.btn_WriteDeviceBlock2);
            this.grp_Block.Controls.Add(this.txt_DeviceSizeBlock);
            this.grp_Block.Controls.Add(this.txt_DeviceDataBlock);
            this.grp_Block.Controls.Add(this.lbl_DeviceSizeBlock);
            this.grp_Block.Controls.Add(this.lbl_DeviceDataBlock);
            this.grp_Block.Location = new System.Drawing.Point(9, 395);
            this.grp_Block.Name = "grp_Block";
            this.grp_Block.Size = new System.Drawing.Size(630, 120);
            this.grp_Block.TabIndex = 7;
            this.grp_Block.TabStop = false;
            this.grp_Block.Text = "Block Read/Write";
            // 
            // btn_ReadDeviceBlock
            // 
            this.btn_ReadDeviceBlock.Location = new System.Drawing.Point(486, 26);
            this.btn_ReadDeviceBlock.Name = "btn_ReadDeviceBlock";
            this.btn_ReadDeviceBlock.Size = new System.Drawing.Size(128, 35);
            this.btn_ReadDeviceBlock.TabIndex = 8;
            this.btn_ReadDeviceBlock.Text = "ReadDeviceBlock";
            // 
            // btn_WriteDeviceBlock
            // 
            this.btn_WriteDeviceBlock.Location = new System.Drawing.Point(486, 78);
            this.btn_WriteDeviceBlock.Name = "btn_WriteDeviceBlock";
            this.btn_WriteDeviceBlock.Size = new System.Drawing.Size(128, 35);
            this.btn_WriteDeviceBlock.TabIndex = 9;
            this.btn_WriteDeviceBlock.Text = "WriteDeviceBlock";
            // 
            // btn_ReadDeviceBlock2
            // 
            this.btn_ReadDeviceBlock2.Location = new System.Drawing.Point(352, 26);
            this.btn_ReadDeviceBlock2.Name = "btn_ReadDeviceBlock2";
            this.btn_ReadDeviceBlock2.Size = new System.Drawing.Size(128, 35);
            this.btn_ReadDeviceBlock2.TabIndex = 6;
            this.btn_ReadDeviceBlock2.Text = "ReadDeviceBlock2";
            // 
            // btn_WriteDeviceBlock2
            // 
            this.btn_WriteDeviceBlock2.Location = new System.Drawing.Point(352, 78);
            this.btn_WriteDeviceBlock2.Name = "btn_WriteDeviceBlock2";
            this.btn_WriteDeviceBlock2.Size = new System.Drawing.Size(128, 35);
            this.btn_WriteDeviceBlock2.TabIndex = 7;
            this.btn_WriteDeviceBlock2.Text = "WriteDeviceBlock2";
            // 
            // txt_DeviceSizeBlock
            // 
            this.txt_DeviceSizeBlock.Location = new System.Drawing.Point(136, 35);
            this.txt_DeviceSizeBlock.Name = "txt_DeviceSizeBlock";
            this.txt_DeviceSizeBlock.Size = new System.Drawing.Size(72, 20);
            this.txt_DeviceSizeBlock.TabIndex = 3;
            // 
            // txt_DeviceDataBlock
            // 
            this.txt_DeviceDataBlock.AcceptsReturn = true;
            this.txt_DeviceDataBlock.Location = new System.Drawing.Point(224, 35);
            this.txt_DeviceDataBlock.Multiline = true;
            this.txt_DeviceDataBlock.Name = "txt_DeviceDataBlock";
            this.txt_DeviceDataBlock.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txt_DeviceDataBlock.Size = new System.Drawing.Size(96, 78);
            this.txt_DeviceDataBlock.TabIndex = 5;
            // 
            // lbl_DeviceSizeBlock
            // 
            this.lbl_DeviceSizeBlock.Location = new System.Drawing.Point(136, 17);
            this.lbl_DeviceSizeBlock.Name = "lbl_DeviceSizeBlock";
            this.lbl_DeviceSizeBlock.Size = new System.Drawing.Size(88, 17);
            this.lbl_DeviceSizeBlock.TabIndex = 2;
            this.lbl_DeviceSizeBlock.Text = "DeviceSize:";
            // 
            // lbl_DeviceDataBlock
            // 
            this.lbl_DeviceDataBlock.Location = new System.Drawing.Point(224, 17);
            this.lbl_DeviceDataBlock.Name = "lbl_DeviceDataBlock";
            this.lbl_DeviceDataBlock.Size = new System.Drawing.Size(88, 17);
            this.lbl_DeviceDataBlock.TabIndex = 4;
            this.lbl_DeviceDataBlock.Text = "DeviceData:";
            // 
            // grp_Control
            // 
            this.grp_Control.Controls.Add(this.lbl_RetryCount);
            this.grp_Control.Controls.Add(this.txt_RetryCount);
            this.grp_Control.Controls.Add(this.txt_LogicalStationNumber);
            this.grp_Control.Controls.Add(this.lbl_LogicalStationNumber);
            this.grp_Control.Controls.Add(this.rad_ActUtlType);
            this.grp_Control.Location = new System.Drawing.Point(9, 38);
            this.grp_Control.Name = "grp_Control";
            this.grp_Control.Size = new System.Drawing.Size(336, 69);
            this.grp_Control.TabIndex = 2;
            this.grp_Control.TabStop = false;
            this.grp_Control.Text = "Control";
            // 
            // lbl_RetryCount
            // 
            this.lbl_RetryCount.Location = new System.Drawing.Point(136, 42);
            this.lbl_RetryCount.Name = "lbl_RetryCount";
            this.lbl_RetryCount.Size = new System.Drawing.Size(120, 17);
            this.lbl_RetryCount.TabIndex = 2;
            this.lbl_RetryCount.Text = "RetryCount";
            // 
            // txt_RetryCount
            // 
            this.txt_RetryCount.Location = new System.Drawing.Point(272, 42);
            this.txt_RetryCount.Name = "txt_RetryCount";
            this.txt_RetryCount.Size = new System.Drawing.Size(40, 20);
            this.txt_RetryCount.TabIndex = 4;
            this.txt_RetryCount.Text = "1";
            // 
            // rad_ActUtlType
            // 
            this.rad_ActUtlType.Checked = true;
            this.rad_ActUtlType.Location = new System.Drawing.Point(16, 17);
            this.rad_ActUtlType.Name = "rad_ActUtlType";
            this.rad_ActUtlType.Size = new System.Drawing.Size(104, 17);
            this.rad_ActUtlType.TabIndex = 0;
            this.rad_ActUtlType.TabStop = true;
            this.rad_ActUtlType.Text = "ActUtlType";
            // 
            // btn_Close
            // 
            this.btn_Close.Location = new System.Drawing.Point(361, 77);
            this.btn_Close.Name = "btn_Close";
            this.btn_Close.Size = new System.Drawing.Size(128, 35);
            this.btn_Close.TabIndex = 4;
            this.btn_Close.Text = "Close";
            // 
            // lbl_Process
            // 
            this.lbl_Process.Location = new System.Drawing.Point(9, 10);
            this.lbl_Process.Name = "lbl_Process";
            this.lbl_Process.Size = new System.Drawing.Size(50, 25);
            this.lbl_Process.TabIndex = 0;
            this.lbl_Process.Text = "Process:";
            // 
            // txt_Process
            // 
            this.txt_Process.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txt_Process.Location = new System.Drawing.Point(65, 10);
            this.txt_Process.Name = "txt_Process";
            this.txt_Process.ReadOnly = true;
            this.txt_Process.Size = new System.Drawing.Size(40, 13);
            this.txt_Process.TabIndex = 1;
            // 
            // grp_Set
            // 
            this.grp_Set.Controls.Add(this.btn_GetDevice);
            this.grp_Set.Controls.Add(this.btn_SetDevice);
            this.grp_Set.Controls.Add(this.txt_DeviceDataSet);
            this.grp_Set.Controls.Add(this.txt_DeviceNameSet);
            this.grp_Set.Controls.Add(this.lbl_DeviceNameSet);
            this.grp_Set.Controls.Add(this.btn_GetDevice2);
            this.grp_Set.Controls.Add(this.btn_SetDevice2);
            this.grp_Set.Controls.Add(this.lbl_DeviceDataSet);
            this.grp_Set.Location = new System.Drawing.Point(11, 121);
            this.grp_Set.Name = "grp_Set";
            this.grp_Set.Size = new System.Drawing.Size(628, 120);
            this.grp_Set.TabIndex = 5;
            this.grp_Set.TabStop = false;
            this.grp_Set.Text = "Get/Set";
            // 
            // btn_GetDevice
            // 
            this.btn_GetDevice.Location = new System.Drawing.Point(486, 26);
            this.btn_GetDevice.Name = "btn_GetDevice";
            this.btn_GetDevice.Size = new System.Drawing.Size(128, 35);
            this.btn_GetDevice.TabIndex = 6;
            this.btn_GetDevice.Text = "GetDevice";
            // 
            // btn_SetDevice
            // 
            this.btn_SetDevice.Location = new System.Drawing.Point(486, 78);
            this.btn_SetDevice.Name = "btn_SetDevice";
            this.btn_SetDevice.Size = new System.Drawing.Size(128, 35);
            this.btn_SetDevice.TabIndex = 7;
            this.btn_SetDevice.Text = "SetDevice";
            // 
            // txt_DeviceDataSet
            // 
            this.txt_DeviceDataSet.AcceptsReturn = true;
            this.txt_DeviceDataSet.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txt_DeviceDataSet.Location = new System.Drawing.Point(222, 35);
            this.txt_DeviceDataSet.Name = "txt_DeviceDataSet";
            this.txt_DeviceDataSet.Size = new System.Drawing.Size(96, 20);
            this.txt_DeviceDataSet.TabIndex = 3;
            // 
            // txt_DeviceNameSet
            // 
            this.txt_DeviceNameSet.AcceptsReturn = true;
            this.txt_DeviceNameSet.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txt_DeviceNameSet.Location = new System.Drawing.Point(24, 35);
            this.txt_DeviceNameSet.Name = "txt_DeviceNameSet";
            this.txt_DeviceNameSet.Size = new System.Drawing.Size(96, 20);
            this.txt_DeviceNameSet.TabIndex = 1;
            // 
            // lbl_DeviceNameSet
            // 
            this.lbl_DeviceNameSet.Location = new System.Drawing.Point(24, 17);
            this.lbl_DeviceNameSet.Name = "lbl_DeviceNameSet";
            this.lbl_DeviceNameSet.Size = new System.Drawing.Size(88, 17);
            this.lbl_DeviceNameSet.TabIndex = 0;
            this.lbl_DeviceNameSet.Text = "DeviceName:";
            // 
            // btn_GetDevice2
            // 
            this.btn_GetDevice2.Location = new System.Drawing.Point(352, 26);
            this.btn_GetDevice2.Name = "btn_GetDevice2";
            this.btn_GetDevice2.Size = new System.Drawing.Size(128, 35);
            this.btn_GetDevice2.TabIndex = 4;
            this.btn_GetDevice2.Text = "GetDevice2";
            // 
            // btn_SetDevice2
            // 
            this.btn_SetDevice2.Location = new System.Drawing.Point(352, 78);
            this.btn_SetDevice2.Name = "btn_SetDevice2";
            this.btn_SetDevice2.Size = new System.Drawing.Size(128, 35);
            this.btn_SetDevice2.TabIndex = 5;
            this.btn_SetDevice2.Text = "SetDevice2";
            // 
            // lbl_DeviceDataSet
            // 
            this.lbl_DeviceDataSet.Location = new System.Drawing.Point(224, 17);
            this.lbl_DeviceDataSet.Name = "lbl_DeviceDataSet";
            this.lbl_DeviceDataSet.Size = new System.Drawing.Size(88, 17);
            this.lbl_DeviceDataSet.TabIndex = 2;
            this.lbl_DeviceDataSet.Text = "DeviceData:";
            // 
            // grp_CpuType
            // 
            this.grp_CpuType.Controls.Add(this.btn_GetCpuType);
            this.grp_CpuType.Location = new System.Drawing.Point(645, 122);
            this.grp_CpuType.Name = "grp_CpuType";
            this.grp_CpuType.Size = new System.Drawing.Size(143, 119);
            this.grp_CpuType.TabIndex = 8;
            this.grp_CpuType.TabStop = false;
            this.grp_CpuType.Text = "CpuType";
            // 
            // btn_GetCpuType
            // 
            this.btn_GetCpuType.Location = new System.Drawing.Point(6, 25);
            this.btn_GetCpuType.Name = "btn_GetCpuType";
            this.btn_GetCpuType.Size = new System.Drawing.Size(128, 35);
            this.btn_GetCpuType.TabIndex = 0;
            this.btn_GetCpuType.Text = "GetCpuType";
            // 
            // grp_Status
            // 
            this.grp_Status.Controls.Add(this.txt_Status);
            this.grp_Status.Controls.Add(this.Label1);
            this.grp_Status.Controls.Add(this.btn_SetCpuStatus);
            this.grp_Status.Controls.Add(this.lbl_StatusValue);
            this.grp_Status.Location = new System.Drawing.Point(794, 122);
            this.grp_Status.Name = "grp_Status";
            this.grp_Status.Size = new System.Drawing.Size(211, 119);
            this.grp_Status.TabIndex = 9;
            this.grp_Status.TabStop = false;
            this.grp_Status.Text = "Status";
            // 
            // txt_Status
            // 
            this.txt_Status.AcceptsReturn = true;
            this.txt_Status.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txt_Status.Location = new System.Drawing.Point(8, 33);
            this.txt_Status.Name = "txt_Status";
            this.txt_Status.Size = new System.Drawing.Size(53, 20);
            this.txt_Status.TabIndex = 1;
            this.txt_Status.Text = "0";
            // 
            // Label1
            // 
            this.Label1.Location = new System.Drawing.Point(6, 16);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(55, 17);
            this.Label1.TabIndex = 0;
            this.Label1.Text = "Status";
            // 
            // btn_SetCpuStatus
            // 
            this.btn_SetCpuStatus.Location = new System.Drawing.Point(71, 77);
            this.btn_SetCpuStatus.Name = "btn_SetCpuStatus";
            this.btn_SetCpuStatus.Size = new System.Drawing.Size(128, 35);
            this.btn_SetCpuStatus.TabIndex = 3;
            this.btn_SetCpuStatus.Text = "SetCpuStatus";
            // 
            // lbl_StatusValue
            // 
            this.lbl_StatusValue.Location = new System.Drawing.Point(72, 16);
            this.lbl_StatusValue.Name = "lbl_StatusValue";
            this.lbl_StatusValue.Size = new System.Drawing.Size(120, 55);
            this.lbl_StatusValue.TabIndex = 2;
            this.lbl_StatusValue.Text = "0:Remote RUN\r\n1:RemoteSTOP\r\n2:Remote Pause\r\n*No Retry";
            // 
            // grp_clock
            // 
            this.grp_clock.Controls.Add(this.Label2);
            this.grp_clock.Controls.Add(this.txt_Week);
            this.grp_clock.Controls.Add(this.lbl_Weekly);
            this.grp_clock.Controls.Add(this.lbl_sec);
            this.grp_clock.Controls.Add(this.lbl_Day);
            this.grp_clock.Controls.Add(this.txt_sec);
            this.grp_clock.Controls.Add(this.txt_Day);
            this.grp_clock.Controls.Add(this.txt_min);
            this.grp_clock.Controls.Add(this.lbl_min);
            this.grp_clock.Controls.Add(this.lbl_Month);
            this.grp_clock.Controls.Add(this.txt_Hour);
            this.grp_clock.Controls.Add(this.txt_Month);
            this.grp_clock.Controls.Add(this.lbl_Hour);
            this.grp_clock.Controls.Add(this.txt_Year);
            this.grp_clock.Controls.Add(this.lbl_Year);
            this.grp_clock.Controls.Add(this.btn_GetClockData);
            this.grp_clock.Controls.Add(this.btn_SetClockData);
            this.grp_clock.Location = new System.Drawing.Point(645, 257);
            this.grp_clock.Name = "grp_clock";
            this.grp_clock.Size = new System.Drawing.Size(360, 119);
            this.grp_clock.TabIndex = 10;
            this.grp_clock.TabStop = false;
            this.grp_clock.Text = "clock";
            // 
            // Label2
            // 
            this.Label2.Location = new System.Drawing.Point(107, 98);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(110, 20);
            this.Label2.TabIndex = 14;
            this.Label2.Text = "*No Retry";
            // 
            // txt_Week
            // 
            this.txt_Week.Location = new System.Drawing.Point(37, 92);
            this.txt_Week.Name = "txt_Week";
            this.txt_Week.Size = new System.Drawing.Size(40, 20);
            this.txt_Week.TabIndex = 7;
            // 
            // lbl_Weekly
            // 
            this.lbl_Weekly.Location = new System.Drawing.Point(0, 99);
            this.lbl_Weekly.Name = "lbl_Weekly";
            this.lbl_Weekly.Size = new System.Drawing.Size(40, 21);
            this.lbl_Weekly.TabIndex = 6;
            this.lbl_Weekly.Text = "Week";
            // 
            // lbl_sec
            // 
            this.lbl_sec.Location = new System.Drawing.Point(107, 74);
            this.lbl_sec.Name = "lbl_sec";
            this.lbl_sec.Size = new System.Drawing.Size(27, 17);
            this.lbl_sec.TabIndex = 12;
            this.lbl_sec.Text = "Sec";
            // 
            // lbl_Day
            // 
            this.lbl_Day.Location = new System.Drawing.Point(0, 75);
            this.lbl_Day.Name = "lbl_Day";
            this.lbl_Day.Size = new System.Drawing.Size(31, 17);
            this.lbl_Day.TabIndex = 4;
            this.lbl_Day.Text = "Day";
            // 
            // txt_sec
            // 
            this.txt_sec.Location = new System.Drawing.Point(140, 69);
            this.txt_sec.Name = "txt_sec";
            this.txt_sec.Size = new System.Drawing.Size(40, 20);
            this.txt_sec.TabIndex = 13;
            // 
            // txt_Day
            // 
            this.txt_Day.Location = new System.Drawing.Point(37, 69);
            this.txt_Day.Name = "txt_Day";
            this.txt_Day.Size = new System.Drawing.Size(40, 20);
            this.txt_Day.TabIndex = 5;
            // 
            // txt_min
            // 
            this.txt_min.Location = new System.Drawing.Point(140, 47);
            this.txt_min.Name = "txt_min";
            this.txt_min.Size = new System.Drawing.Size(40, 20);
            this.txt_min.TabIndex = 11;
            // 
            // lbl_min
            // 
            this.lbl_min.Location = new System.Drawing.Point(107, 50);
            this.lbl_min.Name = "lbl_min";
            this.lbl_min.Size = new System.Drawing.Size(36, 17);
            this.lbl_min.TabIndex = 10;
            this.lbl_min.Text = "Min";
            // 
            // lbl_Month
            // 
            this.lbl_Month.Location = new System.Drawing.Point(0, 51);
            this.lbl_Month.Name = "lbl_Month";
            this.lbl_Month.Size = new System.Drawing.Size(31, 17);
            this.lbl_Month.TabIndex = 2;
            this.lbl_Month.Text = "Mon";
            // 
            // txt_Hour
            // 
            this.txt_Hour.Location = new System.Drawing.Point(140, 24);
            this.txt_Hour.Name = "txt_Hour";
            this.txt_Hour.Size = new System.Drawing.Size(40, 20);
            this.txt_Hour.TabIndex = 9;
            // 
            // txt_Month
            // 
            this.txt_Month.Location = new System.Drawing.Point(37, 47);
            this.txt_Month.Name = "txt_Month";
            this.txt_Month.Size = new System.Drawing.Size(40, 20);
            this.txt_Month.TabIndex = 3;
            // 
            // lbl_Hour
            // 
            this.lbl_Hour.Location = new System.Drawing.Point(107, 26);
            this.lbl_Hour.Name = "lbl_Hour";
            this.lbl_Hour.Size = new System.Drawing.Size(36, 17);
            this.lbl_Hour.TabIndex = 8;
            this.lbl_Hour.Text = "Hour";
            // 
            // txt_Year
            // 
            this.txt_Year.Location = new System.Drawing.Point(37, 24);
            this.txt_Year.Name = "txt_Year";
            this.txt_Year.Size = new System.Drawing.Size(40, 20);
            this.txt_Year.TabIndex = 1;
            // 
            // lbl_Year
            // 
            this.lbl_Year.Location = new System.Drawing.Point(0, 27);
            this.lbl_Year.Name = "lbl_Year";
            this.lbl_Year.Size = new System.Drawing.Size(31, 17);
            this.lbl_Year.TabIndex = 0;
            this.lbl_Year.Text = "Year";
            // 
            // btn_GetClockData
            // 
            this.btn_GetClockData.Location = new System.Drawing.Point(223, 26);
            this.btn_GetClockData.Name = "btn_GetClockData";
            this.btn_GetClockData.Size = new System.Drawing.Size(128, 35);
            this.btn_GetClockData.TabIndex = 15;
            this.btn_GetClockData.Text = "GetClockData";
            // 
            // btn_SetClockData
            // 
            this.btn_SetClockData.Location = new System.Drawing.Point(223, 78);
            this.btn_SetClockData.Name = "btn_SetClockData";
            this.btn_SetClockData.Size = new System.Drawing.Size(128, 35);
            this.btn_SetClockData.TabIndex = 16;
            this.btn_SetClockData.Text = "SetClockData";
            // 
            // grp_Buffer
            // 
            this.grp_Buffer.Controls.Add(this.txt_IOAddress);
            this.grp_Buffer.Controls.Add(this.btn_ReadBuffer);
            this.grp_Buffer.Controls.Add(this.btn_WriteBuffer);
            this.grp_Buffer.Controls.Add(this.txt_BufferAddress);
            this.grp_Buffer.Controls.Add(this.lbl_IOAddress);
            this.grp_Buffer.Controls.Add(this.lbl_BufferAddress);
            this.grp_Buffer.Controls.Add(this.txt_BufferSize);
            this.grp_Buffer.Controls.Add(this.txt_BufferData);
            this.grp_Buffer.Controls.Add(this.lbl_BufferSize);
            this.grp_Buffer.Controls.Add(this.lbl_BufferData);
            this.grp_Buffer.Location = new System.Drawing.Point(645, 395);
            this.grp_Buffer.Name = "grp_Buffer";
            this.grp_Buffer.Size = new System.Drawing.Size(358, 286);
            this.grp_Buffer.TabIndex = 11;
            this.grp_Buffer.TabStop = false;
            this.grp_Buffer.Text = "Buffer Read/Write";
            // 
            // txt_IOAddress
            // 
            this.txt_IOAddress.AcceptsReturn = true;
            this.txt_IOAddress.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txt_IOAddress.Location = new System.Drawing.Point(100, 20);
            this.txt_IOAddress.Name = "txt_IOAddress";
            this.txt_IOAddress.Size = new System.Drawing.Size(96, 20);
            this.txt_IOAddress.TabIndex = 1;
            // 
            // btn_ReadBuffer
            // 
            this.btn_ReadBuffer.Location = new System.Drawing.Point(224, 27);
            this.btn_ReadBuffer.Name = "btn_ReadBuffer";
            this.btn_ReadBuffer.Size = new System.Drawing.Size(128, 35);
            this.btn_ReadBuffer.TabIndex = 9;
            this.btn_ReadBuffer.Text = "ReadBuffer";
            // 
            // btn_WriteBuffer
            // 
            this.btn_WriteBuffer.Location = new System.Drawing.Point(223, 78);
            this.btn_WriteBuffer.Name = "btn_WriteBuffer";
            this.btn_WriteBuffer.Size = new System.Drawing.Size(128, 35);
            this.btn_WriteBuffer.TabIndex = 0;
            this.btn_WriteBuffer.Text = "WriteBuffer";
            // 
            // txt_BufferAddress
            // 
            this.txt_BufferAddress.AcceptsReturn = true;
            this.txt_BufferAddress.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txt_BufferAddress.Location = new System.Drawing.Point(100, 47);
            this.txt_BufferAddress.Name = "txt_BufferAddress";
            this.txt_BufferAddress.Size = new System.Drawing.Size(96, 20);
            this.txt_BufferAddress.TabIndex = 3;
            // 
            // lbl_IOAddress
            // 
            this.lbl_IOAddress.Location = new System.Drawing.Point(6, 24);
            this.lbl_IOAddress.Name = "lbl_IOAddress";
            this.lbl_IOAddress.Size = new System.Drawing.Size(88, 17);
            this.lbl_IOAddress.TabIndex = 0;
            this.lbl_IOAddress.Text = "I/OAddress:";
            // 
            // lbl_BufferAddress
            // 
            this.lbl_BufferAddress.Location = new System.Drawing.Point(6, 50);
            this.lbl_BufferAddress.Name = "lbl_BufferAddress";
            this.lbl_BufferAddress.Size = new System.Drawing.Size(88, 17);
            this.lbl_BufferAddress.TabIndex = 2;
            this.lbl_BufferAddress.Text = "BufferAddress:";
            // 
            // txt_BufferSize
            // 
            this.txt_BufferSize.Location = new System.Drawing.Point(100, 74);
            this.txt_BufferSize.Name = "txt_BufferSize";
            this.txt_BufferSize.Size = new System.Drawing.Size(72, 20);
            this.txt_BufferSize.TabIndex = 5;
            // 
            // txt_BufferData
            // 
            this.txt_BufferData.AcceptsReturn = true;
            this.txt_BufferData.Location = new System.Drawing.Point(8, 121);
            this.txt_BufferData.Multiline = true;
            this.txt_BufferData.Name = "txt_BufferData";
            this.txt_BufferData.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txt_BufferData.Size = new System.Drawing.Size(340, 146);
            this.txt_BufferData.TabIndex = 7;
            // 
            // lbl_BufferSize
            // 
            this.lbl_BufferSize.Location = new System.Drawing.Point(6, 77);
            this.lbl_BufferSize.Name = "lbl_BufferSize";
            this.lbl_BufferSize.Size = new System.Drawing.Size(88, 17);
            this.lbl_BufferSize.TabIndex = 4;
            this.lbl_BufferSize.Text = "BufferSize:";
            // 
            // lbl_BufferData
            // 
            this.lbl_BufferData.Location = new System.Drawing.Point(6, 101);
            this.lbl_BufferData.Name = "lbl_BufferData";
            this.lbl_BufferData.Size = new System.Drawing.Size(88, 17);
            this.lbl_BufferData.TabIndex = 6;
            this.lbl_BufferData.Text = "BufferData:";
            // 
            // grp_GetErrorMessage
            // 
            this.grp_GetErrorMessage.Controls.Add(this.txt_GetErrorMessage);
            this.grp_GetErrorMessage.Controls.Add(this.lbl_GetErrorMessage);
            this.grp_GetErrorMessage.Controls.Add(this.btn_GetErrorMessage);
            this.grp_GetErrorMessage.Location = new System.Drawing.Point(645, 10);
            this.grp_GetErrorMessage.Name = "grp_GetErrorMessage";
            this.grp_GetErrorMessage.Size = new System.Drawing.Size(360, 63);
            this.grp_GetErrorMessage.TabIndex = 13;
            this.grp_GetErrorMessage.TabStop = false;
            this.grp_GetErrorMessage.Text = "Message";
            // 
            // txt_GetErrorMessage
            // 
            this.txt_GetErrorMessage.AcceptsReturn = true;
            this.txt_GetErrorMessage.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txt_GetErrorMessage.Location = new System.Drawing.Point(8, 33);
            this.txt_GetErrorMessage.Name = "txt_GetErrorMessage";
            this.txt_GetErrorMessage.Size = new System.Drawing.Size(86, 20);
            this.txt_GetErrorMessage.TabIndex = 1;
            this.txt_GetErrorMessage.Text = "0X0180840B";
            // 
            // lbl_GetErrorMessage
            // 
            this.lbl_GetErrorMessage.Location = new System.Drawing.Point(6, 16);
            this.lbl_GetErrorMessage.Name = "lbl_GetErrorMessage";
            this.lbl_GetErrorMessage.Size = new System.Drawing.Size(55, 17);
            this.lbl_GetErrorMessage.TabIndex = 0;
            this.lbl_GetErrorMessage.Text = "Code";
            // 
            // btn_GetErrorMessage
            // 
            this.btn_GetErrorMessage.Location = new System.Drawing.Point(220, 22);
            this.btn_GetErrorMessage.Name = "btn_GetErrorMessage";
            this.btn_GetErrorMessage.Size = new System.Drawing.Size(128, 35);
            this.btn_GetErrorMessage.TabIndex = 3;
            this.btn_GetErrorMessage.Text = "GetErrorMessage";
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1017, 710);
            this.Controls.Add(this.grp_GetErrorMessage);
            this.Controls.Add(this.grp_Buffer);
            this.Controls.Add(this.grp_clock);
            this.Controls.Add(this.grp_Status);
            this.Controls.Add(this.grp_CpuType);
            this.Controls.Add(this.grp_Set);
            this.Controls.Add(this.txt_Process);
            this.Controls.Add(this.lbl_Process);
            this.Controls.Add(this.btn_Open);
            this.Controls.Add(this.grp_Output);
            this.Controls.Add(this.grp_Random);
            this.Controls.Add(this.grp_Block);
            this.Controls.Add(this.grp_Control);
            this.Controls.Add(this.btn_Close);
            this.Name = "Form1";
            this.Text = "Sample_References";
            this.grp_Output.ResumeLayout(false);
            this.grp_Output.PerformLayout();
            this.grp_Random.ResumeLayout(false);
            this.grp_Random.PerformLayout();
            this.grp_Block.ResumeLayout(false);
            this.grp_Block.PerformLayout();
            this.grp_Control.ResumeLayout(false);
            this.grp_Control.PerformLayout();
            this.grp_Set.ResumeLayout(false);
            this.grp_Set.PerformLayout();
            this.grp_CpuType.ResumeLayout(false);
            this.grp_Status.ResumeLayout(false);
            this.grp_Status.PerformLayout();
            this.grp_clock.ResumeLayout(false);
            this.grp_clock.PerformLayout();
            this.grp_Buffer.ResumeLayout(false);
            this.grp_Buffer.PerformLayout();
            this.grp_GetErrorMessage.ResumeLayout(false);
            this.grp_GetErrorMessage.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        internal System.Windows.Forms.TextBox txt_ReturnCode;
        internal System.Windows.Forms.Button btn_Open;
        internal System.Windows.Forms.Label lbl_RetrunCode;
        internal System.Windows.Forms.Label lbl_Data;
        internal System.Windows.Forms.TextBox txt_Data;
        internal System.Windows.Forms.TextBox txt_DeviceNameRandom;
        internal System.Windows.Forms.GroupBox grp_Output;
        internal System.Windows.Forms.Label lbl_DeviceNameRandom;
        internal System.Windows.Forms.Button btn_WriteDeviceRandom2;
        internal System.Windows.Forms.Button btn_ReadDeviceRandom2;
        internal System.Windows.Forms.TextBox txt_DeviceNameBlock;
        internal System.Windows.Forms.GroupBox grp_Random;
        internal System.Windows.Forms.TextBox txt_DeviceSizeRandom;
        internal System.Windows.Forms.TextBox txt_DeviceDataRandom;
        internal System.Windows.Forms.Label lbl_DeviceSizeRandom;
        internal System.Windows.Forms.Label lbl_DeviceDataRandom;
        internal System.Windows.Forms.TextBox txt_LogicalStationNumber;
        internal System.Windows.Forms.Label lbl_LogicalStationNumber;
        internal System.Windows.Forms.Label lbl_DeviceNameBlock;
        internal System.Windows.Forms.GroupBox grp_Block;
        internal System.Windows.Forms.Button btn_ReadDeviceBlock2;
        internal System.Windows.Forms.Button btn_WriteDeviceBlock2;
        internal System.Windows.Forms.TextBox txt_DeviceSizeBlock;
        internal System.Windows.Forms.TextBox txt_DeviceDataBlock;
        internal System.Windows.Forms.Label lbl_DeviceSizeBlock;
        internal System.Windows.Forms.Label lbl_DeviceDataBlock;
        internal System.Windows.Forms.GroupBox grp_Control;
        internal System.Windows.Forms.RadioButton rad_ActUtlType;
        internal System.Windows.Forms.Button btn_Close;
        internal System.Windows.Forms.Label lbl_AverageTime;
        internal System.Windows.Forms.TextBox txt_AverageTime;
        internal System.Windows.Forms.Label lbl_RetryCount;
        internal System.Windows.Forms.TextBox txt_RetryCount;
        internal System.Windows.Forms.Label lbl_Process;
        internal System.Windows.Forms.TextBox txt_Process;
        internal System.Windows.Forms.Button btn_ReadDeviceRandom;
        internal System.Windows.Forms.Button btn_WriteDeviceRandom;
        internal System.Windows.Forms.Button btn_ReadDeviceBlock;
        internal System.Windows.Forms.Button btn_WriteDeviceBlock;
        internal System.Windows.Forms.GroupBox grp_Set;
        internal System.Windows.Forms.Button btn_GetDevice;
        internal System.Windows.Forms.Button btn_SetDevice;
        internal System.Windows.Forms.TextBox txt_DeviceDataSet;
        internal System.Windows.Forms.TextBox txt_DeviceNameSet;
        internal System.Windows.Forms.Label lbl_DeviceNameSet;
        internal System.Windows.Forms.Button btn_GetDevice2;
        internal System.Windows.Forms.Button btn_SetDevice2;
        internal System.Windows.Forms.Label lbl_DeviceDataSet;
        internal System.Windows.Forms.GroupBox grp_CpuType;
        internal System.Windows.Forms.Button btn_GetCpuType;
        internal System.Windows.Forms.GroupBox grp_Status;
        internal System.Windows.Forms.Button btn_SetCpuStatus;
        internal System.Windows.Forms.Label lbl_StatusValue;
        internal System.Windows.Forms.Label Label1;
        internal System.Windows.Forms.TextBox txt_Status;
        internal System.Windows.Forms.GroupBox grp_clock;
        internal System.Windows.Forms.Label lbl_Month;
        internal System.Windows.Forms.TextBox txt_Month;
        internal System.Windows.Forms.TextBox txt_Year;
        internal System.Windows.Forms.Label lbl_Year;
        internal System.Windows.Forms.Button btn_SetClockData;
        internal System.Windows.Forms.Label lbl_Day;
        internal System.Windows.Forms.TextBox txt_Day;
        internal System.Windows.Forms.TextBox txt_Week;
        internal System.Windows.Forms.Label lbl_Weekly;
        internal System.Windows.Forms.Label lbl_sec;
        internal System.Windows.Forms.TextBox txt_sec;
        internal System.Windows.Forms.TextBox txt_min;
        internal System.Windows.Forms.Label lbl_min;
        internal System.Windows.Forms.TextBox txt_Hour;
        internal System.Windows.Forms.Label lbl_Hour;
        internal System.Windows.Forms.Button btn_GetClockData;
        internal System.Windows.Forms.Label Label2;
        internal System.Windows.Forms.GroupBox grp_Buffer;
        internal System.Windows.Forms.Button btn_ReadBuffer;
        internal System.Windows.Forms.Button btn_WriteBuffer;
        internal System.Windows.Forms.TextBox txt_BufferAddress;
        internal System.Windows.Forms.Label lbl_BufferAddress;
        internal System.Windows.Forms.TextBox txt_BufferSize;
        internal System.Windows.Forms.TextBox txt_BufferData;
        internal System.Windows.Forms.Label lbl_BufferSize;
        internal System.Windows.Forms.Label lbl_BufferData;
        internal System.Windows.Forms.TextBox txt_IOAddress;
        internal System.Windows.Forms.Label lbl_IOAddress;
        internal System.Windows.Forms.GroupBox grp_GetErrorMessage;
        internal System.Windows.Forms.TextBox txt_GetErrorMessage;
        internal System.Windows.Forms.Label lbl_GetErrorMessage;
        internal System.Windows.Forms.Button btn_GetErrorMessage;
        private ActUtlTypeLib.ActUtlTypeClass com_ReferencesUtlType;
        private ActSupportMsgLib.ActSupportMsgClass com_ReferencesMsg;
        [System.Runtime.InteropServices.DllImport("winmm.dll", ExactSpelling = true, CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
        public static extern int timeBeginPeriod(int uPeriod);
        [System.Runtime.InteropServices.DllImport("winmm.dll", ExactSpelling = true, CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
        public static extern int timeEndPeriod(int uPeriod);
    }
}

#pragma warning restore 1591
