/*
 * Text box for a number. Value is set with an int, a long or a decimal and Text shows it. Value
 * reads the number back from Text, as typeValue when that is set, else as the type of the value
 * last set (int before any), so the caller unboxes it with the cast of the type it set. Text that
 * holds no number reads as 0, so Value is never null.
 */
#region

using System;

#endregion

namespace TControl
{
    public class NumericBox : TextBox
    {
        /// <summary>
        /// The type Value gives back; left null, Value gives back the type last set.
        /// </summary>
        public Type typeValue;
        private Type valueType = typeof(int);

        public object Value
        {
            get
            {
                decimal number;
                decimal.TryParse(Text, out number);
                return Convert.ChangeType(number, typeValue ?? valueType);
            }
            set
            {
                valueType = value.GetType();
                Text = value.ToString();
            }
        }
    }
}
