/*
 * Static wrapper over the shared StrongReferenceMessenger. Recipients stay referenced until they
 * unregister, and registering the same recipient twice for one message type throws.
 */
using CommunityToolkit.Mvvm.Messaging;

namespace ZallaLor.Common.Events;

public static class Messenger
{
    private static StrongReferenceMessenger _messenger = StrongReferenceMessenger.Default;

    public static void Register<TMessage>(object recipient, MessageHandler<object, TMessage> handler) where TMessage : class
    {
        _messenger.Register<TMessage>(recipient, handler);
    }

    public static void Send<TMessage>(TMessage message) where TMessage: class
    {
        _messenger.Send(message); ;
    }
}
