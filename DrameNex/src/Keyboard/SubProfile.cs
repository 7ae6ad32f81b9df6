/*
 * One section of a keyboard layout, made of rows of buttons whose data lives in the profile's
 * shared settings list. Load and Save use the same keys, and every button gets the section's
 * Setting. Setting must therefore be assigned before Load, Save or AddButton is called.
 */
using System.Collections.Generic;
using System.Linq;

namespace DrameNex.Keyboard
{
    public class SubProfile
    {
        public string Name;
        public int Index;
        public int Rows;
        public bool IsRendered;
        public Setting.List Setting;
        public List<Button> Buttons = new List<Button>();

        public SubProfile() { }

        public void AddButton(Button button)
        {
            button.Setting = this.Setting;
            Buttons.Add(button);
        }

        internal void Load()
        {
            // Name and row count are keyed by Index, but the per-row button counts and the button
            // keys are keyed by the Name just read. For example, Index 0 named Alpha gives
            // SubProfile_0, SubProfile_0_Rows, SubProfile_Alpha_Row1_Buttons and Alpha_1_0.
            Name = (string)Setting.Read(string.Format("SubProfile_{0}", Index));
            Rows = (int)Setting.Read(string.Format("SubProfile_{0}_Rows", Index));
            for (int rowC = 0; rowC < Rows; rowC++)
            {
                int buttonC = (int)Setting.Read(string.Format("SubProfile_{0}_Row{1}_Buttons", Name, rowC));
                for (int posC = 0; posC < buttonC; posC++)
                {
                    Button button = new Button(Name, rowC, posC);
                    button.Setting = this.Setting;
                    button.Key = (string)Setting.Read(string.Format("{0}_{1}_{2}", Name, rowC, posC));
                    AddButton(button);
                }
            }
        }

        internal void Save(Setting.List setting)
        {
            Setting.Write(string.Format("SubProfile_{0}", Index), Name);
            Setting.Write(string.Format("SubProfile_{0}_Rows", Index), Rows);
            for (int rowC = 0; rowC < Rows; rowC++)
            {
                var buttons = from i in Buttons where i.Row.Equals(rowC) orderby i.Position select i;
                // Only the number of buttons whose Row equals rowC is stored, so the ordering has
                // no effect on the saved value.
                Setting.Write(string.Format("SubProfile_{0}_Row{1}_Buttons", Name, rowC),buttons.Count());
            }
            for (int posC = 0; posC < Buttons.Count; posC++)
            {
                Buttons[posC].Save();
            }
        }
    }
}
