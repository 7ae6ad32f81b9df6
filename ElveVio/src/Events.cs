/*
 * Declares a callback type for events that pass only their sender.
 */
namespace ElveVio
{
    public delegate void dvGeneralEvent(object source);
}
