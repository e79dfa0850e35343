/*
 * Exports the Gantt view as a tiled, LZW-compressed RGB TIFF by rendering a metafile from
 * EmfExport tile by tile. SaveToFile starts two long-running tasks linked by m_ScanlineQueue: a
 * producer draws each tile into a 24bpp bitmap and enqueues its raw bytes, and a consumer opens
 * the file, writes the tags, swaps the byte order and writes each tile. The producer waits until
 * the consumer has chosen the tile size. Both walk the tiles in the same row-major order, so the
 * nth queued buffer lands at the nth tile position. Progress, running state and the cancellation
 * source are exposed for a caller on another thread.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Data;
using System.IO;

using System.Threading;
using System.Threading.Tasks;

using IS.Foundation;

using BitMiracle.LibTiff.Classic;

using Serilog;

namespace IS.Gantt.Imaging
{
    public class TiffExport : ImageExportBase
    {
        private Task m_ScanlineDataProducerTask;
        private Task m_ScanlineDataConsumerTask;
        /// <summary>
        /// This holds the consumer's continuation, so it ends only after cleanup, deletion of a
        /// cancelled file and the wait on the producer side; waiting on it covers the whole export.
        /// </summary>
        public Task ConsumerTask
        {
            get
            {
                return m_ScanlineDataConsumerTask;
            }
        }
        private CancellationTokenSource m_TokenSource;
        public CancellationTokenSource TokenSource
        {
            get
            {
                return m_TokenSource;
            }
        }
        private bool m_Cancel = false;
        private double m_ProgressValue;
        private bool m_Running = true;
        private BlockingQueue<byte[]> m_ScanlineQueue = null; 

        public double ProgressValue
        {
            get
            {
                return m_ProgressValue;
            }
        }

        public bool IsCanceled
        {
            get
            {
                return m_Cancel;
            }
        }

        public bool IsRunning
        {
            get
            {
                return m_Running;
            }
        }


        protected internal override IImageProvider ImageProvider
        {
            get
            {
                return null;
            }
        }

        
        public TiffExport(GanttDataGrid dataGrid, GanttControl ganttControl, ImageExportOptions options) 
            : base(dataGrid, ganttControl, options)
        {
        }

        public void Cancel()
        {
            // Cancelling the token stops the producer's tile loop or its wait for the tile size,
            // and makes the consumer continuation delete the partly written file.
            m_Cancel = true;
            if (m_TokenSource != null)
            {
                m_TokenSource.Cancel(true);
            }
        }

        public override void SaveToFile()
        {
            if (m_Gantt.CurrentView.ItemCount < 1) return;

            // Scales 96-dpi metafile units to output pixels: at 300 dpi the factor is 3.125, so an
            // 800-pixel-wide chart becomes 2500 pixels.
            float factor = (float)Options.Dpi / 96.0f;

            // Hands the tile size from consumer to producer: defTileWidth and defTileHeight are
            // captured locals that stay 0 until the consumer's DefaultTileSize call, and the
            // producer reads them only after the event is set.
            ManualResetEventSlim MRE = new ManualResetEventSlim(false);
            int defTileWidth = 0;
            int defTileHeight = 0;

            EmfExport emg = null;
            emg = new EmfExport(m_DataGrid, m_Gantt, Options);
            object META = emg.GetImage() as MetafileProvider;
            int totalWidth = (int)Math.Round(emg.TotalWidth * factor);
            int totalHeight = (int)Math.Round(emg.TotalHeight * factor);


            m_ProgressValue = 0.0f;
            m_Cancel = false;
            m_Running = true;

            // Handling the cancellation.
            m_TokenSource = new CancellationTokenSource();

            m_ScanlineQueue = new BlockingQueue<byte[]>(128);
            m_ScanlineQueue.Start();

            try
            {
                m_ScanlineDataProducerTask = Task.Factory.StartNew((m) =>
                {
                    // Ends the producer early if cancellation comes before the tile size is known.
                    MRE.Wait(m_TokenSource.Token);
                    MRE.Dispose();
                    
                    Metafile metafile = (m as MetafileProvider).Image as Metafile;

                    int width = defTileWidth;
                    int height = defTileHeight;

                    using (Bitmap rBitmap = new Bitmap(width, height, PixelFormat.Format24bppRgb))
                    {
                        using (Graphics g = Graphics.FromImage(rBitmap))
                        {
                            // Each tile covers width / factor metafile pixels: a 256-pixel tile at
                            // factor 3.125 samples 81.92 of them, which DrawImage scales up.
                            float fractionScaleWidth = width / factor;
                            float fractionScaleHeight = height / factor;

                            // Tiles are counted with ceiling division, e.g. 2500 / 256 gives 10
                            // across, so the last column reaches past the image edge.
                            int hTotal = (int)Math.Ceiling((float)totalWidth / (float)width);
                            int vTotal = (int)Math.Ceiling((float)totalHeight / (float)height);

                            int currentHRect = 0;
                            for (int currentVRect = 0; (currentVRect < vTotal) && !m_TokenSource.IsCancellationRequested; )
                            {

                                // Destination bounds of the tile
                                Rectangle dest = new Rectangle(0, 0, width, height);

                                // Get the source boundaries, not accounting for any resizing
                                RectangleF source = new RectangleF(currentHRect * fractionScaleWidth, currentVRect * fractionScaleHeight,
                                                fractionScaleWidth, fractionScaleHeight);

                                // clear out any existing data
                                g.Clear(Color.White);

                                // Draw the piece of the metafile that matches the tile
                                g.DrawImage(metafile, dest, source, GraphicsUnit.Pixel);

                                // Get the raw pixel data of the tile
                                byte[] line = getImageRasterBytes(rBitmap, PixelFormat.Format24bppRgb);

                                // Tile positions advance here in the same row-major order as in
                                // the consumer loop, which places each dequeued buffer by counting
                                // alone.
                                m_ScanlineQueue.Enqueue(line);

                                currentHRect++;
                                if (currentHRect >= hTotal)
                                {
                                    currentHRect = 0;
                                    currentVRect++;
                                }

                            }

                        }
                    }

                }, META, m_TokenSource.Token, TaskCreationOptions.LongRunning, TaskScheduler.Default).ContinueWith((a) =>
                {
                    // Runs however the producer ends: a fault cancels the token so the consumer
                    // side treats the export as cancelled, Quit marks that no more tiles follow,
                    // the metafile provider is released, and the rethrow faults this continuation,
                    // which the consumer continuation later waits on.
                    if (a.IsFaulted)
                    {
                        m_TokenSource.Cancel();
                    }

                    if (m_ScanlineQueue != null)
                    {
                        m_ScanlineQueue.Quit();
                    }

                    if (META != null)
                    {
                        (META as MetafileProvider).Dispose();
                        META = null;
                    }

                    if (a.IsFaulted)
                    {
                        throw a.Exception;
                    }
                });
            }
            catch (AggregateException)
            {
                if (m_ScanlineQueue != null)
                {
                    m_ScanlineQueue.Quit();
                }

                if (META != null)
                {
                    (META as MetafileProvider).Dispose();
                    META = null;
                }

                return;

            }
            catch(Exception ex)
            {
                Helpers.ErrMsgBox(ex);
                return;
            }


            try
            {
                m_ScanlineDataConsumerTask = Task.Factory.StartNew((fname) =>
                {

                    using (Tiff tiff = Tiff.Open(fname.ToString(), "w"))
                    {

                        tiff.SetField(TiffTag.IMAGEWIDTH, totalWidth);
                        tiff.SetField(TiffTag.IMAGELENGTH, totalHeight);

                        tiff.SetField(TiffTag.COMPRESSION, Compression.LZW);
                        tiff.SetField(TiffTag.PHOTOMETRIC, Photometric.RGB);

                        // Specify that the tile size that produces optimum
                        // I/O perf.
                        tiff.DefaultTileSize(ref defTileWidth, ref defTileHeight);
                        // Both dimensions start at 0, so LibTiff chooses its default tile size;
                        // the same values become the tile tags and, through the captured locals,
                        // the producer's bitmap size.
                        tiff.SetField(TiffTag.TILEWIDTH, defTileWidth);
                        tiff.SetField(TiffTag.TILELENGTH, defTileHeight);

                        tiff.SetField(TiffTag.RESOLUTIONUNIT, ResUnit.INCH);
                        // Setting the resolution to Dpi keeps the chart's physical size:
                        // totalWidth / Dpi inches equals the metafile width / 96.
                        tiff.SetField(TiffTag.XRESOLUTION, Options.Dpi);
                        tiff.SetField(TiffTag.YRESOLUTION, Options.Dpi);
                        tiff.SetField(TiffTag.BITSPERSAMPLE, 8);
                        tiff.SetField(TiffTag.SAMPLESPERPIXEL, 3);
                        tiff.SetField(TiffTag.PLANARCONFIG, PlanarConfig.CONTIG);

                        // Set only once every tag and the tile size are fixed, which releases the
                        // producer.
                        MRE.Set();

                        int hTotal = (int)Math.Ceiling((float)totalWidth / (float)defTileWidth);
                        int vTotal = (int)Math.Ceiling((float)totalHeight / (float)defTileHeight);

                        int currentHRect = 0;
                        int currentVRect = 0;

                        // E.g. 10 × 8 tiles give an itemCount of 80, so each written tile adds
                        // 1.25 to the progress.
                        int itemCount = hTotal * vTotal;

                        int n = 0;

                        byte[] line = null;
                        while(m_ScanlineQueue.Dequeue(ref line))
                        {
                            // GDI+ 24bpp bitmaps store pixels as blue-green-red, and swapping them
                            // to red-green-blue matches Photometric.RGB; the whole tile is passed
                            // as one row of Length / 3 pixels.
                            convertSamples(line, line.Length / 3, 1, 3);
                            // x and y are the pixel offsets of the tile's top-left corner, e.g.
                            // column 2 at 256-pixel tiles starts at 512.
                            tiff.WriteTile(line, currentHRect * defTileWidth, currentVRect * defTileHeight, 0, 0);

                            currentHRect++;
                            if (currentHRect >= hTotal)
                            {
                                currentHRect = 0;
                                currentVRect++;
                            }

                            n++;
                            m_ProgressValue = ((n * 100.0) / itemCount);
                        }
                    }

                    Thread.Sleep(250);
                    return;

                }, Options.Filename, m_TokenSource.Token, TaskCreationOptions.LongRunning, TaskScheduler.Default).ContinueWith((a) =>
                {
                    // Cleared first, so IsRunning turns false even when this continuation
                    // rethrows.
                    m_Running = false;

                    if (a.IsFaulted)
                    {
                        m_TokenSource.Cancel();
                        byte[] rest = null;
                        while (m_ScanlineQueue.Dequeue(ref rest))
                        {
                        }
                    }

                    // The token is cancelled by Cancel or by a fault in either task, so any of
                    // these removes the output file; a failing delete is ignored.
                    if (m_TokenSource != null && m_TokenSource.IsCancellationRequested)
                    {
                        // user cancelled so delete file
                        try
                        {
                            File.Delete(Options.Filename);
                        }
                        catch (Exception)
                        {
                        }
                    }

                    // A failure of either task faults ConsumerTask, whose caller reports it.
                    if (a.IsFaulted)
                    {
                        throw a.Exception;
                    }
                    // m_ScanlineDataProducerTask holds the producer's continuation, so this waits
                    // until the metafile is released and rethrows any producer fault into
                    // ConsumerTask.
                    m_ScanlineDataProducerTask.Wait();
                });
            }
            catch (AggregateException)
            {
            }
            catch (Exception ex)
            {
                Helpers.ErrMsgBox(ex);
            }
        }

        #region Tiff conversion helper stuff

        // Get the raw bytes for an Image used in the Bitmap class
        private static byte[] getImageRasterBytes(Bitmap bmp, PixelFormat format)
        {
            Bitmap btm = bmp as Bitmap;

            // Copies Stride × Height bytes, so any row padding is included; a failure anywhere
            // returns null instead of throwing.
            Rectangle bounds = new Rectangle(0, 0, btm.Width, btm.Height);

            byte[] bits = null;

            try
            {
                // Lock the managed memory
                BitmapData bmpdata = btm.LockBits(bounds, ImageLockMode.ReadWrite, format);

                // Declare an array to hold the bytes of the bitmap.
                bits = new byte[bmpdata.Stride * bmpdata.Height];

                // Copy the values into the array.
                System.Runtime.InteropServices.Marshal.Copy(bmpdata.Scan0, bits, 0, bits.Length);

                // Release managed memory
                btm.UnlockBits(bmpdata);

                return bits;
            }
            catch
            {
                return null;
            }
        }

        private static void convertSamples(byte[] data, int width, int height, int samplesPerPixel)
        {
            // Rows are data.Length / height bytes apart; within each row, bytes 0 and 2 of the
            // first width pixels trade places, e.g. 10,20,30 becomes 30,20,10.
            int stride = data.Length / height;

            for (int rowOfPixels = 0; rowOfPixels < height; rowOfPixels++)
            {
                int rowIndex = stride * rowOfPixels;
                int lastPixelIndexInRow = rowIndex + (width * samplesPerPixel);
                for (int pixelIndex = rowIndex; pixelIndex < lastPixelIndexInRow; pixelIndex += samplesPerPixel)
                {
                    byte tempBlue = data[pixelIndex + 2];
                    data[pixelIndex + 2] = data[pixelIndex];
                    data[pixelIndex] = tempBlue;
                }
            }
        }

        /// <summary>
        /// Both overrides are empty; the image reaches the file through the EmfExport metafile in
        /// SaveToFile.
        /// </summary>
        protected override void GetImageFromGrid()
        {
        }

        protected override void GetImageFromGantt()
        {
        }

        #endregion

    }
}
