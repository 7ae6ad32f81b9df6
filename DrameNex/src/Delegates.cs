/*
 * Declares a delegate type for events that carry only their source.
 */
namespace DrameNex
{
    public delegate void dvGeneralEvent(object source);

}
