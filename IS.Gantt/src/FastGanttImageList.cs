/*
 * Keeps images in a dictionary keyed by string and returns a shared MissingImage placeholder for
 * unknown keys. ShouldDisposeImages decides whether the list owns its images. When it is set,
 * Clear, AddOrReplaceImage and disposal of the list dispose the stored images. When it is clear,
 * the images stay the caller's responsibility.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using IS.Foundation;

namespace IS.Gantt
{
    public class FastGanttImageList : DisposableObject
    {
        public bool ShouldDisposeImages { get; set; }
        /// <summary>
        /// Fixed at 16 by 16 and built anew on each read. Nothing here resizes or checks added
        /// images against it.
        /// </summary>
        public Size ImageSize => new Size(16, 16);
        public Image MissingImage { get; set; }
        public Image this[string key] => GetImage(key); 
        /// <summary>
        /// Items with a null or empty ImageKey yield null rather than the placeholder. Any other
        /// key goes through GetImage, so an unknown key yields MissingImage.
        /// </summary>
        public Image this[GanttItem item] => item.ImageKey.IsNullOrEmpty() ? null : this[item.ImageKey];
        public IEnumerable<string> Keys => m_Images.Keys;
        /// <summary>
        /// Lazy sequence read through the indexer. Adding or removing images while it is being
        /// enumerated makes the dictionary enumerator throw.
        /// </summary>
        public IEnumerable<KeyValuePair<string, Image>> Images { get { foreach (var key in m_Images.Keys) { yield return new KeyValuePair<string, Image>(key, this[key]); } } }
        public int Count => m_Images.Count;

        protected Dictionary<string, Image> m_Images;

        /// <summary>
        /// By default the list does not own its images, so none are disposed.
        /// </summary>
        public FastGanttImageList()
            : this(false)
        {
            
        }
        public FastGanttImageList(bool shouldDisposeImages)
        {
            m_Images = new Dictionary<string, Image>();
            ShouldDisposeImages = shouldDisposeImages;
            // Each list converts its own copy of the built-in icon into a bitmap.
            MissingImage = BuiltIn.Icons[BuiltInIcons.Missing].ToBitmap();
        }

        public void Clear()
        {
            if (ShouldDisposeImages)
            {
                // Disposal must come before Clear, because afterwards the values can no longer be
                // reached.
                m_Images.Values.DisposeListObjects();
            }
            m_Images.Clear();
        }

        public bool ContainsKey(string key)
        {
            return m_Images.ContainsKey(key);
        }

        public bool TryGetValue(string name, out Image image)
        {
            // This guard returns false for null or empty names instead of reaching the dictionary,
            // which throws on a null key.
            if (string.IsNullOrEmpty(name))
            {
                image = null;
                return false;
            }
            return m_Images.TryGetValue(name, out image);
        }

        /// <summary>
        /// The first image added under a key wins. A later duplicate is ignored and neither stored
        /// nor disposed.
        /// </summary>
        public void AddImage(string key, Image image)
        {
            if (!m_Images.ContainsKey(key))
            {
                m_Images.Add(key, image);
            }
        }
        public void AddOrReplaceImage(string key, Image image)
        {
            // A null or empty key, or a null image, is ignored without error.
            if (key.IsNullOrEmpty() || image == null) return;

            if (m_Images.ContainsKey(key))
            {
                // The replaced image is disposed only when ShouldDisposeImages is set, so
                // callers must then not use it afterwards.
                if (ShouldDisposeImages && m_Images[key] != null)
                {
                    m_Images[key].Dispose();
                }
                m_Images.Remove(key);
            }
            m_Images.Add(key, image);
        }

        /// <summary>
        /// An unknown key returns the placeholder instead of null. A null key still throws from the
        /// dictionary.
        /// </summary>
        public Image GetImage(string key)
        { 
            if (!m_Images.ContainsKey(key))
            {
                return MissingImage;
            }
            return m_Images[key];
        }

        /// <summary>
        /// Walks the keys in the dictionary's enumeration order, so each call costs time in
        /// proportion to index. An index past the end returns null. A negative index skips nothing
        /// and returns the first key.
        /// </summary>
        public string GetKeyForIndex(int index)
        {
            return m_Images.Keys.Skip(index).FirstOrDefault();
        }

        /// <summary>
        /// Only owned images are disposed here. The null check covers a list whose constructor
        /// never completed.
        /// </summary>
        protected override void CleanupManagedResources()
        {
            if (m_Images != null && ShouldDisposeImages)
            {
                m_Images.Values.DisposeListObjects();
            }
            base.CleanupManagedResources();
        }
    }
}
