/*
 * Declares the handler signature taking a ClasterEventType and the sending Claster.
 */
namespace MetaTrader
{
    public delegate void ClasterEventHand(ClasterEventType iAction, Claster iSender);
}
