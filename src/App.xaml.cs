using System;
using System.Windows;
using System.Threading.Tasks;
using System.Threading;
using System.Windows.Threading;


namespace GalraTra
{
    public partial class App : Application
    {
        private SplashScreen splashScreen;

        /// <summary>
        /// The splash is shown first, and the main window is built only after a 5-second wait on a
        /// pool thread, so the UI thread stays free to draw the splash.
        /// </summary>
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            // Show the splash screen
            splashScreen = new SplashScreen();
            splashScreen.Show();

            // Simulate loading time with a delay
            Task.Run(() =>
            {
                Thread.Sleep(5000); // Simulating a delay of 5 seconds

                // Create and show the main window on the UI thread
                this.Dispatcher.Invoke(() =>
                {
                    MainWindow mainWindow = new MainWindow();
                    mainWindow.Show();

                    // Close the splash screen once the main window is shown
                    CloseSplashScreen();

                    // Show the full-screen message with a delay of 2 minutes (120 seconds)
                    ShowFullScreenMessageWithDelay();
                });
            });
        }

        public void CloseSplashScreen()
        {
            // The field is cleared after closing, so later calls do nothing.
            if (splashScreen != null)
            {
                splashScreen.Close();
                splashScreen = null;
            }
        }

        private void ShowFullScreenMessageWithDelay()
        {
            DispatcherTimer timer = new DispatcherTimer
            {
                Interval = TimeSpan.FromSeconds(120) // 2 minutes
            };
            // Stopping on the first Tick means the message appears only once, 120 seconds after
            // the main window is shown.
            timer.Tick += (s, e) =>
            {
                timer.Stop();
                MessageBox.Show("Press F11 to enter full screen mode.", "Information", MessageBoxButton.OK, MessageBoxImage.Information);
            };
            timer.Start();
        }
    }
}
