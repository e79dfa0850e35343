/*
 * Provides an image and a way to save it to a file; disposable.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace IS.Gantt.Imaging
{
	public interface IImageProvider : IDisposable
	{
		Image Image { get; }
		void SaveToFile(string fname);
	}
}
