/*
 * Win32 non-client message ids and the hit-test codes an answer to WM_NCHITTEST uses to say which
 * window part is under the cursor, such as HTCAPTION for a drag area.
 */
namespace GalvaTix.Framework.Core.Win32SDK
{
    /// <summary>
    /// 非客户区消息及命中测试常量
    /// </summary>
    public static class CommonConstDefine
    {
        public const int WM_NCLBUTTONDBLCLK = 0xA3;
        public const int WM_NCHITTEST = 0x84;
        public const int HTCAPTION = 2;
        public const int HTLEFT = 10;
        public const int HTRIGHT = 11;
        public const int HTTOP = 12;
        public const int HTTOPLEFT = 13;
        public const int HTTOPRIGHT = 14;
        public const int HTBOTTOM = 15;
        public const int HTBOTTOMLEFT = 16;
        public const int HTBOTTOMRIGHT = 17;
    }
}
