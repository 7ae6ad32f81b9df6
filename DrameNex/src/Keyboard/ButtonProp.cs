/*
 * Holds the data for one on-screen keyboard key: an identifying key, the rectangle it occupies,
 * the text it gives in normal and upper state, and its button kind. The two constructors differ
 * only in whether the kind is passed or defaults to Standard.
 */
using System.Drawing;

namespace DrameNex.Keyboard
{
    public class ButtonProp
    {

        /// <summary>
        /// Standard is the kind the four-argument constructor sets.
        /// </summary>
        public enum eTypeButton
        {
            Standard,
            Shift,
            Back,
            Return
        };
        
        public string Key;

        /// <summary>
        /// Rectangle is a struct, so this field keeps its own copy of the bounds passed in.
        /// </summary>
        public Rectangle Rectangle;

        public string Value;

        /// <summary>
        /// Used in place of Value for the upper state; both are stored as given, even when they are
        /// equal.
        /// </summary>
        public string ValueUpper;

        public eTypeButton TypeButton;

        public ButtonProp(string key, string value, string valueUpper, Rectangle rect)
        {
            Key = key;
            
            Rectangle = rect;
            
            Value = value;
            
            ValueUpper = valueUpper;

            TypeButton = eTypeButton.Standard;
        }

        public ButtonProp(string key, string value, string valueUpper, Rectangle rect, eTypeButton typeButton)
        {
            Key = key;

            Rectangle = rect;

            Value = value;

            ValueUpper = valueUpper;

            TypeButton = typeButton;
        }
    }
}
