// Stand-in for the live player/publisher native SDK: see NTSmartPlayerSDK.cs.
using System;
using System.Collections.Generic;
using System.Threading;
using ralsaTor.LinkAssistant.Enums;

namespace ralsaTor.LinkAssistant
{
    /// <summary>
    /// The open handles of one kind (players or publishers) and the state of each
    /// </summary>
    internal class HandleTable<T> where T : class, new()
    {
        private static int _lastHandle;
        private readonly Dictionary<IntPtr, T> _items = new Dictionary<IntPtr, T>();

        public NT_RESULT_CODE Open(out IntPtr handle)
        {
            handle = new IntPtr(Interlocked.Increment(ref _lastHandle));
            lock (_items)
            {
                _items[handle] = new T();
            }
            return NT_RESULT_CODE.NT_ERC_OK;
        }

        public T Find(IntPtr handle)
        {
            lock (_items)
            {
                T item;
                return _items.TryGetValue(handle, out item) ? item : null;
            }
        }

        /// <summary>
        /// Runs action (may be null) on the state of an open handle; fails for any other handle
        /// </summary>
        public NT_RESULT_CODE With(IntPtr handle, Action<T> action)
        {
            T item = Find(handle);
            if (item == null)
            {
                return NT_RESULT_CODE.NT_ERC_FAILED;
            }
            action?.Invoke(item);
            return NT_RESULT_CODE.NT_ERC_OK;
        }

        public void Remove(IntPtr handle)
        {
            lock (_items)
            {
                _items.Remove(handle);
            }
        }
    }
}
