/*
 * Static WPF helpers that read a left or right side from a control's Tag, find the nearest visual
 * ancestor of a given type, and make a short random identifier.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using FrontDesk.Windows;
using MELBEREN.Bowling.ScoringFrontDesk.Share;


namespace FrontDesk.Helpers
{
    public static class GeneralHelpers
    {
        //------------------------------------------------------------
        public enum Side { Left = 0, Right = 1, Unknown = -1 }
        public static Side TagToSide(object sender)
        {
            try
            {
                // Only a Tag equal to "left", in any letter case, gives Left; every other string
                // gives Right. A null Tag or a sender that is not a Control throws, and only
                // release builds turn that into Unknown.
                return ((string)((Control)sender).Tag).ToLower() == "left" ? Side.Left : Side.Right;
            }
            catch (Exception ex) when (App.IsRelease)
            {
                return Side.Unknown;
            }
        }

        public static T FindVisualParent<T>(DependencyObject child) where T : DependencyObject
        {
            // The search starts at the parent, so the child itself is never returned, and reaching
            // the root gives null.
            DependencyObject parentObject = VisualTreeHelper.GetParent(child);
            if (parentObject == null)
            {
                return null;
            }
            else
            {
                T parent = parentObject as T;
                if (parent != null)
                {
                    return parent;
                }
                else
                {
                    return FindVisualParent<T>(parentObject);
                }
            }
        }

        public static string GetShortGuid()
        {
            Guid guid = Guid.NewGuid();
            string base64Guid = Convert.ToBase64String(guid.ToByteArray());

            // Replace URL unfriendly characters
            base64Guid = base64Guid.Replace("=", "");
            base64Guid = base64Guid.Replace("+", "");
            base64Guid = base64Guid.Replace("/", "");

            // Take first 12 characters and convert to lower case
            base64Guid = base64Guid.Substring(0, 12).ToLower();
            return base64Guid;
        }

    }
}
