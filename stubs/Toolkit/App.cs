// Stand-in for the host application's core: its message bus between modules and its MEF service locator.
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;

namespace PELVOVANCareToolkit.App
{
    /// <summary>
    /// The stand-in host has no UI thread, so both deliver on the publishing thread.
    /// </summary>
    public enum DispatchThread
    {
        CurrentThread,
        MainThread
    }

    /// <summary>
    /// Hands each published message to every subscriber of its type.
    /// </summary>
    public static class CrossModuleCommunication<T>
    {
        private static readonly List<Action<T>> _subscribers = new List<Action<T>>();

        public static void Subscribe(Action<T> action, DispatchThread thread)
        {
            lock (_subscribers)
                _subscribers.Add(action);
        }

        public static void Publish(T message)
        {
            Action<T>[] subscribers;
            lock (_subscribers)
                subscribers = _subscribers.ToArray();
            foreach (Action<T> action in subscribers)
                action(message);
        }
    }

    public static class AppCore
    {
        /// <summary>
        /// Set by the host over its composition container.
        /// </summary>
        public static ApplicationService ApplicationService { get; set; }
    }

    public class ApplicationService
    {
        private readonly CompositionContainer _container;

        public ApplicationService(CompositionContainer container)
        {
            _container = container;
        }

        public T GetInstanceOf<T>()
        {
            return _container.GetExportedValue<T>();
        }
    }
}
