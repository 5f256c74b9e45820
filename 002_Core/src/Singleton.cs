/*
 * Gives one lazily created shared instance of T for each type argument, guarded by double-checked
 * locking. Every read of Instance first calls Initialization.Initialize, even once the instance
 * exists.
 */
using Core.Initialization;

namespace Core
{
    public sealed class Singleton<T> where T : class, new()
    {
        private static readonly object mtx = new object();
        private static T _instance = null;

        public static T Instance
        {
            get
            {
                Initialization.Initialization.Initialize();
                if (_instance == null)
                {
                    lock (mtx)
                    {
                        if (_instance == null)
                        {
                            _instance = new T();
                        }
                    }
                }
                return _instance;
            }
        }

        private Singleton() { }
    }
}
