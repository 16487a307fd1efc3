/*
 * A mutable left, top, width and height in doubles, used for absolute window geometry. Update
 * builds it from a relative position plus an area origin. CopyTo fills an existing instance so
 * callers keep their reference.
 */
using GalvaTix.Framework.Core.Win32SDK;
using System;

namespace GalvaTix.TerminalFramework.Core
{
    /// <summary>
    /// 窗体的位置及大小信息
    /// </summary>
    [Serializable]
    public class WindowPostion : MarshalByRefObject
    {
        /// <summary>
        /// 窗体左上角在X轴上的坐标
        /// </summary>
        public double Left { get; set; }

        /// <summary>
        /// 窗体左上角在Y轴上的坐标
        /// </summary>
        public double Top { get; set; }

        /// <summary>
        /// 窗体宽度
        /// </summary>
        public double Width { get; set; }

        /// <summary>
        /// 窗体高度
        /// </summary>
        public double Height { get; set; }

        /// <summary>
        /// Writes into the given instance instead of creating a new one, so other holders of that
        /// instance see the change.
        /// </summary>
        public void CopyTo(WindowPostion to)
        {
            to.Left = Left;
            to.Top = Top;
            to.Width = Width;
            to.Height = Height;
        }

        /// <summary>
        /// 根据一个相对区域更新这个区域
        /// </summary>
        /// <param name="relativePostion"></param>
        /// <param name="rect"></param>
        public void Update(MDIWindowRelativePostion relativePostion, RECT rect)
        {
            // Adds the area's origin to the relative offset and keeps the size. Example: relative
            // (40,20) with rect.Left 105 and rect.Top 55 gives (145,75).
            Left = relativePostion.Left + rect.Left;
            Top = relativePostion.Top + rect.Top;
            Width = relativePostion.Width;
            Height = relativePostion.Height;
        }

        /// <summary>
        /// 为了输出方便，重写了ToString
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Only the shared Empty instance prints as {Empty}; a separately created all-zero
            // instance prints its numbers.
            if (this == WindowPostion.Empty)
            {
                return "{Empty}";
            }

            return "{ Left : " + Left + " / Top : " + Top + " / Width : " + Width + " / Height : " + Height + " }";
        }

        /// <summary>
        /// One shared instance with settable properties, so a write to it is seen everywhere Empty
        /// is used.
        /// </summary>
        public static WindowPostion Empty = new WindowPostion();
    }
}
