/*
 * Captures a WPF element as a bitmap and writes it to a file in one of four image formats.
 * GetBitmapSource renders the element's current visual at its laid-out size. SaveAs picks an
 * encoder from BitmapType, wraps that bitmap in a single frame and saves it. The four
 * SaveAsXxxFile methods each forward to SaveAs with a fixed type, and no state is kept between
 * calls.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.IO;

namespace GalvaTix.Framework.Toolkit.Chart {
    /// <summary>
    /// UI控件转换成Bitmap的编解码器。
    /// </summary>
    public static class BitmapCodec {
        #region 外部入口

        /// <summary>
        /// 把UI控件转换成BitmapSource对象。
        /// </summary>
        /// <param name="element">UI控件</param>
        /// <returns>Bitmap对象</returns>
        public static BitmapSource GetBitmapSource(FrameworkElement element) {
            // ActualWidth and ActualHeight are only set once layout has run, so the element must
            // already be measured and arranged. At 96 DPI one pixel matches one device-independent
            // unit, and Pbgra32 keeps the alpha channel so transparent areas stay transparent.
            RenderTargetBitmap bitmap = new RenderTargetBitmap(element.ActualWidth.ToInt32(), element.ActualHeight.ToInt32(), 96.0, 96.0, PixelFormats.Pbgra32);
            // Render draws the element's visual tree as it stands at this moment, so any pending
            // data or layout change must be applied before calling.
            bitmap.Render(element);

            return bitmap;
        }

        /// <summary>
        /// 把UI控件保存为各种图片文件。
        /// </summary>
        /// <param name="path">文件保存地址</param>
        /// <param name="element">UI控件</param>
        /// <param name="bitmapType">图片类型</param>
        public static void SaveAs(string path, FrameworkElement element, BitmapType bitmapType) {
            BitmapEncoder encoder = null;

            switch (bitmapType) {
                case BitmapType.Jpeg:
                    encoder = new JpegBitmapEncoder();
                    break;
                case BitmapType.Bmp:
                    encoder = new BmpBitmapEncoder();
                    break;
                case BitmapType.Png:
                    encoder = new PngBitmapEncoder();
                    break;
                case BitmapType.Gif:
                    encoder = new GifBitmapEncoder();
                    break;
            }

            // FileMode.Create makes a new file or truncates an existing one at path, and the using
            // block closes the stream after Save has written the frame.
            using (FileStream fs = new FileStream(path, FileMode.Create, FileAccess.ReadWrite)) {
                encoder.Frames.Add(BitmapFrame.Create(GetBitmapSource(element)));
                encoder.Save(fs);
            }
        }

        /// <summary>
        /// 把UI控件保存为Jpeg（*.jpg）文件。
        /// </summary>
        /// <param name="path">文件保存地址</param>
        /// <param name="element">UI控件</param>
        public static void SaveAsJpegFile(string path, FrameworkElement element) {
            SaveAs(path, element, BitmapType.Jpeg);
        }

        /// <summary>
        /// 把UI控件保存为Bmp（*.bmp）文件。
        /// </summary>
        /// <param name="path">文件保存地址</param>
        /// <param name="element">UI控件</param>
        public static void SaveAsBmpFile(string path, FrameworkElement element) {
            SaveAs(path, element, BitmapType.Bmp);
        }

        /// <summary>
        /// 把UI控件保存为Png（*.png）文件。
        /// </summary>
        /// <param name="path">文件保存地址</param>
        /// <param name="element">UI控件</param>
        public static void SaveAsPngFile(string path, FrameworkElement element) {
            SaveAs(path, element, BitmapType.Png);
        }

        /// <summary>
        /// 把UI控件保存为Gif（*.gif）文件。
        /// </summary>
        /// <param name="path">文件保存地址</param>
        /// <param name="element">UI控件</param>
        public static void SaveAsGifFile(string path, FrameworkElement element) {
            SaveAs(path, element, BitmapType.Gif);
        }

        #endregion
    }
}
