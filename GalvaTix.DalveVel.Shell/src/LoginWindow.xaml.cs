/*
 * Login dialog that sends the typed user name and password to the registered ILoginService and
 * handles the reply in OnLoginReply. On success it sets IsLoginSuccess and LoginUserName and
 * closes the dialog with a true result. Every outcome, including cancel, is also reported through
 * Completed.
 */
using System;
using System.Linq;
using System.Windows;
using GalvaTix.DalveVel.Infrastructure.Communication.System;
using GalvaTix.DalveVel.Infrastructure.Entity.System;
using GalvaTix.DalveVel.Infrastructure.Interfaces;
using GalvaTix.Framework.Core;
using GalvaTix.Framework.Core.Events;
using GalvaTix.PlugInFramework.Core;

namespace GalvaTix.DalveVel.Shell
{
    /// <summary>
    /// 登录窗口：经数据服务的登录服务（ILoginService）登录，登录成功时由它写入DataCenter的用户数据
    /// </summary>
    public partial class LoginWindow : Window, ILoginWindow
    {
        public LoginWindow()
        {
            InitializeComponent();
            userNameBox.Focus();
        }

        public bool IsLoginSuccess { get; set; }

        public string LoginUserName { get; set; }

        public event EventHandler<GenericEventArgs<LoginResult>> Completed;

        public bool? ShowDialogWindow()
        {
            return this.ShowDialog();
        }

        private void LoginButton_Click(object sender, RoutedEventArgs e)
        {
            // The button stays disabled until OnLoginReply re-enables it, so no second request
            // goes out while one is pending.
            loginButton.IsEnabled = false;
            messageText.Text = string.Empty;
            InteractionServiceContainer.Instance.GetInteractionServices<ILoginService>().Single().RealData
                .Login(userNameBox.Text, passwordBox.Password, OnLoginReply);
        }

        private void OnLoginReply(FMTS_AGLOU reply)
        {
            loginButton.IsEnabled = true;
            // Success needs a _PUBLIC_LOGIN part whose TS is the string "1"; a missing part counts
            // as failure.
            IsLoginSuccess = reply._PUBLIC_LOGIN.NotNull() && reply._PUBLIC_LOGIN.TS == "1";
            if (!IsLoginSuccess)
            {
                messageText.Text = reply._PUBLIC_LOGIN.NotNull() ? reply._PUBLIC_LOGIN.ERRMSG : string.Empty;
                OnCompleted(LoginResult.Failed);
                return;
            }
            LoginUserName = userNameBox.Text;
            OnCompleted(LoginResult.Success);
            // Setting DialogResult closes the dialog and ends ShowDialogWindow; after a failure
            // the window stays open for another try.
            this.DialogResult = true;
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            OnCompleted(LoginResult.Cancel);
        }

        private void OnCompleted(LoginResult result)
        {
            // Completed is null when nobody has subscribed.
            if (Completed.NotNull())
                Completed(this, new GenericEventArgs<LoginResult>(result));
        }

        public void Dispose()
        {
            // Bootstrapper.Login calls this when its using block ends.
            EventAggregator.Instance.GetEvent<AglouAckEvent>().Unsubscribe(OnLoginReply);
        }
    }
}
