/*
 * Hosts a WebView2 browser pointed at a fixed portal and makes it behave more like a kiosk. Once
 * the browser core is ready, it attaches handlers that block the web context menu, allow
 * notification requests, and inject a script after each navigation that blanks status text and
 * strips link titles. Separately, timers show a full-screen hint overlay 3 seconds after
 * construction and hide it 5 seconds later. F11 switches between a borderless maximized window and
 * a normal bordered one, and Backspace or the back button steps back in browser history.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using Microsoft.Web.WebView2.Core;

namespace GalraTra
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
            // InitializeAsync is async void, so the constructor returns before WebView2 is ready,
            // and the hint timer starts without waiting for the browser.
            InitializeAsync();
            DelayFullScreenMessage();
        }

        private async void InitializeAsync()
        {
            // Handlers are attached only after this await, because CoreWebView2 is not available
            // until then.
            await webView.EnsureCoreWebView2Async();
            if (webView.CoreWebView2 != null)
            {
                webView.CoreWebView2.ContextMenuRequested += CoreWebView2_ContextMenuRequested;
                webView.CoreWebView2.NavigationCompleted += CoreWebView2_NavigationCompleted;
                webView.CoreWebView2.PermissionRequested += CoreWebView2_PermissionRequested;
                // Navigation starts after all handlers are attached, so even the first page load
                // triggers the script injection.
                webView.CoreWebView2.Navigate("https://portal.example");
            }
        }

        /// <summary>
        /// This runs after every completed navigation, because each new document loses what was
        /// injected into the previous one.
        /// </summary>
        private void CoreWebView2_NavigationCompleted(object sender, CoreWebView2NavigationCompletedEventArgs e)
        {
            // Inject JavaScript to prevent link previews in the status bar
            InjectScripts(webView.CoreWebView2);
        }

        private void InjectScripts(CoreWebView2 coreWebView2)
        {
            // The loop only reaches links present when the script runs, while the document-level
            // mouseover listener also strips titles from links added later.
            string script = @"
                // Override window.status to prevent status bar link previews
                Object.defineProperty(window, 'status', {
                    get: function() { return ''; },
                    set: function() {}
                });

                Object.defineProperty(window, 'defaultStatus', {
                    get: function() { return ''; },
                    set: function() {}
                });

                // Remove titles from links to prevent tooltips
                document.addEventListener('mouseover', function(event) {
                    if (event.target.tagName === 'A') {
                        event.target.removeAttribute('title');
                    }
                });

                // Suppress the default status bar behavior for all links
                const links = document.getElementsByTagName('a');
                for (let link of links) {
                    link.addEventListener('mouseover', function() {
                        window.status = '';
                    });
                }
            ";

            // The returned task is not awaited, so script errors are not observed here.
            coreWebView2.ExecuteScriptAsync(script);
        }

        private void CoreWebView2_ContextMenuRequested(object sender, CoreWebView2ContextMenuRequestedEventArgs e)
        {
            e.Handled = true; // Disable built-in context menu
        }

        private void CoreWebView2_PermissionRequested(object sender, CoreWebView2PermissionRequestedEventArgs e)
        {
            // Other permission kinds are left in their default state.
            if (e.PermissionKind == CoreWebView2PermissionKind.Notifications)
            {
                e.State = CoreWebView2PermissionState.Allow; // Allow notifications
            }
        }
        private void DelayFullScreenMessage()
        {
            DispatcherTimer delayTimer = new DispatcherTimer
            {
                Interval = TimeSpan.FromSeconds(3)
            };
            // Tick runs on the UI thread, so the overlay can be changed directly; stopping the
            // timer first makes it fire only once.
            delayTimer.Tick += (s, e) =>
            {
                delayTimer.Stop();
                ShowFullScreenMessage();
            };
            delayTimer.Start();
        }

        private void ShowFullScreenMessage()
        {
            fullScreenMessage.Visibility = Visibility.Visible;

            // Hide the message after 5 seconds
            DispatcherTimer displayTimer = new DispatcherTimer
            {
                Interval = TimeSpan.FromSeconds(5)
            };
            displayTimer.Tick += (s, e) =>
            {
                // With both timers, the overlay appears at about 3 seconds and disappears at about
                // 8 seconds after construction.
                fullScreenMessage.Visibility = Visibility.Hidden;
                displayTimer.Stop();
            };
            displayTimer.Start();
        }

        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.F11)
            {
                ToggleFullScreen();
            }
            else if (e.Key == Key.Back)
            {
                GoBack();
            }
        }

        private void ToggleFullScreen()
        {
            // A None window style is treated as the full-screen marker, so leaving full screen
            // always restores a Normal window, even if it was maximized before.
            if (WindowStyle == WindowStyle.None)
            {
                WindowStyle = WindowStyle.SingleBorderWindow;
                WindowState = WindowState.Normal;
            }
            else
            {
                WindowStyle = WindowStyle.None;
                WindowState = WindowState.Maximized;
            }
        }

        private void BackButton_Click(object sender, RoutedEventArgs e)
        {
            GoBack();
        }

        private void WebView_NavigationCompleted(object sender, CoreWebView2NavigationCompletedEventArgs e)
        {
            // Once shown, the back button is never hidden again by this code.
            backButton.Visibility = Visibility.Visible;
        }

        private void GoBack()
        {
            webView.GoBack();
        }

        private void Window_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
           e.Handled = true; // Prevents the context menu from being shown on right-click

        }


    }
}
