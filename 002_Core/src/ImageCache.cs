using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Media.Imaging;
using System.Xml.Linq;

namespace Core
{
    /// <summary>
    /// Caches BitmapImage objects per thread, then per assembly name, then per local path. A
    /// BitmapImage belongs to the thread that created it, so each thread gets and reuses only its
    /// own images.
    /// </summary>
    public class ImageCache
    {
        #region Data Members

        /// <summary>
        /// The single shared instance of the image cache.
        /// </summary>
        private static ImageCache _imageCache;

        /// <summary>
        /// Designed as a Dictionary of a flux in "By Thread", which <b>must</b> be only 
        /// accessed by the Thread that the referenced 'local' dictionary was created for.
        /// 
        /// Fine Tuning 1: All Dictionaries at the moment of loading are checked if their
        /// associated thread is still alive, and the ones of dead threads are removed.
        /// </summary>
        private Dictionary<Thread, Dictionary<string, Dictionary<string, BitmapImage>>> _threadToComponentToImagePathToImageCache;


        /// <summary>
        /// Leading character removed from local image paths, e.g. /Images/Dlg_Error_32x32.png
        /// </summary>
        private const string startsWith = "/";

        #endregion

        #region Methods

        /// <summary>
        /// Double-checked creation: the unlocked null test skips the lock once the instance exists,
        /// and the second test inside the lock stops two threads that raced past the first from
        /// each creating an instance.
        /// </summary>
        public static ImageCache GetInstance()
        {
            if (_imageCache == null)
            {
                lock (getInstanceLock)
                {
                    if (_imageCache == null)
                    {
                        _imageCache = new ImageCache();
                    }
                }
            }
            return _imageCache;
        }

        /// <summary>
        /// Attempts to get a BitmapImage reference from an assembly and the local image path inside it,
        /// loading it through a pack URI when it is not cached yet.
        /// 
        /// It locates the "parent" dictionary Dictionary&lt;string, Dictionary&lt;string, BitmapImage&gt;&gt;
        /// of the calling thread and searches for the corresponding "child" Dictionary&lt;string, BitmapImage&gt;.
        /// If any of these items does not already exist, it is created.
        /// </summary>
        /// <param name="assemblyName"></param>
        /// <param name="localImagePathInAssembly"></param>
        /// <param name="image">The requested image itself, available only if true is returned</param>
        /// <returns></returns>
        [SuppressMessage("Style", "IDE0059:Unnecessary assignment of a value", Justification = "<Pending>")]
        public bool GetImage(string assemblyName, string localImagePathInAssembly, ref BitmapImage? image)
        {
            bool ret = false;

            // This call also removes the dictionaries of threads that are no longer alive, so
            // every image lookup pays for one pass over the thread keys under the lock.
            Dictionary<string, Dictionary<string, BitmapImage>> thisCallingThreadAssemblyToLocalImagePathToImageDic
                = GetOrCreateDictionaryByCallingThreadAndCleanDeadDictionaries();

            Dictionary<string, BitmapImage> localImagePathAndImageDic = null;
            // Only one leading "/" is removed, so "/Images/a.png" and "Images/a.png" map to the
            // same cache entry and the same pack URI.
            if (localImagePathInAssembly.StartsWith(startsWith))
            {
                localImagePathInAssembly = localImagePathInAssembly.Remove(0, startsWith.Length);
            }

            // The unlocked lookup is the fast path. The second lookup under _localMtx keeps a
            // duplicate Add from throwing when the same dictionary is reached twice.
            if (!thisCallingThreadAssemblyToLocalImagePathToImageDic.TryGetValue(assemblyName, out localImagePathAndImageDic))
            {
                lock (_localMtx)
                {
                    if (!thisCallingThreadAssemblyToLocalImagePathToImageDic.TryGetValue(assemblyName, out localImagePathAndImageDic))
                    {
                        localImagePathAndImageDic = new Dictionary<string, BitmapImage>();
                        thisCallingThreadAssemblyToLocalImagePathToImageDic.Add(assemblyName, localImagePathAndImageDic);
                    }
                }
            }

            if (localImagePathAndImageDic.TryGetValue(localImagePathInAssembly, out image))
            {
                ret = true;
            }
            else
            {
                lock (_localMtx)
                {
                    if (localImagePathAndImageDic.TryGetValue(localImagePathInAssembly, out image))
                    {
                        ret = true;
                    }
                    else
                    {
                        string pathAndPackAssembly = $"pack://application:,,,/{assemblyName};component/{localImagePathInAssembly}";
                        try
                        {
                            // A failed load is not cached, so a later call for the same path tries
                            // to load it again.
                            image = new BitmapImage(new Uri(pathAndPackAssembly));
                            if (image != null)
                            {
                                localImagePathAndImageDic.Add(localImagePathInAssembly, image);
                                ret = true;
                            }
                        }
                        catch (Exception ex)
                        {
                            image = null;
                            ret = false;
                        }
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Attempts to locate a dictionary associated to the calling thread, if it cannot be located, it is created.
        /// Takes advantage of the iteration loop to clean dictionaries of threads which are no longer alive.
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, Dictionary<string, BitmapImage>> GetOrCreateDictionaryByCallingThreadAndCleanDeadDictionaries()
        {
            // The whole scan, removal and lookup run under one lock, because the outer dictionary
            // is shared by every thread.
            Dictionary<string, Dictionary<string, BitmapImage>> thisCallingThreadDic;
            lock (_localMtx)
            {
                // Clean collecte threads
                List<Thread> deadThreads = new List<Thread>();
                foreach (Thread oldThread in _threadToComponentToImagePathToImageCache.Keys)
                {
                    if (!oldThread.IsAlive)
                    {
                        deadThreads.Add(oldThread);
                    }
                }

                // Remove dead Threads
                if (deadThreads != null && deadThreads.Count > 0)
                {
                    foreach (Thread oldThread in deadThreads)
                    {
                        _threadToComponentToImagePathToImageCache.Remove(oldThread);
                    }
                }

                if (_threadToComponentToImagePathToImageCache.ContainsKey(Thread.CurrentThread))
                {
                    thisCallingThreadDic = _threadToComponentToImagePathToImageCache[Thread.CurrentThread];
                }
                else
                {
                    thisCallingThreadDic = new Dictionary<string, Dictionary<string, BitmapImage>>();
                    _threadToComponentToImagePathToImageCache.Add(Thread.CurrentThread, thisCallingThreadDic);
                }
            }

            return thisCallingThreadDic;
        }

        #endregion

        private readonly Object _localMtx = new object();

        private ImageCache()
        {
            _threadToComponentToImagePathToImageCache = new Dictionary<Thread, Dictionary<string, Dictionary<string, BitmapImage>>>();
        }

        private static readonly Object getInstanceLock = new object();
    }
}
