using System.Windows;
using System.Windows.Controls;

namespace GalraTra
{
    /// <summary>
    /// Interaction logic for SplashScreen.xaml
    /// </summary>
    public partial class SplashScreen : Window
    {


        /// <summary>
        /// App opens this window and closes it.
        /// </summary>
        public SplashScreen()
        {
            InitializeComponent();
        }
    }
}
