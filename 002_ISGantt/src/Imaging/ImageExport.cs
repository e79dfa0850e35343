using BitMiracle.LibTiff.Classic;
using System.Drawing.Imaging;

namespace IS.Gantt.Imaging
{
}
