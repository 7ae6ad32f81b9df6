/*
 * Loads the protection data, keeps the value it reads for ML as the licence, then runs MainTarget
 * as the main form.
 */
namespace AutoExpense
{ 
    using System;
    using System.Windows.Forms;

    static class Program
    { 
        [MTAThread]
        static void Main()
        {
            AutoExpense.Helper.Shortcut.Data.Protect.Load();
            AutoExpense.Helper.Shortcut.Data.Licence = AutoExpense.Helper.Shortcut.Data.Protect.Read("ML");
            Application.Run(new MainTarget());
        }
    }
}
