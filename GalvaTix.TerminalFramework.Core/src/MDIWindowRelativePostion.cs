/*
 * Serializable record of a window's left, top, width and height. The position is stored relative
 * to an enclosing rectangle rather than in absolute terms. Update derives it from an absolute
 * position, and CopyTo copies all four values into another instance.
 */
using System;
using System.Windows;
using System.Xml.Serialization;
using GalvaTix.Framework.Core.Win32SDK;

namespace GalvaTix.TerminalFramework.Core
{
    [Serializable]
    public class MDIWindowRelativePostion : MarshalByRefObject
    {
        private Double _left;
        private Double _top;
        private Double _width;
        private Double _height;
        public Double Left
        {
            get { return _left; }
            set { _left = value; }
        }

        public Double Top
        {
            get { return _top; }
            set { _top = value; }
        }

        public Double Width
        {
            get { return _width; }
            set { _width = value; }
        }

        public Double Height
        {
            get { return _height; }
            set { _height = value; }
        }

        /// <summary>
        /// Only the origin is translated. A window at Left 300 inside a rect whose Left is 100 gets
        /// Left 200, while Width and Height are copied unchanged.
        /// </summary>
        public void Update(WindowPostion postion, RECT rect)
        {
            this. Left = postion.Left- rect.Left;
            this. Top = postion.Top- rect.Top;
            this.Width = postion.Width;
            this.Height = postion.Height;
        }

        public void CopyTo(MDIWindowRelativePostion to)
        {
            to.Left = this.Left;
            to.Top = this.Top;
            to.Width = this.Width;
            to.Height = this.Height;
        }
    }
}
