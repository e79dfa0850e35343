/*
 * Indexes layout items by their bounds so that a rectangle query visits only the nodes that
 * rectangle meets. Add numbers each item and pushes it down to the deepest quarter that wholly
 * contains its bounds. An item that crosses a quarter's edge stays in the node above. Query
 * gathers the matches from the tree, then sorts them by those numbers.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace IS.Foundation
{
    /// <summary>
    /// A spatial index of <see cref="ILayoutItem"/>s: a node keeps the items that fit none of its
    /// four quarters and splits once it holds more than a few. Query returns the items whose bounds
    /// meet a rectangle, in the order they were added.
    /// </summary>
    public class QuadTree
    {
        #region Fields

        private const int MaxItems = 8;
        private const int MaxDepth = 8;

        private readonly RectangleF m_Bounds;
        private readonly int m_Depth;
        /// <summary>
        /// Each entry pairs an add sequence number with its item; Query sorts by it because Collect
        /// gathers items node by node.
        /// </summary>
        private readonly List<KeyValuePair<int, ILayoutItem>> m_Items = new List<KeyValuePair<int, ILayoutItem>>();
        private QuadTree[] m_Children;
        /// <summary>
        /// Only the node Add is called on counts; child nodes get numbered entries through Insert.
        /// </summary>
        private int m_Added;

        #endregion

        #region Constructors

        public QuadTree(Rectangle bounds)
            : this(bounds, 0)
        {
        }

        private QuadTree(RectangleF bounds, int depth)
        {
            m_Bounds = bounds;
            m_Depth = depth;
        }

        #endregion

        #region Methods

        public void Add(ILayoutItem item)
        {
            Insert(new KeyValuePair<int, ILayoutItem>(m_Added++, item));
        }

        public IEnumerable<ILayoutItem> Query(RectangleF r)
        {
            List<KeyValuePair<int, ILayoutItem>> found = new List<KeyValuePair<int, ILayoutItem>>();
            Collect(r, found);
            return found.OrderBy(e => e.Key).Select(e => e.Value).ToList();
        }

        private void Insert(KeyValuePair<int, ILayoutItem> entry)
        {
            // A leaf holding 8 items splits when the ninth arrives, unless it sits at depth 8.
            // After that, items that cross a quarter's edge collect here without limit.
            if (m_Children == null && m_Items.Count >= MaxItems && m_Depth < MaxDepth)
            {
                Split();
            }
            // For example, a 100x100 root has 50x50 quarters, so an item at (40,40) sized 20x20
            // crosses both midlines and stays at the root.
            QuadTree child = ChildContaining(entry.Value.Bounds);
            if (child != null)
            {
                child.Insert(entry);
            }
            else
            {
                m_Items.Add(entry);
            }
        }

        private void Split()
        {
            float w = m_Bounds.Width / 2f;
            float h = m_Bounds.Height / 2f;
            m_Children = new[]
            {
                new QuadTree(new RectangleF(m_Bounds.X, m_Bounds.Y, w, h), m_Depth + 1),
                new QuadTree(new RectangleF(m_Bounds.X + w, m_Bounds.Y, w, h), m_Depth + 1),
                new QuadTree(new RectangleF(m_Bounds.X, m_Bounds.Y + h, w, h), m_Depth + 1),
                new QuadTree(new RectangleF(m_Bounds.X + w, m_Bounds.Y + h, w, h), m_Depth + 1)
            };
            // Reinsertion puts straddling entries back into m_Items during the loop, so it must
            // run over a copy. It splits nothing again because m_Children is already set.
            List<KeyValuePair<int, ILayoutItem>> items = m_Items.ToList();
            m_Items.Clear();
            foreach (KeyValuePair<int, ILayoutItem> entry in items)
            {
                Insert(entry);
            }
        }

        private QuadTree ChildContaining(RectangleF r)
        {
            return m_Children == null ? null : m_Children.FirstOrDefault(c => c.m_Bounds.Contains(r));
        }

        private void Collect(RectangleF r, List<KeyValuePair<int, ILayoutItem>> found)
        {
            found.AddRange(m_Items.Where(e => e.Value.Bounds.IntersectsWith(r)));
            if (m_Children != null)
            {
                // A child that misses r can be skipped, since each of its items lies wholly inside
                // its bounds.
                foreach (QuadTree child in m_Children.Where(c => c.m_Bounds.IntersectsWith(r)))
                {
                    child.Collect(r, found);
                }
            }
        }

        #endregion
    }
}
