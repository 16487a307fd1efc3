namespace GalvaTix.Framework.Core
{
    /// <summary>
    /// 登录结果
    /// </summary>
    public enum LoginResult
    {
        /// <summary>
        /// 登录成功
        /// </summary>
        Success,

        /// <summary>
        /// 登录失败
        /// </summary>
        Failed,

        /// <summary>
        /// 取消登录
        /// </summary>
        Cancel
    }
}
