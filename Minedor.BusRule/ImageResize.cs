/*
 * Shrinks an image file in place to a maximum width, keeping the aspect ratio and the file's own
 * format.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;

namespace Minedor.BusRule
{
    /// <summary>
    /// 图片缩放(头像等)
    /// </summary>
    public class ImageResize
    {
        /// <summary>
        /// 把图片按比例缩小到不超过指定宽度,覆盖原文件
        /// </summary>
        /// <param name="width">最大宽度(像素)</param>
        /// <param name="path">图片的物理路径</param>
        public void ImgReduceOut(int width, string path)
        {
            Bitmap small;
            System.Drawing.Imaging.ImageFormat format;
            // The file is read into memory first, so the source file is not held open when the
            // same path is overwritten at the end.
            using (Image img = Image.FromStream(new MemoryStream(File.ReadAllBytes(path))))
            {
                // An image already at or under the limit returns early, and the file is left
                // untouched.
                if (img.Width <= width)
                    return;
                // Example: a 1000×750 image with width 200 gives 750*200/1000 = 150. A 5000×2
                // image with width 100 would give 0, so Math.Max keeps the height at 1.
                int height = Math.Max(1, img.Height * width / img.Width);
                // The format is read here because img is disposed before the save.
                format = img.RawFormat;
                small = new Bitmap(width, height);
                using (Graphics g = Graphics.FromImage(small))
                {
                    g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    g.DrawImage(img, 0, 0, width, height);
                }
            }
            // The save happens after the source image is disposed and writes over the original
            // path.
            using (small)
                small.Save(path, format);
        }
    }
}
