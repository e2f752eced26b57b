/*
 * Routes view-triggered notifications by value type and property name. Listeners register a
 * handler for a pair of T and property name, and RaiseEvent wraps the value in
 * ViewTriggeredEventArgs<T> and calls every handler of that pair. The sender given at construction
 * is passed to each handler. A holder is created on the first registration for its pair and is
 * never removed, so unregistering the last handler leaves an empty holder behind.
 */
using System;
using System.Collections.Generic;

namespace Evvelia.Common.Interfaces.Events
{
    public class ViewTriggeredEventHelper
    {
        /// <summary>
        /// Wraps one delegate per pair so that holders of different T can sit in the same
        /// object-valued dictionary.
        /// </summary>
        private class EventHolder<T>
        {
            event EventHandler<ViewTriggeredEventArgs<T>> onEvent = null;
            public void RaiseInternalEvent(object sender, T requestedValue)
            {
                // With no handlers attached the delegate is null, so raising is a silent no-op.
                if (onEvent != null)
                {
                    onEvent(sender, new ViewTriggeredEventArgs<T>(requestedValue));
                }
            }

            public event EventHandler<ViewTriggeredEventArgs<T>> OnEvent
            {
                add
                {
                    onEvent += value;
                }
                remove
                {
                    onEvent -= value;
                }
            }
        }

        /// <summary>
        /// Type of Event
        /// </summary>
        private Dictionary<Type, Dictionary<string, object>> pool;

        /// <summary>
        /// Passed as the sender to every handler, whoever calls RaiseEvent.
        /// </summary>
        private object sender;
        public ViewTriggeredEventHelper(object sender)
        {
            pool = new Dictionary<Type, Dictionary<string, object>>();
            this.sender = sender;
        }
        public void RegisterListener<T>(string propertyName, EventHandler<ViewTriggeredEventArgs<T>> handler)
        {
            Type eventLookUpType = typeof(T);
            if (!pool.ContainsKey(eventLookUpType))
            {
                pool.Add(eventLookUpType, new Dictionary<string, object>());
            }

            Dictionary<string, object> propertyPool = pool[eventLookUpType];
            if (!propertyPool.ContainsKey(propertyName))
            {
                propertyPool.Add(propertyName, new EventHolder<T>());
            }

            // Entries under typeof(T) are only ever created as EventHolder<T>, so this cast does
            // not yield null.
            EventHolder<T> eventHolder = propertyPool[propertyName] as EventHolder<T>;
            eventHolder.OnEvent += handler;
        }

        public void UnRegisterListener<T>(string propertyName, EventHandler<ViewTriggeredEventArgs<T>> handler)
        {
            Type eventLookUpType = typeof(T);
            if (!pool.ContainsKey(eventLookUpType))
            {
                return;
            }

            Dictionary<string, object> propertyPool = pool[eventLookUpType];
            if (!propertyPool.ContainsKey(propertyName))
            {
                return;
            }

            EventHolder<T> eventHolder = propertyPool[propertyName] as EventHolder<T>;
            eventHolder.OnEvent -= handler;
        }

        /// <summary>
        /// T is the compile-time type argument. After RegisterListener&lt;int&gt;("Width", h),
        /// RaiseEvent("Width", 5) reaches h, but RaiseEvent&lt;long&gt;("Width", 5) finds no pool
        /// for long and returns.
        /// </summary>
        public void RaiseEvent<T>(string propertyName, T raisedValue)
        {
            Type eventLookUpType = typeof(T);
            if (!pool.ContainsKey(eventLookUpType))
            {
                return;
            }

            Dictionary<string, object> propertyPool = pool[eventLookUpType];
            if (!propertyPool.ContainsKey(propertyName))
            {
                return;
            }

            EventHolder<T> eventHolder = propertyPool[propertyName] as EventHolder<T>;
            eventHolder.RaiseInternalEvent(sender, raisedValue);
        }
    }
}
