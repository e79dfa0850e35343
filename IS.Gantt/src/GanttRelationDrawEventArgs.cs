using System.Drawing;

namespace IS.Gantt
{
    /// <summary>
    /// 依存関係の描画に関するイベントの引数<br/>
    /// Event arguments for dependency rendering
    /// </summary>
    public class GanttRelationDrawEventArgs : GanttCancelEventArgs
    {
        /// <summary>
        /// Starts as Rectangle.Empty, but the only constructor always overwrites it, so the empty
        /// value never reaches DrawBounds.
        /// </summary>
        protected Rectangle m_DrawBounds = Rectangle.Empty;
        /// <summary>
        /// Item1 is the destination and Item2 the source of the link, so the order is the reverse
        /// of the constructor parameter names suggesting a first-to-second flow.
        /// </summary>
        protected GanttItem m_Item1;
        protected GanttItem m_Item2;
        /// <summary>
        /// Only a reference to the surface is held; handlers draw onto it while the event runs.
        /// </summary>
        protected Graphics m_Graphics;

        /// <summary>
        /// No setter exists, so a handler cannot change whether the link counts as critical.
        /// </summary>
        protected bool m_IsCriticalPath;

        /// <summary>
        /// 依存関係の先に当たるアイテム<br/>
        /// Dependency destination item
        /// </summary>
        public GanttItem Item1 { get { return m_Item1; } }

        /// <summary>
        /// 依存関係の基になるアイテム<br/>
        /// The base item of the dependency
        /// </summary>
        public GanttItem Item2 { get { return m_Item2; } }

        /// <summary>
        /// アイテムを描画するグラフィック<br/>
        /// Graphic to render item
        /// </summary>
        public Graphics Graphics { get { return m_Graphics; } }

        /// <summary>
        /// 領域<br/>
        /// Region
        /// </summary>
        public Rectangle DrawBounds { get { return m_DrawBounds; } }

        /// <summary>
        /// クリティカルパスか<br/>
        /// Is it critical path?
        /// </summary>
        public bool IsCriticalPath { get { return m_IsCriticalPath; } }

        /// <summary>
        /// コンストラクタ<br/>
        /// Constructor
        /// </summary>
        /// <param name="item1"><see cref="Item1"/></param>
        /// <param name="item2"><see cref="Item2"/></param>
        /// <param name="graphics"><see cref="Graphics"/></param>
        /// <param name="drawBounds"><see cref="DrawBounds"/></param>
        /// <param name="isCriticalPath"><see cref="IsCriticalPath"/></param>
        public GanttRelationDrawEventArgs(GanttItem item1, GanttItem item2, Graphics graphics, Rectangle drawBounds, bool isCriticalPath)
        {
            m_Item1 = item1;
            m_Item2 = item2;
            m_Graphics = graphics;
            m_DrawBounds = drawBounds;
            m_IsCriticalPath = isCriticalPath;
        }
    }
}
