/*
 * A per-lane pinsetter control panel whose buttons each send one command for the lane through the
 * static PinsetterBase calls and then report the outcome. A constructor-supplied lane number is
 * the only state, and every handler reads it. Each handler awaits a boolean result, turns a false
 * into an exception, and either shows a confirmation in lblErrMsg or, in release builds, a message
 * box carrying the exception text. The pinsetter type from the operator settings shapes the
 * window's layout once at construction, and each reset click reads it again.
 */
using CommonLibrary;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace FrontDesk.Windows
{
    /// <summary>
    /// Interaction logic for PinsetterWindow.xaml
    /// </summary>
    public partial class PinsetterWindow
    {
        /// <summary>
        /// Zero-based lane index, set once in the constructor and passed unchanged to every
        /// command.
        /// </summary>
        private int _laneNumber;

        public PinsetterWindow(int laneNumber)
        {
            // Must run first, because lblLaneNumber and the reset buttons are only created by the
            // XAML load.
            InitializeComponent();
            _laneNumber = laneNumber;
            // The label shows the lane one-based: for example, laneNumber 0 displays "Lane 1
            // Pinsetter Control".
            lblLaneNumber.Text = $"Lane {laneNumber + 1} Pinsetter Control";
            // The PinSweep (PS3) pinsetter type gets a single reset command. The second-reset button is
            // hidden, the first one is relabelled "Reset", and the height is fixed at 115.
            if (OperatorSettingsManager.Instance.Settings.PinsetterId == PinsetterId.PS3)
            {
                Height = 115;
                btnReset2nd.Visibility = Visibility.Hidden;
                btnReset1st.Content = "Reset";
            }
        }

        /// <summary>
        /// The reset command needs the pinsetter type as well as the lane, so that one lane index
        /// can map to different reset actions per type.
        /// </summary>
        private async void btnReset1st_Click(object sender, RoutedEventArgs e)
        {
            // The catch filter only handles exceptions when Logger.IsRelease is true; otherwise
            // the exception leaves this async void handler and is raised on the UI dispatcher.
            try
            {
                // The pinsetter type is read from the settings on every click rather than cached,
                // so a change made after the window opened is used for the next command.
                if (!(await PinSetters.PinsetterBase.Reset1st(_laneNumber, OperatorSettingsManager.Instance.Settings.PinsetterId)))
                {
                    // A rejected command is thrown so that it shares the same message-box path as
                    // a transport failure.
                    throw new Exception("Relay Box rejected the command");
                }
                // The confirmation is displayed through the same storyboard helper and label used
                // for error messages.
                FrontDesk.Helpers.StoryBoards.ShowErrorStoryBoard("Reset has been sent successfully", lblErrMsg);
            }
            catch (Exception ex) when (Logger.IsRelease)
            {
                MessageBox.Show("Can not send message to Relay Box - " + ex.Message);
            }
        }

        /// <summary>
        /// For the PS3 type this button is hidden, so this handler is reached only for other
        /// pinsetter types.
        /// </summary>
        private async void btnReset2nd_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (!(await PinSetters.PinsetterBase.Reset2nd(_laneNumber, OperatorSettingsManager.Instance.Settings.PinsetterId)))
                    throw new Exception("Relay Box rejected the command");
                FrontDesk.Helpers.StoryBoards.ShowErrorStoryBoard("Command has been sent successfully", lblErrMsg);
            }
            catch (Exception exception) when (Logger.IsRelease)
            {
                MessageBox.Show("Can not send message to Relay Box - " + exception.Message);
            }
        }

        /// <summary>
        /// Unlike the resets, the power, bumper, monitor and light commands take only the lane
        /// index, not the pinsetter type.
        /// </summary>
        private async void btnTurnOn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (!(await PinSetters.PinsetterBase.TurnOn(_laneNumber)))
                    throw new Exception("Relay Box rejected the command");
                FrontDesk.Helpers.StoryBoards.ShowErrorStoryBoard("Command has been sent successfully", lblErrMsg);
            }
            catch (Exception exception) when (Logger.IsRelease)
            {
                MessageBox.Show("Can not send message to Relay Box - " + exception.Message);
            }
        }

        private async void btnTurnOff_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (!(await PinSetters.PinsetterBase.TurnOff(_laneNumber)))
                    throw new Exception("Relay Box rejected the command");
                FrontDesk.Helpers.StoryBoards.ShowErrorStoryBoard("Command has been sent successfully", lblErrMsg);
            }
            catch (Exception exception) when (Logger.IsRelease)
            {
                MessageBox.Show("Can not send message to Relay Box - " + exception.Message);
            }
        }

        /// <summary>
        /// Bumper commands follow the same await, check and confirm pattern, with "Command has been
        /// sent successfully" as the confirmation text.
        /// </summary>
        private async void btnBumperDown_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (!(await PinSetters.PinsetterBase.BumperDown(_laneNumber)))
                    throw new Exception("Relay Box rejected the command");
                FrontDesk.Helpers.StoryBoards.ShowErrorStoryBoard("Command has been sent successfully", lblErrMsg);
            }
            catch (Exception exception) when (Logger.IsRelease)
            {
                MessageBox.Show("Can not send message to Relay Box - " + exception.Message);
            }
        }

        private async void btnBumperUp_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (!(await PinSetters.PinsetterBase.BumperUp(_laneNumber)))
                    throw new Exception("Relay Box rejected the command");
                FrontDesk.Helpers.StoryBoards.ShowErrorStoryBoard("Command has been sent successfully", lblErrMsg);
            }
            catch (Exception exception) when (Logger.IsRelease)
            {
                MessageBox.Show("Can not send message to Relay Box - " + exception.Message);
            }
        }

        private async void btnMonitorTurnOn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Because the handlers are async void, a second click can send another command
                // before the first one has finished.
                if (!(await PinSetters.PinsetterBase.MonitorOn(_laneNumber)))
                    throw new Exception("Relay Box rejected the command");
                FrontDesk.Helpers.StoryBoards.ShowErrorStoryBoard("Command has been sent successfully", lblErrMsg);
            }
            catch (Exception exception) when (Logger.IsRelease)
            {
                MessageBox.Show("Can not send message to Relay Box - " + exception.Message);
            }
        }

        private async void btnMonitorTurnOff_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (!(await PinSetters.PinsetterBase.MonitorOff(_laneNumber)))
                    throw new Exception("Relay Box rejected the command");
                FrontDesk.Helpers.StoryBoards.ShowErrorStoryBoard("Command has been sent successfully", lblErrMsg);
            }
            catch (Exception exception) when (Logger.IsRelease)
            {
                MessageBox.Show("Can not send message to Relay Box - " + exception.Message);
            }
        }

        private async void btnLightTurnOn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (!(await PinSetters.PinsetterBase.LightOn(_laneNumber)))
                    throw new Exception("Relay Box rejected the command");
                FrontDesk.Helpers.StoryBoards.ShowErrorStoryBoard("Command has been sent successfully", lblErrMsg);
            }
            catch (Exception exception) when (Logger.IsRelease)
            {
                MessageBox.Show("Can not send message to Relay Box - " + exception.Message);
            }
        }

        private async void btnLightTurnOff_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // As in every handler, the confirmation appears only after the awaited call
                // returns true.
                if (!(await PinSetters.PinsetterBase.LightOff(_laneNumber)))
                    throw new Exception("Relay Box rejected the command");
                FrontDesk.Helpers.StoryBoards.ShowErrorStoryBoard("Command has been sent successfully", lblErrMsg);
            }
            catch (Exception exception) when (Logger.IsRelease)
            {
                MessageBox.Show("Can not send message to Relay Box - " + exception.Message);
            }
        }

        /// <summary>
        /// Closing here runs no cleanup, because the window holds no state beyond the lane index.
        /// </summary>
        private void btnExit_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape gives the same close as the Exit button; other keys are ignored.
            if (e.Key == Key.Escape)
            {
                Close();
            }
        }
    }
}
