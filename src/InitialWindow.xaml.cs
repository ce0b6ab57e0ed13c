/*
 * Sizes the window to cover the primary screen and places it at that screen's top-left corner once
 * its XAML content is loaded.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Microsoft.Expression.Controls;
namespace AlsaRio
{
    public partial class InitialWindow : Window
    {
        public InitialWindow()
        {
            // This runs first so the size and position set below override any values the XAML
            // gives.
            this.InitializeComponent();
            Width = System.Windows.SystemParameters.PrimaryScreenWidth;
            Height = System.Windows.SystemParameters.PrimaryScreenHeight;
            Left = 0;
            Top = 0;

        }

    }
}
