/*
 * Manages the advertising content shown on every lane. Folder buttons create a local image folder
 * if it is missing and open it in Explorer. Upload buttons pack that folder's .jpg files into a
 * zip named after the ad kind and hand the zip to each lane in turn. Other controls send the
 * pindication ad toggle, or a slideshow or footer scrolling time, to all lanes, or ask one chosen
 * lane to show its next background. Each operation that covers all lanes shows a waiting window
 * before it loops over the lanes and closes it afterwards.
 */
using System.Windows.Controls;
using System.Windows;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using FrontDesk.Helpers;
using System.Windows.Media.Animation;
using System.IO.Compression;
using FrontDesk.Properties;

namespace FrontDesk.Panels
{
    /// <summary>
    /// Interaction logic for AdvertisingPanel.xaml
    /// </summary>
    public partial class AdvertisingPanel : Page
    {
        

        public AdvertisingPanel()
        {
            InitializeComponent();

            // Restores the saved toggle, so the checkbox shows the value that
            // EnableShowAdInPindication last persisted.
            chkShowAdInPindicationForm.IsChecked = Properties.Settings.Default.ShowPindicationAd;

            // Items are 1-based lane numbers, so item index i stands for lane index i; with 4
            // lanes the items are "1" to "4". btnShowNextBackground_Click relies on this mapping.
            for(int i = 0; i < LanesFactory.Instance.NumberOfLanes; i++)
            {
                cboNextBackgroundLane.Items.Add((i + 1).ToString());
            }

            // With zero lanes the combo stays empty and nothing is selected.
            if(cboNextBackgroundLane.Items.Count > 0)
            {
                cboNextBackgroundLane.SelectedIndex = 0;
            }    
        }

        private void btnOpenPindicationImagesFolder_Click(object sender, RoutedEventArgs e)
        {
            OpenDirectory(MELBEREN.FrontDesk.URL.AdUrls.PindicationAdImgPath);
        } 


        private async void chkShowAdInPindicationForm_Checked(object sender, RoutedEventArgs e)
        {
            await EnableShowAdInPindication(true);
        }

        private async void chkShowAdInPindicationForm_Unchecked(object sender, RoutedEventArgs e)
        {
            await EnableShowAdInPindication(false);
        }

        private async Task EnableShowAdInPindication(bool isEnable)
        {
            WaitingWindow.ShowWaitingWindow("Please wait...", false);

            // The setting is saved before any lane is contacted, so the constructor restores this
            // choice the next time the page is built.
            Properties.Settings.Default.ShowPindicationAd = isEnable;
            Properties.Settings.Default.Save();

         
            LanesFactory lf = LanesFactory.Instance;
            
            // Lanes are awaited one after another, so a slow lane delays every lane after it.
            // Lanes that GetLane returns as null are skipped.
            for (int i = 0; i < lf.NumberOfLanes; i++)
            {
               Lane? lane = lf.GetLane(i);
                if (lane != null)
                {                    
                    await lane.AdEnablePindicationPic(isEnable);
                }
            }

            WaitingWindow.CloseWaitingWindow();

        }

        private void btnOpenBkgFolder_Click(object sender, RoutedEventArgs e)
        {
            OpenDirectory(MELBEREN.FrontDesk.URL.AdUrls.BackgroundImgPath);
        }

        private async void btnUploadBkgImages_Click(object sender, RoutedEventArgs e)
        {
            await UploadAdFolder(MELBEREN.FrontDesk.URL.AdUrls.BackgroundImgPath, "scorebkgpic");
        }

        private async void btnShowNextBackground_Click(object sender, RoutedEventArgs e)
        {
            int laneIndex = cboNextBackgroundLane.SelectedIndex; //Selected index already equal (LaneNumber - 1)

            Lane? currLane = LanesFactory.Instance.GetLane(laneIndex);

            // If GetLane cannot supply the selected lane, the click does nothing.
            if (currLane == null)
            {
                return;
            }

            await currLane.AdShowNext("scorebkgpic");
        }

        private async void btnUploadPindicationImages_Click(object sender, RoutedEventArgs e)
        {
            await UploadAdFolder(MELBEREN.FrontDesk.URL.AdUrls.PindicationAdImgPath, "pindicationadpic");            
            
        }

        private void btnOpenSlideshowFolder_Click(object sender, RoutedEventArgs e)
        {
             OpenDirectory(MELBEREN.FrontDesk.URL.AdUrls.CloseLaneSlideshowImgPath);
        }

        private async void btnUploadSlideshowImages_Click(object sender, RoutedEventArgs e)
        {
            await UploadAdFolder(MELBEREN.FrontDesk.URL.AdUrls.CloseLaneSlideshowImgPath,"slideshowadpic");
        }

        private async void btnSetSlideShowTime_Click(object sender, RoutedEventArgs e)
        {
            // With nothing selected there is no time to send, so the click is ignored.
            if(cboSlideShowTime.SelectedIndex == -1)
            {
                return;
            }

            // Trim('s') removes leading and trailing 's' characters from the displayed text, so
            // "10s" becomes "10". The result is sent as a string and is never parsed here.
            string time = this.cboSlideShowTime.Text.Trim('s');

            await SetScrollingTime("slideshowadpic", time);
        }

        private void btnOpenFooterPicsAdFolder_Click(object sender, RoutedEventArgs e)
        {
             OpenDirectory(MELBEREN.FrontDesk.URL.AdUrls.FooterAdImgPath);
        }

        private async void btnUploadFooterAdImages_Click(object sender, RoutedEventArgs e)
        {
            await UploadAdFolder(MELBEREN.FrontDesk.URL.AdUrls.FooterAdImgPath, "footeradpic");
        }

        private async void btnSetFooterScrollingTime_Click(object sender, RoutedEventArgs e)
        {

            if (cboFooterScrollingTime.SelectedIndex == -1)
            {
                return;
            }

            string time = this.cboFooterScrollingTime.Text.Trim('s');

            await SetScrollingTime("footeradpic", time);
        }

        private void OpenDirectory(string dirPath)
        {
            // The folder is created first, so Explorer always opens an existing path, even on
            // first use.
            if(!Directory.Exists(dirPath))
            {
                Directory.CreateDirectory(dirPath);
            }

            Process.Start("explorer.exe", dirPath);
        }

        private async Task SetScrollingTime(string adName, string time)
        {
            WaitingWindow.ShowWaitingWindow("Please wait...", false);
                       

           LanesFactory lf = LanesFactory.Instance;

            for (int i = 0; i < lf.NumberOfLanes; i++)
            {
                Lane? lane = lf.GetLane(i);
                if (lane != null)
                {
                    await lane.AdScrollingTime(adName, time);
                }
            }
            
            WaitingWindow.CloseWaitingWindow();
        }

        private async Task UploadAdFolder(string dirPath, string adName)
        {            

            // A missing folder is created and opened instead of uploaded, so the user can fill it
            // and press upload again.
            if (!Directory.Exists(dirPath))
            {
                OpenDirectory(dirPath);
                return;
            }

            try
            {
                await ZipPicsAndPostToAllLanes(dirPath, adName);
            }
            catch (Exception ex)
            {
                // Closes the waiting window that ZipPicsAndPostToAllLanes opened, which would
                // otherwise remain open after zipping or a lane throws.
                WaitingWindow.CloseWaitingWindow();
                MessageBox.Show("Upload failed - " + ex.Message);
            }
        }

        private async Task<bool> ZipPicsAndPostToAllLanes(string folderDir, string adName)
        {
            WaitingWindow.ShowWaitingWindow("Please wait...", false);

            // Only .jpg files directly in the folder are packed, because GetFiles does not search
            // subfolders by default.
            string[] pics = Directory.GetFiles(folderDir, "*.jpg");

            // FileMode.Create overwrites the previous zip for the same ad kind. The relative path
            // resolves against the process's current directory.
            using (FileStream zipFile = new FileStream("./" + adName + ".zip", FileMode.Create))
            {
                // The nested usings dispose the archive before the stream, so the zip is complete
                // before any lane reads it.
                using (ZipArchive archive = new ZipArchive(zipFile, ZipArchiveMode.Create))
                {
                    foreach (var pic in pics)
                    {
                        // Entries use bare file names, so the archive has no folder structure.
                        var fileName = Path.GetFileName(pic);

                        archive.CreateEntryFromFile(pic, fileName);
                    }
                }
            }

            LanesFactory lf = LanesFactory.Instance;
            
            for(int i = 0; i < lf.NumberOfLanes; i++)
            {
                Lane? lane = lf.GetLane(i);
                if (lane != null)
                {
                    // Every lane receives the same relative zip path together with the ad kind.
                    await lane.AdUploadContent("./"+ adName + ".zip", adName);
                }
            }

            WaitingWindow.CloseWaitingWindow();         

            // Returns true whenever it finishes. Failures reach the caller only as exceptions,
            // which UploadAdFolder catches.
            return true;
        }
    }
}
