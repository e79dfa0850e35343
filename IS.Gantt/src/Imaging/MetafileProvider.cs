/*
 * Records an EMF+ metafile into an in-memory stream and later copies those bytes to a file.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using IS.Foundation;
using System.IO;

namespace IS.Gantt.Imaging
{
    public class MetafileProvider : DisposableObject, IImageProvider
	{
		private Metafile meta;
		private MemoryStream m_MemStream;

		public Image Image { get { return meta; } }

		public Metafile Meta { get { return meta; } }

		public MemoryStream MemStream { get { return m_MemStream; } }

		/// <summary>
		/// Initial Metafile
		/// </summary>
		/// <param name="unit">GraphicsUnit</param>
		/// <param name="rect">Output size</param>
		public MetafileProvider(MetafileFrameUnit unit, Rectangle rect)
		{
			m_MemStream = new MemoryStream();
			// A Graphics for a null window handle supplies the reference device context that the
			// metafile is created against. The handle is released before that Graphics is
			// disposed.
			using (var g = Graphics.FromHwndInternal(IntPtr.Zero))
			{
				var hdc = g.GetHdc();
				meta = new Metafile(m_MemStream, hdc, rect, unit, EmfType.EmfPlusOnly);
				g.ReleaseHdc();
			}
		}

		public void SaveToFile(string fname)
		{
			// Create truncates an existing file, so no trailing bytes remain.
			using (var fs = System.IO.File.Create(fname))
			{
				// WriteTo copies the stream's whole contents, regardless of its current position.
				m_MemStream.WriteTo(fs);
			}
		}

        protected override void CleanupManagedResources()
        {
			if (m_MemStream != null)
				m_MemStream.Dispose();
			if (meta != null)
				meta.Dispose();
            base.CleanupManagedResources();
        }
	}
}
