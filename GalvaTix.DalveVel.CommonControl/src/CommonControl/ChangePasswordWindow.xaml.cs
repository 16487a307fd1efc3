/*
 * Provides a dialog for changing the signed-in user's password. Pressing OK runs ChangePassword,
 * which shows the wait overlay and checks the three password boxes locally with Validate. If they
 * pass, a request built by GeneratePsdin goes to the login data service, whose callback hides the
 * overlay and reports the result in tbMessage. Validate also reports its first failing rule there.
 * The user id comes from DataCenter's "USERID" entry, and both passwords go through
 * CryptographyHandler.MD5Password before leaving the window.
 */
using System;
using GalvaTix.DalveVel.Infrastructure.Common;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using GalvaTix.DalveVel.DataManagers.Trade.Handler;
using GalvaTix.DalveVel.DataServices;
using GalvaTix.DalveVel.Infrastructure.Communication.System;
using GalvaTix.PlugInFramework.Core;
using GalvaTix.DalveVel.Infrastructure.Log;

namespace GalvaTix.DalveVel.CommonControl
{
    public partial class ChangePasswordWindow : Window
    {
        public ChangePasswordWindow()
        {
            InitializeComponent();
            // Only a single click starts DragMove, so a double click is not turned into a window
            // drag.
            MouseLeftButtonDown += (s, e) => { if (e.ClickCount == 1) DragMove(); };
        }

        /// <summary>
        /// 修改密码
        /// </summary>
        private void ChangePassword()
        {

            // The overlay is shown before validation, and the failure path below hides it again.
            waitBorder.Visibility = Visibility.Visible;
            if (Validate())
            {
                // The reply comes back later on this thread; its callback hides waitBorder.
                SendChangePassword();
                return;
            }
            waitBorder.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Checks run in a fixed order and stop at the first failure, so tbMessage holds exactly
        /// one reason. Empty boxes are reported before a mismatch, and the length and variety rules
        /// apply only to the new password.
        /// </summary>
        private bool Validate()
        {
            if (oldPassword.Password.IsNullOrEmpty())
            {
                tbMessage.Text = "请输入当前密码";
                return false;
            }
            if (newPassword.Password.IsNullOrEmpty())
            {
                tbMessage.Text = "请输入新密码";
                return false;
            }
            if (newPassword2.Password.IsNullOrEmpty())
            {
                tbMessage.Text = "请再次输入新密码";
                return false;
            }
            if (newPassword.Password != newPassword2.Password)
            {
                tbMessage.Text = "两次输入密码不一致";
                return false;
            }
            // Length counts characters: "abc1234" (7) passes this rule and "abc123" (6) fails.
            if (newPassword.Password.Length < 7)
            {
                tbMessage.Text = "密码最短长度不能小于7";
                return false;
            }
            //至少包含字母、数字和特殊字符中2种及以上种类的组合
            bool hasLetter = new Regex("[a-zA-Z]").IsMatch(newPassword.Password);
            bool hasNumber = new Regex("[0-9]").IsMatch(newPassword.Password);
            bool hasSpecial = new Regex(@"[\-,\.\|_\+=!@#~`\{\}:;\'\""\[\]&\^<>\?\(\)\$%\*\/\\]").IsMatch(newPassword.Password);
            // count is the number of categories present, from 0 to 3. For "abcdefg" only hasLetter
            // is true, so count is 1 and the password is rejected, while "abcdef1" gives 2 and
            // passes. Characters outside all three sets, such as spaces, add nothing.
            int count = 0;
            if (hasLetter)
            {
                count++;
            }
            if (hasNumber)
            {
                count++;
            }
            if (hasSpecial)
            {
                count++;
            }
            if (count >= 2)
            {
                return true;
            }
            tbMessage.Text = "复杂度至少包含字母,数字，特殊字符[,.|-_+=!@#~`{}]任意两种组合";
            return false;
        }
        /// <summary>
        /// 发送修改密码请求
        /// </summary>
        private void SendChangePassword()
        {
            // Clears the earlier validation message before the request goes out.
            tbMessage.Text = "";
            FMTS_PSDIN psdin = GeneratePsdin();
            var dataService = DataCenter.CreateInstance().GetDataService<HttpDistributeDataServiceLogin>();
            dataService.SendChangePassword(psdin, psd =>
                                                      {
                                                          waitBorder.Visibility = Visibility.Collapsed;
                                                          // A TS of "1" is taken as success, and disabling OK
                                                          // then prevents the same change from being sent
                                                          // again. Any other value shows the server's ERRMSG.
                                                          if (psd.TS == "1")
                                                          {
                                                              tbMessage.Text = "密码修改成功";
                                                              btnOk.IsEnabled = false;
                                                          }
                                                          else
                                                          {
                                                              tbMessage.Text = psd.ERRMSG;
                                                          }
                                                      });
    }

        /// <summary>
        /// USERID is filled in both the PUBLIC and PRIVATE parts from the same DataCenter entry.
        /// REQTIME uses DateTime.Now in the current culture's default format.
        /// </summary>
        private FMTS_PSDIN GeneratePsdin()
        {
            return new FMTS_PSDIN
            {
                PUBLIC =
                new FMTS_PSDIN_PUBLIC()
                {
                    REQID = ReqIDGen.GenReqID(),
                    USERID = DataCenter.CreateInstance().GetData("USERID").ToString(),
                    REQTIME = DateTime.Now.ToString()
                },
                PRIVATE =
                new FMTS_PSDIN_PRIVATE()
                {
                    USERID = DataCenter.CreateInstance().GetData("USERID").ToString(),
                    NEWPASSWORD = CryptographyHandler.MD5Password(newPassword.Password),
                    OLDPASSWORD = CryptographyHandler.MD5Password(oldPassword.Password)
                }
            };
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            ChangePassword();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
