namespace Syncfusion.Windows.Forms.Tools
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Globalization;
    using Syncfusion.Core.Licensing;

    #region DoubleTextBox class
    /// <summary>
    /// Extends the functionality of the Syncfusion.Windows.Forms.Tools.NumericTextBox class to perform 
    /// validations for the range of double values.
    /// </summary>
    [ToolboxItem(true), Description("Represents a TextBox to handle double input and validation."),
    ToolboxBitmapAttribute(typeof(Syncfusion.Windows.Forms.Tools.PopupControlContainer), "ToolboxIcons.DoubleTextBox.bmp")]
    public class DoubleTextBox : NumericTextBox
    {
        #region Declarations
        /// <summary>
        /// default value for preservedDoubleValue
        /// </summary>
        private const string DEF_NULL_VALUE = "0";

        /// <summary>
        /// contains the double value to be initialized 
        /// </summary>
        private double initDoubleValue;

        /// <summary>
        /// contains the double value when the control enters.
        /// </summary>
        private double enterDoubleValue;

        /// <summary>
        /// preserved double value
        /// </summary>
        private double preservedDoubleValue;

        private double minValue = System.Double.MinValue;

        private double maxValue = System.Double.MaxValue;
        #endregion

        #region Events
        /// <summary>
        /// occurs when the double value is changed.
        /// </summary>
		[Category("PropertyChanged"), 
        Description("Occurs when the DoubleValue property is changed.")]
        public event System.EventHandler DoubleValueChanged;
        #endregion

        /// <summary>
        /// Initializes a new instance of the DoubleTextBox class.
        /// </summary>
        public DoubleTextBox()
        {
            try
            {
                // The resolver is attached only while the licensing check runs; the finally block
                // removes it even if that check throws.
                System.AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(SharedBaseAssembly.AssemblyResolver);
                new LicensedComponent(typeof(DoubleTextBox));
            }
            finally
            {
                System.AppDomain.CurrentDomain.AssemblyResolve -= new ResolveEventHandler(SharedBaseAssembly.AssemblyResolver);
            }

            SetDefaultValue(0.0);
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            // make the text box to be sigle line.
            this.Multiline = false;

            NullString = "0.0";
        }

        /// <summary>
        /// Initializes the double text box.
        /// </summary>
        protected override void InitializeNumberTextBox()
        {
            // Suppresses DoubleValueChanged while the initial value is applied.
            ignoreTextChange = true;

            base.InitializeNumberTextBox();

            SetNumberFormatInfoInitValues();

            // initDoubleValue holds any value assigned to DoubleValue while Initializing. An
            // out-of-range value falls back to MinValue.
            if (IsValid(this.initDoubleValue))
            {
                this.DoubleValue = this.initDoubleValue;
            }
            else
            {
                this.DoubleValue = this.MinValue;
            }

            ignoreTextChange = false;
        }


        /// <summary>
        /// This method will check the validity of the given double string with respect to the number format info.
        /// </summary>
        /// <param name="doubleString">double value to be validated.</param>
        /// <returns></returns>
        protected override bool IsValidNumberValue(string doubleString)
        {
            bool valid = true;

            try
            {
                // Any exception counts as invalid, including a null string and a value outside the
                // double range.
                double.Parse(doubleString, this.NumberFormatInfoObject);
            }
            catch
            {
                valid = false;
            }

            return valid;
        }

        /// <summary>
        /// Gets the length of the number part.
        /// </summary>
        /// <param name="numberValue">The double number value.</param>
        /// <returns></returns>
        [Syncfusion.Documentation.DocumentationExclude]
        protected int GetNumberPartLength(double numberValue)
        {
            return GetNumberPartLength(numberValue.ToString());
        }

        /// <summary>
        /// Gets the (raw) double value grom the specified double string.
        /// </summary>
        /// <param name="formattedText">The double string.</param>
        /// <param name="startPosition">Starting index in the double string.</param>
        /// <returns>raw double value.</returns>
        [Syncfusion.Documentation.DocumentationExclude]
        protected override string GetNumberValue(string formattedText, int startPosition)
        {
            double number = 0.0;
           
            
                string toBeVerified = string.Empty;
                string result = string.Empty;

                if (startPosition < formattedText.Length)
                {
                    toBeVerified = formattedText.Substring(0, startPosition) +
                        formattedText.Substring(startPosition);
                }
                else
                {
                    toBeVerified = formattedText;
                }

                try
                {
                    result = RemoveFormatting(toBeVerified);

                    // Text that becomes empty once formatting is removed is treated as zero.
                    if (result == string.Empty)
                    {
                        result = "0";
                    }

                    string maxDoubleString = string.Format(this.NumberFormatInfoObject, "{0:n}", double.MaxValue);
                    string minDoubleString = string.Format(this.NumberFormatInfoObject, "{0:n}", double.MinValue);

                    //Tp avoid the Arithmetic Exception.
                    if (!maxDoubleString.Equals(formattedText) && !minDoubleString.Equals(formattedText))
                        number = double.Parse(result, NumberStyles.Any, this.NumberFormatInfoObject);                    
                }
                catch
                {
                    // The edit is flagged through rollBackOperation and 0 is returned.
                    rollBackOperation = true;
                }

                // Only positive results are flipped, so a value that already parsed as negative is
                // not made positive again; zero stays 0.
                if (IsNegative && number > 0.0)
                {
                    number *= -1.0;
                }

				return number.ToString();        
        }


        /// <summary>
        /// Determines whether the value is negative or not.
        /// </summary>
        /// <param name="rawValue">The raw value.</param>
        /// <returns></returns>
        [Syncfusion.Documentation.DocumentationExclude]
        protected override bool CheckIfNegative(string rawValue)
        {
            if ((rawValue != null) && (rawValue != string.Empty))
            {
                // rawValue must be null, empty or parsable in the current culture; any other text
                // throws FormatException.
                double number = Convert.ToDouble(rawValue);

                if ((number < 0) && (!double.IsNaN(number)))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Resets the text based upon the current number format information.
        /// </summary>
        /// <param name="currentText">The current text.</param>
        /// <param name="previousFormat">The previous format information.</param>
        protected override void FormatChanged(string currentText, NumberFormatInfo previousFormat)
        {
            double dblValue = 0.0;

            if (!this.Initializing)
            {
                try
                {
                    try
                    {
                        if (this.GetPreserveData())
                        {
                            dblValue = this.DoubleValue;
                        }
                        else
                        {
                            currentText = currentText.Trim();

                            if (currentText != string.Empty)
                            {
                                // Text that is not preserved was rendered with the previous
                                // format, so it is parsed with that format.
                                dblValue = double.Parse(currentText, NumberStyles.Float | NumberStyles.AllowThousands, previousFormat);
                            }
                        }
                    }
                    catch
                    {
                        dblValue = Convert.ToDouble(this.GetNumberValue(currentText, 0));
                    }
                }
                finally
                {
                    // Runs even if the fallback parse throws, so the text is always rewritten in
                    // the new format (as 0 if nothing parsed) before any exception propagates.
                    this.ApplyFormattingAndSetText(dblValue.ToString());
                }
            }
        }

        /// <summary>
        /// Toggles the negative state of the current text.
        /// </summary>
        /// <param name="currentText">The current text.</param>
        /// <returns></returns>
        [Syncfusion.Documentation.DocumentationExclude]
        protected override string ToggleNegative(string currentText)
        {
            double dblValue = Convert.ToDouble(currentText);

            dblValue *= -1.0;

            // Zero negated gives -0.0, which still equals 0.0 and prints as "0" on .NET Framework,
            // so the sign of a zero is tracked through the zero-negative flag instead.
            if (dblValue.Equals(0.0))
            {
                this.SetZeroNegative(!this.GetZeroNegative());
            }

            return dblValue.ToString();
        }

        /// <summary>
        /// Applies the double point formatting on the specified string value.
        /// </summary>
        /// <param name="rawValue">The string to be formatted.</param>
        /// <returns>formatted string output.</returns>
        [Syncfusion.Documentation.DocumentationExclude]
        protected override string ApplyFormatting(string rawValue)
        {
            double number = 0.0;

            if ((rawValue != null)&&(rawValue != string.Empty))
            {
                number = Convert.ToDouble(rawValue);
            }
            else if (this.UseNullString)
            {
                // With no raw value and UseNullString set, NullString is shown instead of a
                // formatted zero.
                return string.Format(this.NullFormat, "{0}", this.NullString);
            }
            // The "n" format uses the group separator and decimal digits of
            // NumberFormatInfoObject. For example, 1234.5 with "," grouping and 2 digits gives
            // "1,234.50".
            return string.Format(this.NumberFormatInfoObject, "{0:n}", number);
        }

        private bool IsValid(double value)
        {
			// NaN and both infinities always count as valid, so they bypass the MinValue/MaxValue
			// range; finite values must lie within it, bounds included. If MinValue exceeds
			// MaxValue, no finite value is valid.
			bool ret_value =  double.IsNaN(value) || double.IsInfinity(value);

			if (!ret_value)
			{
				ret_value =  (value >= this.MinValue && value <= this.MaxValue);	
			}

			return ret_value;
        }


        /// <summary>
        /// Gets or sets the text for this control.
        /// </summary>
        [RefreshProperties(RefreshProperties.Repaint),
        Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                SetTextProperty(value);
            }
        }


        /// <summary>
        /// Sets the text property value.
        /// </summary>
        /// <param name="newText">The new text for this control.</param>
        protected override void SetTextProperty(string newText)
        {
            bool result = true;

            bool nullString = ((newText == null) || (newText == string.Empty));

            // Empty text with UseNullString goes to the base class as null text. Without it, empty
            // text is treated as "0".
            if ((this.UseNullString) && (nullString != false))
            {
                result = false;
            }
            else
            {
                try
                {
                    double number;

                    if (nullString)
                    {
                        number = double.Parse(DEF_NULL_VALUE, NumberStyles.Number, this.NumberFormatInfoObject);
                    }
                    else
                    {
                        // NumberStyles.Number allows no exponent, so text such as "1E5" fails here
                        // and is passed to the base class unchanged.
                        number = double.Parse(newText, NumberStyles.Number, this.NumberFormatInfoObject);
                    }

                    SetDoubleValue(number);
                }
                catch
                {
                    result = false;
                }
            }

            if (!result)
            {
                base.SetTextProperty(newText);
            }
        }


        /// <summary>
        /// Gets or sets the double value of the control.
        /// </summary>
        [Browsable(true), Category("Data"), RefreshProperties(RefreshProperties.Repaint),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
        Description("The double value of the currency control.")]
        public double DoubleValue
        {
            get
            {
                // While the preserve flag is set, the exact stored value is returned instead of
                // the displayed text, which is rounded to the format's digits. For example,
                // 1.23456 shown with two decimals as "1.23" still reads back as 1.23456.
                if (this.GetPreserveData())
                {
                    return preservedDoubleValue;
                }
                return Convert.ToDouble(this.GetNumberValue(this.Text, 0));
            }
            set
            {
                if (!this.Initializing)
                {
                    SetDoubleValue(value);
                }
                else
                {
                    // Applied later by InitializeNumberTextBox, where it is range-checked.
                    initDoubleValue = value;
                }
            }
        }

        /// <summary>
        /// Sets the double value.
        /// </summary>
        /// <param name="newValue">The double value.</param>
        protected void SetDoubleValue(double newValue)
        {
            this.SelectionStart = 0;
            this.SelectionLength = this.Text.Length;

            // An out-of-range value is ignored without any message: the text, the stored value and
            // the sign stay unchanged and no event is raised.
            if (this.IsValid(newValue))
            {
                this.IsNegative = newValue < 0.0;

                this.preservedDoubleValue = newValue;

                this.SetPreserveData(true);
                this.ApplyFormattingAndSetText(newValue.ToString("r"));
            }
        }

        /// <summary>
        /// Gets or sets the maximum double value.
        /// </summary>
        [Category("Behavior"), 
        Description("Gets or sets the maximum value that can be set through the DoubleTextBox.")]
        public double MaxValue
        {
            get
            {
                return this.maxValue;
            }
            set
            {
                this.maxValue = value;

                if (!this.IsValid(this.DoubleValue))
                {
                    // If the current value falls outside the new range, it snaps to the new
                    // maximum. For example, with range 0..10 and value 5, setting MaxValue to 3
                    // gives 3. A maximum below MinValue is itself invalid, so SetDoubleValue
                    // ignores it.
                    this.DoubleValue = value;
                }
            }
        }

        /// <summary>
        /// Gees a value indicating whether the value is to be serialized or not.
        /// </summary>
        /// <returns></returns>
        private bool ShouldSerializeMaxValue()
        {
            // The designer finds ShouldSerializeMaxValue and ResetMaxValue by name; the full
            // double range is the default that is not serialized.
            if (this.maxValue != System.Double.MaxValue)
            {
                return true;
            }

            return false;
        }

        private void ResetMaxValue()
        {
            this.MaxValue = System.Double.MaxValue;
        }

        /// <summary>
        /// Gets or sets the minimum double value.
        /// </summary>
        [Category("Behavior"), 
        Description("Gets or sets the minimum value that can be set through the DoubleTextBox.")]
        public double MinValue
        {
            get
            {
                return this.minValue;
            }
            set
            {
                this.minValue = value;

                if (!this.IsValid(this.DoubleValue))
                {
                    // Snaps to the new minimum, with the same rules as MaxValue. The order in
                    // which the two bounds are set therefore affects the result.
                    this.DoubleValue = value;
                }
            }
        }

        /// <summary>
        /// Gees a value indicating whether the value is to be serialized or not.
        /// </summary>
        /// <returns></returns>
        private bool ShouldSerializeMinValue()
        {
            // The designer finds ShouldSerializeMinValue and ResetMinValue by name;
            // double.MinValue is the default that is not serialized.
            if (this.minValue != System.Double.MinValue)
            {
                return true;
            }

            return false;
        }

        private void ResetMinValue()
        {
            this.MinValue = System.Double.MinValue;
        }


        /// <summary>
        /// Determines whether the value given max and min criteria.
        /// </summary>
        /// <param name="currentTextValue">The current double value.</param>
        /// <param name="ignoreLength">if set to <c>true</c> [ignore length].</param>
        /// <returns></returns>
        [Syncfusion.Documentation.DocumentationExclude]
        protected override bool CheckForMinMax(string currentTextValue, bool ignoreLength)
        {
            // Keystrokes are never rejected for range; the range is applied in SetDoubleValue and
            // OnValidating instead.
            return true;
        }

        /// <summary>
        /// Raises the DoubleValueChanged event.
        /// </summary>
        /// <param name="e">Event arguments.</param>
        protected virtual void OnDoubleValueChanged(System.EventArgs e)
        {
            // Raised on every text change, including changes that only reformat the text.
            if ((!this.ignoreTextChange)&&(this.DoubleValueChanged != null))
            {
                this.DoubleValueChanged(this, e);
            }
        }


        /// <summary>
        /// Raises the TextChanged event.
        /// </summary>
        /// <param name="e">Event arguments.</param>
        protected override void OnTextChanged(System.EventArgs e)
        {
            // The preserve flag is cleared while TextChanged handlers run, so DoubleValue is
            // parsed from the new text; it is restored afterwards so a value stored by
            // SetDoubleValue stays preserved.
            bool oldFlag = this.GetPreserveData();

            this.SetPreserveData(false);

            base.OnTextChanged(e);

            this.OnDoubleValueChanged(e);

            this.SetPreserveData(oldFlag);
        }


        /// <summary>
        /// Signals the object that it has received the input focus.
        /// </summary>
        /// <param name="args"></param>
        protected override void OnEnter(System.EventArgs args)
        {
            this.enterDoubleValue = this.DoubleValue;
            base.OnEnter(args);
        }


        /// <summary>
        /// Adjust the values on the same lines as for the CurrencyTextBox in the OnValidating event
        /// </summary>
        /// <param name="e">CancelEventArgs.</param>
        protected override void OnValidating(System.ComponentModel.CancelEventArgs e)
        {

            if (!this.NullState)
            {
                double dblValue = this.DoubleValue;

                if (!this.IsValid(dblValue))
                {
                    // Out-of-range values are clamped to the nearer bound before Validating
                    // handlers run. NaN passes IsValid and is never clamped.
                    if (dblValue < this.MinValue)
                    {
                        this.DoubleValue = this.MinValue;
                    }
                    else
                    {

                        this.DoubleValue = this.MaxValue;
                    }
                }

            }

            base.OnValidating(e);
        }

        /// <summary>
        /// Sets the value for the numberValue pointed by the UI editor properties like handler/acceptor
        /// </summary>
        protected override void SetNullNumberValue()
        {
            // In the null state, DoubleValue reads 0.0 instead of parsing the null text.
            this.preservedDoubleValue = 0.0;

            this.SetPreserveData(true);
        }

        /// <summary>
        /// Checks whether the object passed as a parameter is of the same type as that of the control 
        /// </summary>
        /// <param name="val">the object which is to be checked</param>
        /// <returns>Boolean </returns>
        protected override bool IsAssignable(object val)
        {
            if ((val == null) || (System.Convert.IsDBNull(val)))
            {
                return false;
            }

            // Only a boxed double passes; a boxed int or decimal returns false. This matches the
            // unboxing cast in SetValue.
            return typeof(System.Double).IsAssignableFrom(val.GetType());
        }

        /// <summary>
        /// Sets the double value
        /// </summary>
        /// <param name="val">double value that is to be set to the control specific value.</param>
        protected override void SetValue(object val)
        {
            // Unboxing throws InvalidCastException unless val is a boxed double, so IsAssignable
            // must approve it first.
            this.DoubleValue = (double)val;
        }

        /// <summary>
        /// Gets the (double) value from the control.
        /// </summary>
        /// <returns>the value of the control.</returns>
        protected override object GetValue()
        {
            return this.DoubleValue;
        }


        #region Key handlers

        /// <summary>
        /// Handles the "." key pressed operation.
        /// </summary>
        /// <returns></returns>
        [Syncfusion.Documentation.DocumentationExclude]
        protected override bool HandleDecimalKey()
        {
            int selectionStart = this.SelectionStart;

			string currentText = this.Text;

            int decimalPos = this.GetDecimalSeparatorPosition(currentText);

            // The caret moves just past the existing separator instead of inserting a second one.
            // A position of zero or less leaves the key unhandled here.
            if (decimalPos > 0)
            {
                decimalPos = decimalPos + 1;

                this.SetEmptySelection(decimalPos);
            }
            else
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Handles the subtraction key stroke operation.
        /// </summary>
        /// <returns>Modifed state.</returns>
        protected override NumberModifyState HandleSubtractKey()
        {
            NumberModifyState modified = base.HandleSubtractKey();

            if (this.DeleteSelectionOnNegative)
            {
                // After the sign toggle, the caret is placed at the decimal separator.
                this.SetEmptySelection(GetDecimalSeparatorPosition(this.GetTextBoxText()));
            }

            return modified;
        }

        /// <summary>
        /// Preserve the typed key till decimal text typed
        /// </summary>
        /// <param name="currentText">Text in text box</param>
        /// <param name="startPosition">SelectionStart position</param>
        /// <param name="selectionLength">SelectionLength position</param>
        /// <param name="textToBeInserted">Text to be inserted</param>
        /// <param name="pasteOperation">Boolean value of paste operation is true or not.</param>
        /// <returns> NumberModifyState </returns>
        protected override NumberModifyState PrepareInsertString(string currentText, int startPosition, int selectionLength, string textToBeInserted, bool pasteOperation)
        {
            if (this.DoubleValue == 0.0)
            {
                // When the value is zero, everything after the end of the selection is dropped.
                // For example, "0.00" with the caret at 1 and no selection becomes "0".
                // startPosition plus selectionLength must not exceed the text length.
                currentText = currentText.Substring(0, startPosition + selectionLength);
            }
            return base.PrepareInsertString(currentText, startPosition, selectionLength, textToBeInserted, pasteOperation);
        }
        #endregion
    }
    #endregion
}
