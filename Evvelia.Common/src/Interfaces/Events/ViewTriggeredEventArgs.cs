/*
 * EventArgs carrying one value of type T, which the constructor sets and handlers can still
 * overwrite.
 */
using System;

namespace Evvelia.Common.Interfaces.Events
{
    public class ViewTriggeredEventArgs<T>:EventArgs
    {
        public ViewTriggeredEventArgs(T requestedValue)
        {
            RequestedValue = requestedValue;
        }

        #region Properties

        public T RequestedValue { get; set; }
        
        #endregion
    }
}
