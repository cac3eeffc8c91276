/*
 * Callback shapes for passing a message, or a category with its text, to listeners.
 */
namespace AS.Logging
{
    public delegate void AsMessageEventHandler(object sender, AsMessage msg);

    public delegate void AsMessageEventHandler2(object sender, AsMessageCategory msgCat, string msgText);
}
