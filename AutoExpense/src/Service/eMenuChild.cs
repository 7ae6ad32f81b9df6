/*
 * Defines two enumeration values, Consumable and SparePart, numbered zero and one.
 */
namespace AutoExpense.Service
{
    public enum eMenuChild
    {
        Consumable,
        SparePart
    }
}
