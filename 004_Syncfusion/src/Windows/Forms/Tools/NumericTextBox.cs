/*
 * A TextBox base for number entry that keeps a cloned NumberFormatInfo, the sign and some mode
 * flags, and sends typing through virtual hooks that a derived box overrides for parsing, checking
 * and formatting. OnKeyPress passes the minus key to HandleSubtractKey, the decimal separator to
 * HandleDecimalKey, and every other printable character to PrepareInsertString.
 * PrepareInsertString splices the character into the selection, reduces the text to digits and
 * keeps the result only when IsValidNumberValue and CheckForMinMax agree. EndInit closes setup by
 * writing the formatted default value.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Text;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
	/// <summary>
	/// The result of a change to the number in a NumericTextBox: the new text and caret position.
	/// </summary>
	public class NumberModifyState
	{
		/// <summary>
		/// Left null by PrepareInsertString when the edit is refused; OnKeyPress tests for that
		/// null before it replaces the box text.
		/// </summary>
		private string text;
		private int caretPosition;

		public NumberModifyState()
		{
		}

		public string Text
		{
			get { return text; }
			set { text = value; }
		}

		public int CaretPosition
		{
			get { return caretPosition; }
			set { caretPosition = value; }
		}
	}

	/// <summary>
	/// Base of the text boxes that hold a formatted number: it keeps the number format and the sign,
	/// and leaves parsing and formatting of the value to the derived box.
	/// </summary>
	public class NumericTextBox : TextBox
	{
		protected bool ignoreTextChange;
		protected bool rollBackOperation;

		/// <summary>
		/// A clone, so changing this format leaves the current culture's own NumberFormat as it
		/// was; its NumberDecimalSeparator drives RemoveFormatting and the decimal key test.
		/// </summary>
		private NumberFormatInfo numberFormatInfo;
		/// <summary>
		/// The sign is held here because RemoveFormatting drops any minus sign; HandleSubtractKey
		/// sets it from CheckIfNegative.
		/// </summary>
		private bool isNegative;
		private bool zeroNegative;
		private bool preserveData;
		/// <summary>
		/// True from BeginInit until EndInit; nothing else here sets it.
		/// </summary>
		private bool initializing;
		private bool useNullString;
		private string nullString = string.Empty;
		private IFormatProvider nullFormat = CultureInfo.CurrentCulture;
		private bool deleteSelectionOnNegative;
		/// <summary>
		/// Zero unless SetDefaultValue is called; InitializeNumberTextBox formats it at EndInit.
		/// </summary>
		private double defaultValue;

		public NumericTextBox()
		{
			numberFormatInfo = (NumberFormatInfo)CultureInfo.CurrentCulture.NumberFormat.Clone();
		}

		[Browsable(false)]
		public NumberFormatInfo NumberFormatInfoObject
		{
			get { return numberFormatInfo; }
			set
			{
				NumberFormatInfo previous = numberFormatInfo;
				numberFormatInfo = value;
				// The box text still holds the old formatting when FormatChanged runs, so a
				// derived box can read it with the previous format and rewrite it with the new
				// one; the base FormatChanged does nothing.
				FormatChanged(GetTextBoxText(), previous);
			}
		}

		[Browsable(false)]
		public bool IsNegative
		{
			get { return isNegative; }
			set { isNegative = value; }
		}

		[Browsable(false)]
		public bool Initializing
		{
			get { return initializing; }
		}

		public bool UseNullString
		{
			get { return useNullString; }
			set { useNullString = value; }
		}

		public string NullString
		{
			get { return nullString; }
			set { nullString = value; }
		}

		[Browsable(false)]
		public IFormatProvider NullFormat
		{
			get { return nullFormat; }
			set { nullFormat = value; }
		}

		/// <summary>
		/// Gets whether the box shows the null string rather than a number.
		/// </summary>
		[Browsable(false)]
		public bool NullState
		{
			get { return useNullString && GetTextBoxText() == nullString; }
		}

		public bool DeleteSelectionOnNegative
		{
			get { return deleteSelectionOnNegative; }
			set { deleteSelectionOnNegative = value; }
		}

		public void BeginInit()
		{
			initializing = true;
		}

		public void EndInit()
		{
			initializing = false;
			// Initializing already reads false when InitializeNumberTextBox writes the default
			// value.
			InitializeNumberTextBox();
		}

		protected void SetDefaultValue(double value)
		{
			defaultValue = value;
		}

		protected void SetNumberFormatInfoInitValues()
		{
			if (numberFormatInfo == null)
				numberFormatInfo = (NumberFormatInfo)CultureInfo.CurrentCulture.NumberFormat.Clone();
		}

		protected int GetNumberPartLength(string text)
		{
			return RemoveFormatting(text).Length;
		}

		/// <summary>
		/// Keeps only the digits and the decimal separator; the sign is held in IsNegative.
		/// </summary>
		protected string RemoveFormatting(string text)
		{
			StringBuilder sb = new StringBuilder();
			string separator = numberFormatInfo.NumberDecimalSeparator;
			// Example with separator ".": "$-1,234.50" gives "1234.50"; group separators, currency
			// symbols and the minus sign are all dropped.
			for (int i = 0; i < text.Length; i++)
			{
				if (char.IsDigit(text[i]))
					sb.Append(text[i]);
				else if (string.CompareOrdinal(text, i, separator, 0, separator.Length) == 0)
				{
					sb.Append(separator);
					// Skips the rest of a multi-character separator; the loop's own increment then
					// moves past its last character.
					i += separator.Length - 1;
				}
			}
			return sb.ToString();
		}

		protected bool GetPreserveData()
		{
			return preserveData;
		}

		protected void SetPreserveData(bool value)
		{
			preserveData = value;
		}

		protected void ApplyFormattingAndSetText(string rawValue)
		{
			base.Text = ApplyFormatting(rawValue);
		}

		protected bool GetZeroNegative()
		{
			return zeroNegative;
		}

		protected void SetZeroNegative(bool value)
		{
			zeroNegative = value;
		}

		protected int GetDecimalSeparatorPosition(string text)
		{
			return text.IndexOf(numberFormatInfo.NumberDecimalSeparator);
		}

		protected void SetEmptySelection(int position)
		{
			SelectionStart = Math.Max(0, position);
			SelectionLength = 0;
		}

		protected string GetTextBoxText()
		{
			return base.Text;
		}

		protected virtual void InitializeNumberTextBox()
		{
			ApplyFormattingAndSetText(defaultValue.ToString());
		}

		protected virtual bool IsValidNumberValue(string value)
		{
			return true;
		}

		protected virtual string GetNumberValue(string formattedText, int startPosition)
		{
			return RemoveFormatting(formattedText);
		}

		protected virtual bool CheckIfNegative(string rawValue)
		{
			return false;
		}

		protected virtual void FormatChanged(string currentText, NumberFormatInfo previousFormat)
		{
		}

		protected virtual string ToggleNegative(string currentText)
		{
			return currentText;
		}

		protected virtual string ApplyFormatting(string rawValue)
		{
			return rawValue;
		}

		protected virtual void SetTextProperty(string newText)
		{
			// With UseNullString on, null or empty text shows NullString instead.
			base.Text = (useNullString && string.IsNullOrEmpty(newText)) ? nullString : newText;
		}

		protected virtual bool CheckForMinMax(string currentTextValue, bool ignoreLength)
		{
			return true;
		}

		protected virtual void SetNullNumberValue()
		{
		}

		protected virtual bool IsAssignable(object val)
		{
			return false;
		}

		protected virtual void SetValue(object val)
		{
		}

		protected virtual object GetValue()
		{
			return null;
		}

		protected virtual bool HandleDecimalKey()
		{
			return false;
		}

		/// <summary>
		/// The minus key turns the sign of the number.
		/// </summary>
		protected virtual NumberModifyState HandleSubtractKey()
		{
			NumberModifyState state = new NumberModifyState();
			// Start 0 takes the digits of the whole text; the base ToggleNegative returns them
			// unchanged and the base CheckIfNegative returns false, so the sign changes only
			// through a derived box's overrides.
			string raw = ToggleNegative(GetNumberValue(GetTextBoxText(), 0));
			isNegative = CheckIfNegative(raw);
			state.Text = ApplyFormatting(raw);
			state.CaretPosition = SelectionStart;
			// Assigned through base.Text directly, so SetTextProperty's NullString substitution
			// does not apply here.
			base.Text = state.Text;
			return state;
		}

		/// <summary>
		/// Inserts text in place of the selection, and keeps the result only when it is a valid
		/// number within range.
		/// </summary>
		protected virtual NumberModifyState PrepareInsertString(string currentText, int startPosition, int selectionLength, string textToBeInserted, bool pasteOperation)
		{
			NumberModifyState state = new NumberModifyState();
			// Clamping keeps Substring in range when the caret lies past the text. Example:
			// "12.5", start 1, selection length 2, inserting "7" gives "175" with the caret at 2.
			startPosition = Math.Min(startPosition, currentText.Length);
			string text = currentText.Substring(0, startPosition) + textToBeInserted +
				currentText.Substring(Math.Min(currentText.Length, startPosition + selectionLength));
			string raw = GetNumberValue(text, 0);
			// A paste passes true as CheckForMinMax's ignoreLength.
			if (IsValidNumberValue(raw) && CheckForMinMax(raw, pasteOperation))
			{
				state.Text = ApplyFormatting(raw);
				state.CaretPosition = startPosition + textToBeInserted.Length;
			}
			return state;
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			base.OnKeyPress(e);
			// The minus key is always consumed and toggles the sign, wherever the caret is.
			if (e.KeyChar == '-')
			{
				HandleSubtractKey();
				e.Handled = true;
			}
			else if (e.KeyChar.ToString() == numberFormatInfo.NumberDecimalSeparator)
				e.Handled = HandleDecimalKey();
			else if (!char.IsControl(e.KeyChar))
			{
				// Control characters such as Backspace skip this branch and keep the TextBox's own
				// handling.
				NumberModifyState state = PrepareInsertString(GetTextBoxText(), SelectionStart, SelectionLength, e.KeyChar.ToString(), false);
				if (state.Text != null)
				{
					base.Text = state.Text;
					SetEmptySelection(state.CaretPosition);
				}
				// Handled even when the edit was refused, so the TextBox never inserts the
				// character itself.
				e.Handled = true;
			}
		}
	}
}
