/*
 * Wraps typed delegates as a WPF ICommand. Both Execute and CanExecute cast the command parameter
 * to T, and a command with no canExecute is always enabled.
 */
using System;
using System.Windows.Input;

namespace GalvaTix.Framework.Practices.MVVM
{
    /// <summary>
    /// 基本命令
    /// </summary>
    public class BasicCommand<T> : ICommand
    {
        private readonly Action<T> execute;

        private readonly Func<T, bool> canExecute;

        public BasicCommand(Action<T> execute)
            : this(execute, null)
        {
        }

        public BasicCommand(Action<T> execute, Func<T, bool> canExecute)
        {
            this.execute = execute;
            this.canExecute = canExecute;
        }

        /// <summary>
        /// 可执行状态变化事件(随WPF命令管理器重新查询)
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            // WPF re-queries CanExecute on its own input-driven schedule, and no method here
            // raises the event.
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            // A parameter of another type throws InvalidCastException, and a null parameter throws
            // when T is a value type.
            return canExecute == null || canExecute((T)parameter);
        }

        public void Execute(object parameter)
        {
            execute((T)parameter);
        }
    }
}
