/*
 * Shared row bookkeeping: a New/Record/Deleted state plus the dirty flag that Save reads.
 */
using System;

namespace DalvoTra.Tables
{
    public class RowItem
    {
        public bool ListAttached;

        public enum eRowState 
        {
            New,
            Record,
            Deleted
        };
        public eRowState RowState;
        public Boolean IsDirty;
    }
}
