using System.Windows;
using MELBEREN.Bowling.ScoringFrontDesk.Share;

namespace FrontDesk.Windows
{
    /// <summary>
    /// Reads the pin detector settings of one lane, lets them be edited and sends them back.
    /// </summary>
    public partial class CameraCalibrationWindow : Window
    {
        private readonly Lane _lane;

        public CameraCalibrationWindow(int laneIndex)
        {
            InitializeComponent();
            _lane = LanesFactory.Instance.GetLane(laneIndex);
        }

        private async void Window_Loaded(object sender, RoutedEventArgs e)
        {
            DataContext = _lane == null ? null : await _lane.GetVisionSettings();
            btnSave.IsEnabled = DataContext != null;
            if (DataContext == null)
            {
                lblMsg.Text = "Cannot read the camera settings of this lane";
            }
        }

        private async void btnSave_Click(object sender, RoutedEventArgs e)
        {
            if (await _lane.SetVisionSettings((LegacyPinDetectorSettings)DataContext))
            {
                Close();
                return;
            }
            lblMsg.Text = "The lane did not accept the settings";
        }
    }
}
