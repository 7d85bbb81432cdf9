/*
 * Shows the privacy policy dialog and colors its window and description text from the saved theme;
 * the theme is read only in the constructor, so each newly opened dialog picks up the current
 * setting.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace LanderGame
{
    /// <summary>
    /// Interaction logic for PrivacyPolicyWindow.xaml
    /// </summary>
    public partial class PrivacyPolicyWindow : Window
    {
        public PrivacyPolicyWindow()
        {
            // InitializeComponent must run first so the named elements exist before their brushes
            // are set; any theme other than "0" gets the dark palette.
            InitializeComponent();

            // ユーザ設定によってテーマを変更
            if (Properties.Settings.Default.Theme == "0")
            {
                // ライトモード
                PrivacyPolicyAppWindow.Background = new SolidColorBrush(Colors.White);
                PrivacyPolicyAppWindow.Foreground = new SolidColorBrush(Colors.Black);
                textDescription.Background = new SolidColorBrush(Colors.White);
                textDescription.Foreground = new SolidColorBrush(Colors.Black);
            }
            else
            {
                // ダークモード
                PrivacyPolicyAppWindow.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#1E1E1E")); // 任意のRGBカラー
                PrivacyPolicyAppWindow.Foreground = new SolidColorBrush(Colors.LightGray);
                textDescription.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#1E1E1E"));
                textDescription.Foreground = new SolidColorBrush(Colors.LightGray);
            }
        }
    }
}
