/*
 * Tracks, for each thread, a stack of WPF windows in the order they were shown, so callers can
 * find the most recently opened window on their own thread. A lazily created singleton holds a
 * dictionary from Thread to Stack<Window>. PrivaraWindow and PrivaraRibbonWindow push a window
 * through AddWindowToStack before showing it and remove it through RemoveWindowFromStack
 * afterwards. Every access first drops the stacks of threads that are no longer alive, then
 * returns or creates the calling thread's stack, so queries from a thread with no windows return
 * null.
 */
namespace Privara.Windows
{
    using System.Collections.Generic;
    using System.Threading;
    using System.Windows;
    using DevExpress.Xpf.Ribbon;
    using Fluent;

    public class WindowCache
    {
        /// <summary>
        /// The key is the thread that showed the windows, and the top of each stack is the latest
        /// window shown on that thread. The dictionary itself is the lock object for lookups and
        /// purges.
        /// </summary>
        private readonly Dictionary<Thread, Stack<Window>> _threadToWindowStack;
        private static WindowCache _windowCache = null;
        private static readonly object newLock = new object();

        /// <summary>
        /// Gets the instance.
        /// </summary>
        /// <value>
        /// The instance.
        /// </value>
        public static WindowCache Instance
        {
            get
            {
                if (_windowCache == null)
                {
                    // Double-checked: the outer test skips locking once the instance exists, and
                    // the inner test stops two threads that both saw null from creating two
                    // instances.
                    lock (newLock)
                    {
                        if (_windowCache == null)
                        {
                            _windowCache = new WindowCache();
                        }
                    }
                }

                return _windowCache;
            }
        }

        /// <summary>
        /// Gets the or create stack by calling thread and clean dead stacks.
        /// </summary>
        private Stack<Window> GetOrCreateStackByCallingThreadAndCleanDeadStacks()
        {
            Stack<Window> stack = null;

            lock (this._threadToWindowStack)
            {
                // Dead threads are collected first because removing keys while enumerating Keys
                // would invalidate the enumerator.
                List<Thread> deadThreads = new List<Thread>();

                foreach (Thread thread in this._threadToWindowStack.Keys)
                {
                    if (!thread.IsAlive)
                    {
                        deadThreads.Add(thread);
                    }
                }

                if (deadThreads != null && deadThreads.Count > 0)
                {
                    foreach (Thread deadThread in deadThreads)
                    {
                        this._threadToWindowStack.Remove(deadThread);
                    }
                }

                // Even a read-only query such as GetLastOpenedWindow creates and keeps an empty
                // stack for the calling thread.
                if (this._threadToWindowStack.ContainsKey(Thread.CurrentThread))
                {
                    stack = this._threadToWindowStack[Thread.CurrentThread];
                }
                else
                {
                    stack = new Stack<Window>();
                    this._threadToWindowStack.Add(Thread.CurrentThread, stack);
                }
            }

            return stack;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WindowCache" /> class.
        /// </summary>
        private WindowCache()
        {
            this._threadToWindowStack = new Dictionary<Thread, Stack<Window>>(); 
        }

        /// <summary>
        /// Adds the window to stack.
        /// </summary>
        /// <param name="window">The window.</param>
        internal void AddWindowToStack(Window window)
        {
            Stack<Window> stack = this.GetOrCreateStackByCallingThreadAndCleanDeadStacks();

            if (stack != null)
            {
                // The stack has its own lock, separate from the dictionary lock, which was
                // released before this point.
                lock (stack)
                {
                    stack.Push(window);
                }
            }
        }

        /// <summary>
        /// Removes the window from stack.
        /// </summary>
        /// <param name="window">The window.</param>
        internal void RemoveWindowFromStack(Window window)
        {
            Stack<Window> stack = this.GetOrCreateStackByCallingThreadAndCleanDeadStacks();

            if (stack != null && stack.Count > 0)
            {
                lock (stack)
                {
                    // Windows above the target are parked here and pushed back after the target is
                    // popped, so the rest keep their order. Example: with stack A,B,C and A on
                    // top, removing B pops A into this side stack, pops B and stops, then pushes A
                    // back, leaving A,C. If the window is absent, every item is popped and pushed
                    // back, leaving the stack unchanged; if it appears twice, only the topmost
                    // entry is removed.
                    Stack<Window> recreationMovedFromStackStack = new Stack<Window>();
                    Window movedFromStack = null;

                    while (stack.Count > 0)
                    {
                        movedFromStack = stack.Pop();

                        if (movedFromStack == window)
                        {
                            break;
                        }
                        else
                        {
                            recreationMovedFromStackStack.Push(movedFromStack);
                        }
                    }

                    if (recreationMovedFromStackStack != null && recreationMovedFromStackStack.Count > 0)
                    {
                        while (recreationMovedFromStackStack.Count > 0)
                        {
                            stack.Push(recreationMovedFromStackStack.Pop());
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets the last opened window.
        /// </summary>
        public Window GetLastOpenedWindow()
        {
            Window window = null;
            Stack<Window> stack = this.GetOrCreateStackByCallingThreadAndCleanDeadStacks();

            if (stack != null && stack.Count > 0)
            {
                lock (stack)
                {
                    // Peek returns the top item, which is the most recently added window still
                    // registered; an empty stack gives null.
                    window = stack.Peek();
                }
            }

            return window;
        }

        /// <summary>
        /// Gets the last opened fluent window.
        /// </summary>
        public RibbonWindow GetLastOpenenedFluentWindow()
        {
            RibbonWindow ribbonWindow = null;

            Stack<Window> stack = this.GetOrCreateStackByCallingThreadAndCleanDeadStacks();

            if(stack != null && stack.Count > 0)
            {
                lock(stack)
                {
                    // Stack enumeration runs from top to bottom, so the first match is the most
                    // recently pushed Fluent RibbonWindow.
                    foreach (Window currentWindow in stack)
                    {
                        ribbonWindow = currentWindow as RibbonWindow;

                        if(ribbonWindow != null)
                        {
                            break;
                        }
                    }
                }
            }

            return ribbonWindow;
        }

        /// <summary>
        /// Gets the last opened ribbon window.
        /// </summary>
        public DXRibbonWindow GetLastOpenenedRibbonWindow()
        {
            DXRibbonWindow ribbonWindow = null;

            Stack<Window> stack = this.GetOrCreateStackByCallingThreadAndCleanDeadStacks();

            if (stack != null && stack.Count > 0)
            {
                lock (stack)
                {
                    foreach (Window currentWindow in stack)
                    {
                        // Same top-down search as above, but for DevExpress DXRibbonWindow
                        // instances such as PrivaraRibbonWindow.
                        ribbonWindow = currentWindow as DXRibbonWindow;

                        if (ribbonWindow != null)
                        {
                            break;
                        }
                    }
                }
            }

            return ribbonWindow;
        }
    }
}
