/*
 * A command that can always execute and runs whatever action is assigned to ExecuteDelegate.
 */
using FrontDesk.Windows;
using System;
using System.Windows.Input;

namespace FrontDesk.Helpers
{
    public class WindowCommand : ICommand
    {
        /// <summary>
        /// This event is never raised here, since CanExecute is constant.
        /// </summary>
        public event EventHandler CanExecuteChanged;

        public Action ExecuteDelegate { get; set; }

        /// <summary>
        /// The window argument is not used.
        /// </summary>
        public WindowCommand(MainWindow window)
        {
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            if (ExecuteDelegate != null)
            {
                ExecuteDelegate();
            }
            else
            {
                // Executing before ExecuteDelegate is set throws.
                throw new InvalidOperationException();
            }
        }
    }
}
