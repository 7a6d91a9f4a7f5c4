/*
 * Declares a delegate type that takes one ClientState and returns nothing.
 */
namespace ZENROVIA.Net.Client
{
    public delegate void AddItemDelegate(ClientState pState);
}
