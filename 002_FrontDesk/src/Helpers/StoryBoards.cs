/*
 * Gives input feedback in two optional parts. It can flash a control's background orange and back,
 * and it can show a message in a text block that fades in and out, orange-red for errors and dark
 * green otherwise. A null target skips its part.
 */
using System;
using System.Windows;
using System.Windows.Media.Animation;
using System.Windows.Controls;
using System.Windows.Media;

namespace FrontDesk.Helpers
{
    public class StoryBoards
    {
        public static void ShowErrorStoryBoard(string errMsg, TextBlock lblErrMsg, Control targetTextBox = null, bool isError = true)
        {
            if (targetTextBox != null)
            {
                Storyboard colorStoryboard = new Storyboard();
                // The path animates the Color of the control's Background brush, so it only
                // resolves when that background is a SolidColorBrush. With no From value, the
                // animation starts from the current colour and AutoReverse brings it back: 200 ms
                // out and 200 ms back.
                Storyboard.SetTargetProperty(colorStoryboard, new PropertyPath("(TextBox.Background).(SolidColorBrush.Color)"));
                Storyboard.SetTarget(colorStoryboard, targetTextBox);
                ColorAnimation colorAnimation = new ColorAnimation
                {
                    To = Colors.Orange,
                    Duration = new Duration(TimeSpan.FromMilliseconds(200)),
                    AutoReverse = true
                };
                colorStoryboard.Children.Add(colorAnimation);
                colorStoryboard.Begin();
            }

            if (lblErrMsg != null)
            {
                lblErrMsg.Text = errMsg;
                if (isError)
                    lblErrMsg.Foreground = System.Windows.Media.Brushes.OrangeRed;
                else
                    lblErrMsg.Foreground = System.Windows.Media.Brushes.DarkGreen;

                Storyboard textStoryboard = new Storyboard();
                Storyboard.SetTargetProperty(textStoryboard, new PropertyPath(TextBlock.OpacityProperty));
                Storyboard.SetTarget(textStoryboard, lblErrMsg);

                // Over two seconds the opacity reaches 1 at 0.2 s, holds until 1.0 s and falls to
                // 0 at 2.0 s. The storyboard then holds 0, so the text stays hidden until the next
                // call.
                DoubleAnimationUsingKeyFrames opacityAnimation = new DoubleAnimationUsingKeyFrames
                {
                    Duration = new Duration(TimeSpan.FromSeconds(2))
                };

                // Quickly fade in
                opacityAnimation.KeyFrames.Add(new LinearDoubleKeyFrame(1, KeyTime.FromPercent(0.1)));

                // Stay fully visible until halfway through
                opacityAnimation.KeyFrames.Add(new LinearDoubleKeyFrame(1, KeyTime.FromPercent(0.5)));

                // Fade out completely at the end
                opacityAnimation.KeyFrames.Add(new LinearDoubleKeyFrame(0, KeyTime.FromPercent(1.0)));

                textStoryboard.Children.Add(opacityAnimation);

                textStoryboard.Begin();
            }
        }

    }
}
