using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using IS.Foundation;

// ReSharper disable once CheckNamespace

namespace IS.VectorIconProvider.Stuff
{
    /// <summary>
    ///     A cross-platform image list that is both easier and more comfortable in use. Using an own image list
    ///     is more precise and faster than working with the original image list which has controlling issues on
    ///     a cross-platform environment.
    /// </summary>
    public class FastImageList : DisposableObject
    {
        #region Properties        

        /// <summary>
        /// Keys are unique and case-sensitive; a value may be null only if it was added through
        /// AddImage.
        /// </summary>
        protected Dictionary<string, Image> m_Images;

        public bool ShouldDisposeImages { get; set; }

        /// <summary> Gets the size of the images which is always 16 x 16 pixl. </summary>
        /// <value>
        /// <c>Size</c> Size
        /// </value>
        public Size ImageSize => new Size(16, 16);

        /// <summary>
        /// Returns the missing image, which is shown if no other image was found.
        /// </summary>
        public Image MissingImage { get; set; }

        /// <summary>
        /// An unknown key returns MissingImage, not an exception; a null key still throws from the
        /// dictionary.
        /// </summary>
        public Image this[string key] => GetImage(key);

        public IEnumerable<string> Keys => m_Images.Keys;

        /// <summary>
        /// Enumerate through all keys and values as key-value pairs.
        /// </summary>
        /// <value>
        /// <c>IEnumerable{KeyValuePair{string, Image}}</c> IEnumerable with the KeyValuePairs.
        /// </value>
        public IEnumerable<KeyValuePair<string, Image>> Images
        {
            get
            {
                foreach (string key in m_Images.Keys)
                {
                    yield return new KeyValuePair<string, Image>(key, this[key]);
                }
            }
        }

        public int Count => m_Images.Count;

        #endregion Properties

        #region Constructor / Destructor

        /// <summary> Initializes a new instance of the <see cref="FastImageList"/> class. </summary>
        public FastImageList() : this(false)
        {
        }

        public FastImageList(bool shouldDisposeImages)
        {
            m_Images = new Dictionary<string, Image>();
            ShouldDisposeImages = shouldDisposeImages;
        }

        /// <summary>
        /// When disposal is on, every stored image is disposed, so callers must not keep using
        /// images they got from the list.
        /// </summary>
        public void Clear()
        {
            if (ShouldDisposeImages)
            {
                foreach (var image in m_Images.Values)
                {
                    image?.Dispose();
                }
            }
            m_Images.Clear();
        }

        #endregion Constructor / Destructor

        #region Functions

        public bool ContainsKey(string key)
        {
            return m_Images.ContainsKey(key);
        }

        /// <summary>
        /// The first image added for a key is kept; later ones are ignored and not disposed.
        /// </summary>
        public void AddImage(string key, Image image)
        {
            // we dont need double entries, just ignore it.
            if (m_Images.ContainsKey(key))
            {
                return;
            }

            m_Images.Add(key, image);
        }

        public void AddOrReplaceImage(string key, Image image)
        {
            if (string.IsNullOrEmpty(key) || image == null)
            {
                return;
            }

            // The old image is disposed before it is replaced, but only when ShouldDisposeImages
            // is set.
            if (m_Images.ContainsKey(key))
            {
                if (ShouldDisposeImages && m_Images[key] != null)
                {
                    m_Images[key].Dispose();
                }
                m_Images.Remove(key);
            }

            m_Images.Add(key, image);
        }

        /// <summary>
        /// Gets an <see cref="Image"/> by key. On wrong key or no image this function returns the missing image.
        /// </summary>
        /// <param name="key"><c>string</c> key of the image which requested.</param>
        /// <returns><c>Image</c> of the missing image.</returns>
        public Image GetImage(string key)
        {
            // return missing image on wrong key.
            if (!m_Images.ContainsKey(key))
            {
                return MissingImage;
            }

            return m_Images[key];
        }

        /// <summary>
        /// Index order follows dictionary enumeration order; an index past the end gives null.
        /// </summary>
        public string GetKeyForIndex(int index)
        {
            return m_Images.Keys.Skip(index).FirstOrDefault();
        }

        protected override void CleanupManagedResources()
        {
            // Null values added through AddImage are skipped.
            if (m_Images != null && ShouldDisposeImages)
            {
                foreach (var image in m_Images.Values)
                {
                    image?.Dispose();
                }
            }
            base.CleanupManagedResources();
        }
        #endregion Functions
    }
}
