/*
 * A WPF TextBox subclass that selects all its text whenever it gets keyboard focus or mouse
 * capture. When IsOnlyNumberAllowed is on, it blocks typed text that contains a non-digit. A
 * blocked input is swallowed and passed to a static feedback routine. That routine flashes the
 * box's background toward orange and fades a message in and out on the optional ErrorTextBlock.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Threading;

namespace MyControl
{
    public class TextBox : System.Windows.Controls.TextBox
    {
        /// <summary>
        /// Registered without metadata, so each property defaults to false and the (bool) casts in
        /// the getters always find a value.
        /// </summary>
        public static readonly DependencyProperty OnScreenKeyboardProperty = DependencyProperty.Register("OnScreenKeyboard", typeof(Boolean), typeof(TextBox));
        public static readonly DependencyProperty IsFullKeyboardProperty = DependencyProperty.Register("IsFullKeyboard", typeof(Boolean), typeof(TextBox));
        public static readonly DependencyProperty IsOnlyNumberAllowedProperty = DependencyProperty.Register("IsOnlyNumberAllowed", typeof(Boolean), typeof(TextBox));

        //auto upper case property
        public bool IsAutoUpperCase { get; set; } = true;

        //OnScreenKeyboard property
        public bool OnScreenKeyboard
        {
            get { return (bool)GetValue(OnScreenKeyboardProperty); }
            set { SetValue(OnScreenKeyboardProperty, value); }
        }

        //is full keyboard
        public bool IsFullKeyboard
        {
            get { return (bool)GetValue(IsFullKeyboardProperty); }
            set { SetValue(IsFullKeyboardProperty, value); }
        }

        //property for error preview
        public System.Windows.Controls.TextBlock ErrorTextBlock { get; set; }

        //property for only number input
        public bool IsOnlyNumberAllowed
        {
            get { return (bool)GetValue(IsOnlyNumberAllowedProperty); }
            set { SetValue(IsOnlyNumberAllowedProperty, value); }
        }

        //OnScreenKeyboard event
        public event OnScreenKeyboardCloseEvent OnCloseOnScreenKeyboard;
        /// <summary>
        /// Handlers get the sender and a flag saying whether the keyboard was closed by escaping.
        /// </summary>
        public delegate void OnScreenKeyboardCloseEvent(object sender, Boolean isEscaped);


        public TextBox()
        {
        }


        protected override void OnGotKeyboardFocus(System.Windows.Input.KeyboardFocusChangedEventArgs e)
        {
            // Selecting before the base handler runs means the next keystroke replaces the whole
            // content rather than appending to it.
            base.SelectAll();
            base.OnGotKeyboardFocus(e);
        }

        protected override void OnGotMouseCapture(System.Windows.Input.MouseEventArgs e)
        {
            base.SelectAll();
            base.OnGotMouseCapture(e);
        }

        protected override void OnPreviewTextInput(System.Windows.Input.TextCompositionEventArgs e)
        {
            if (IsOnlyNumberAllowed)
            {
                // The pattern matches any single non-digit, so "7" passes while "a", "-" or "." is
                // rejected; setting Handled keeps the text from reaching the box.
                if (_regex.IsMatch(e.Text))
                {
                    ShowErrorStoryBoard("Only number is allowed", ErrorTextBlock, this, true);
                    e.Handled = true;
                    return;
                }
            }
            base.OnPreviewTextInput(e);
        }


        /// <summary>
        /// Static, so every instance shares one compiled pattern.
        /// </summary>
        static readonly Regex _regex = new Regex("[^0-9]");
        private Brush _previousTextBoxBackgroundBrush;
        private Brush _previousTextBoxBorderBrush;
        private Thickness _previousTextBoxBorderThickness;

        /// <summary>
        /// Either target may be null; the background flash and the message part are each skipped on
        /// their own.
        /// </summary>
        private static void ShowErrorStoryBoard(string errMsg, System.Windows.Controls.TextBlock lblErrMsg, System.Windows.Controls.Control targetTextBox, bool isError = true)
        {
            if (targetTextBox != null)
            {
                Storyboard shakeStoryboard = new Storyboard();
                // The path goes through the Background brush to its Color, so it expects a
                // SolidColorBrush background.
                Storyboard.SetTargetProperty(shakeStoryboard, new PropertyPath("(TextBox.Background).(SolidColorBrush.Color)"));
                Storyboard.SetTarget(shakeStoryboard, targetTextBox);

                // With no From, it starts at the current colour; AutoReverse makes 200 ms toward
                // orange plus 200 ms back, 400 ms in all.
                ColorAnimation backgroundColorAnimation = new ColorAnimation() { To = Colors.Orange, Duration = new Duration(new TimeSpan(0, 0, 0, 0, 200)), AutoReverse = true };
                shakeStoryboard.Children.Add(backgroundColorAnimation);
                shakeStoryboard.Begin();
            }

            if (lblErrMsg != null)
            {
                lblErrMsg.Text = errMsg;

                // An error message shows in orange-red, while any other message shows in dark
                // green.
                if (isError)
                {
                    lblErrMsg.Foreground = Brushes.OrangeRed;
                }
                else
                {
                    lblErrMsg.Foreground = Brushes.DarkGreen;
                }

                Storyboard showErrorMessageStoryboard = new Storyboard();

                Storyboard.SetTargetProperty(showErrorMessageStoryboard, new PropertyPath(System.Windows.Controls.TextBlock.OpacityProperty));
                Storyboard.SetTarget(showErrorMessageStoryboard, lblErrMsg);

                DoubleAnimationUsingKeyFrames showErrorMessageKeyFrameAnimation = new DoubleAnimationUsingKeyFrames();
                // Over 2 s, opacity ramps to 1 by 0.2 s, holds until 1 s, then falls to 0 at 2 s.
                // The default hold-end fill then leaves it hidden until the next call.
                showErrorMessageKeyFrameAnimation.Duration = new Duration(new TimeSpan(0, 0, 2));
                showErrorMessageKeyFrameAnimation.KeyFrames.Add(new LinearDoubleKeyFrame(1, KeyTime.FromPercent(.1)));
                showErrorMessageKeyFrameAnimation.KeyFrames.Add(new LinearDoubleKeyFrame(1, KeyTime.FromPercent(.5)));
                showErrorMessageKeyFrameAnimation.KeyFrames.Add(new LinearDoubleKeyFrame(0, KeyTime.FromPercent(1)));
                showErrorMessageStoryboard.Children.Add(showErrorMessageKeyFrameAnimation);

                showErrorMessageStoryboard.Begin();
            }
        }
    }
}
