/*
 * Image file formats: JPEG, BMP, PNG and GIF.
 */
namespace GalvaTix.Framework.Toolkit.Chart
{
    /// <summary>
    /// 图片文件类型。
    /// </summary>
    public enum BitmapType
    {
        Jpeg,
        Bmp,
        Png,
        Gif
    }
}
