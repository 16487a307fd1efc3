/*
 * Serializable state record for one MDI child window: its plug-in identity, normal, actual and
 * popup positions, relative positions, window states, style and the parent's active area. The
 * constructor gives every position except PopupPostion a fresh object, so PopupPostion stays null
 * until assigned. ParentActiveArea starts as RECT.Empty, ExWindowStyle as None and both window
 * states as Normal.
 */
using GalvaTix.Framework.Core.Win32SDK;

namespace GalvaTix.TerminalFramework.Core
{
    #region 其他模型
    [System.Serializable]
    public class MDIChildInfo
    {
        public string ID { get; set; }
        public bool UseViewBox { get; set; }
        public string PlugInTitle { get; set; }
        public string PlugInTypeFullName { get; set; }
        public WindowPostion NormalPostion { get; set; }
        public WindowPostion ActualPostion { get; set; }
        public WindowPostion PopupPostion { get; set; }
        public MDIWindowRelativePostion NormalRelativePostion { get; set; }
        public MDIWindowRelativePostion ActualRelativePostion { get; set; }
        public System.Windows.WindowState ExWindowState { get; set; }
        public System.Windows.WindowState PopupExWindowState { get; set; }
        public ExWindowStyle ExWindowStyle { get; set; }
        public MDIChildStyle MDIChildStyle { get; set; }
        public RECT ParentActiveArea { get; set; }
        public bool IsPopup { get; set; }

        public MDIChildInfo()
        {
            // Each instance gets its own position objects, so two records never share one mutable
            // position.
            NormalPostion = new WindowPostion();
            ActualPostion = new WindowPostion();
            NormalRelativePostion = new MDIWindowRelativePostion();
            ActualRelativePostion = new MDIWindowRelativePostion();
            ParentActiveArea = RECT.Empty;
            ExWindowStyle = ExWindowStyle.None;
            PopupExWindowState = System.Windows.WindowState.Normal;
            ExWindowState = System.Windows.WindowState.Normal;
        }
    }
    #endregion
}
