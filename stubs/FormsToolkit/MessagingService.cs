// Stand-in for FormsToolkit's MessagingService: messages by name, delivered to their subscribers.
using System;
using System.Collections.Generic;
using System.Linq;

namespace FormsToolkit
{
    public class MessagingService
    {
        readonly Dictionary<string, List<Delegate>> subscribers = new Dictionary<string, List<Delegate>>();

        public static MessagingService Current { get; } = new MessagingService();

        public void Subscribe<T>(string message, Action<MessagingService, T> callback)
        {
            if (!subscribers.TryGetValue(message, out var callbacks)) subscribers[message] = callbacks = new List<Delegate>();
            callbacks.Add(callback);
        }

        public void Unsubscribe<T>(string message) => subscribers.Remove(message);

        public void SendMessage<T>(string message, T argument)
        {
            if (!subscribers.TryGetValue(message, out var callbacks)) return;
            foreach (var callback in callbacks.OfType<Action<MessagingService, T>>().ToList()) callback(this, argument);
        }
    }
}
