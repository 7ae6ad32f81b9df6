/*
 * Holds a pair of left and right menu labels together with a Guid generated when the object is
 * created.
 */
using System;

namespace TControl.Helper
{
    public class CustomMenu
    {
        public System.Guid Guid;
        public string Left;
        public string Right;
        public CustomMenu()
        {
            Guid = Guid.NewGuid();
        }
    }
}
