/*
 * Base for view models. It raises PropertyChanged by name or by a property lambda, and remembers
 * the Dispatcher of the constructing thread, so derived classes can marshal work back to that
 * thread. Dispose does nothing here and is left for derived classes to override.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Windows.Threading;

namespace GalvaTix.Framework.Practices.MVVM
{
    /// <summary>
    /// 视图模型基类
    /// </summary>
    public class ViewModelBase : INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// 构造函数：记下创建线程的Dispatcher
        /// </summary>
        public ViewModelBase()
        {
            // CaptureDispatcher is a separate, non-inlined method, so the WPF Dispatcher type is
            // only resolved when it runs. A missing WPF assembly then surfaces as a catchable
            // exception here, and Dispatcher stays null.
            try
            {
                CaptureDispatcher();
            }
            catch (TypeLoadException)
            {
                // No WPF runtime (a test host off Windows): the view model works without a Dispatcher.
            }
            catch (FileNotFoundException)
            {
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CaptureDispatcher()
        {
            // CurrentDispatcher creates a Dispatcher for the calling thread if that thread has
            // none. A view model built on a worker thread therefore gets that thread's Dispatcher,
            // not the UI thread's.
            Dispatcher = Dispatcher.CurrentDispatcher;
        }

        /// <summary>
        /// 创建该对象的线程的Dispatcher
        /// </summary>
        public Dispatcher Dispatcher { get; private set; }

        /// <summary>
        /// 属性变化事件
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// 通知属性变化
        /// </summary>
        protected void OnPropertyChanged(string propertyName)
        {
            // Copying the delegate first means a handler removed on another thread between the
            // null check and the call cannot cause a null call.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// 通知属性变化(属性由表达式给出，如 () => Name)
        /// </summary>
        protected void OnPropertyChanged<T>(Expression<Func<T>> propertyExpression)
        {
            // Only a member access such as () => Name is accepted; a body such as () => GetName()
            // throws ArgumentException.
            MemberExpression member = propertyExpression.Body as MemberExpression;
            if (member == null)
            {
                throw new ArgumentException("The expression is not a member access expression.", "propertyExpression");
            }
            OnPropertyChanged(member.Member.Name);
        }

        /// <summary>
        /// 通知所有属性变化
        /// </summary>
        public void OnAllPropertyChanged()
        {
            // An empty property name tells WPF bindings that every property of the object may have
            // changed.
            OnPropertyChanged(string.Empty);
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        public virtual void Dispose()
        {
        }
    }
}
