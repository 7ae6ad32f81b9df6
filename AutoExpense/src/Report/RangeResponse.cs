/*
 * Plain data holder pairing a start and end DateTime with a Range.eRangeType, filled by the
 * constructor and exposed as public mutable fields.
 */
using System;
using System.Windows.Forms;
using TControl;
using AutoExpense.Helper;

namespace AutoExpense.Report
{
    public class RangeResponse
    {
        public DateTime Start;
        public DateTime End;
        public Range.eRangeType Type;

        public RangeResponse(DateTime start, DateTime end, Range.eRangeType type)
        {
            Start = start;
            End = end;
            Type = type;
        }
    }
}
