/*
 * Lets the user choose between light and dark themes and saves the choice to application settings.
 * The constructor styles the window from the current theme, fills the combo box with two options
 * whose Value strings "0" and "1" match the Theme setting, hooks container generation to recolor
 * each drop-down item, and preselects the saved theme. ApplyButton_Click writes the selection back
 * and saves it. Open windows keep their colors because every window reads the theme only when
 * constructed, hence the restart message.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace LanderGame
{
    /// <summary>
    /// Interaction logic for SettingsWindow.xaml
    /// </summary>
    public partial class SettingsWindow : Window
    {
        /// <summary>
        /// Stored from the constructor argument; MainWindow passes a newly created TextBox.
        /// </summary>
        private readonly TextBox _textBox; // MainWindowのTextBoxを保持する

        public SettingsWindow(TextBox textBox)
        {
            InitializeComponent();
            _textBox = textBox; // 渡されたTextBoxを保持

            if (Properties.Settings.Default.Theme == "0")
            {
                // ライトモード
                AppSettingsWindow.Background = new SolidColorBrush(Colors.White);
                AppSettingsWindow.Foreground = new SolidColorBrush(Colors.Black);

                // ラベルとコンボボックスの装飾
                ThemeLabel.Background = new SolidColorBrush(Colors.White);
                ThemeLabel.Foreground = new SolidColorBrush(Colors.Black);
                ThemeComboBox.Background = new SolidColorBrush(Colors.White);
                ThemeComboBox.Foreground = new SolidColorBrush(Colors.Black);
            }
            else
            {
                // ダークモード
                AppSettingsWindow.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#1E1E1E"));
                AppSettingsWindow.Foreground = new SolidColorBrush(Colors.LightGray);

                // ラベルとコンボボックスの装飾
                ThemeLabel.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#1E1E1E"));
                ThemeLabel.Foreground = new SolidColorBrush(Colors.LightGray);
                ThemeComboBox.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#1E1E1E"));
                ThemeComboBox.Foreground = new SolidColorBrush(Colors.LightGray);
            }

            // コンボボックスのアイテムリストは変更しない
            if (Properties.Settings.Default.Theme == "0")
            {
                // The brushes stored on each ComboOption come from the palette opposite the
                // current theme, while the item containers' colors are set separately by the
                // StatusChanged handler below.
                ThemeComboBox.ItemsSource = new ObservableCollection<ComboOption>
                {
                    new ComboOption { DisplayName = "ライト", Value = "0", Foreground = new SolidColorBrush(Colors.LightGray), Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#1E1E1E")) },
                    new ComboOption { DisplayName = "ダーク", Value = "1", Foreground = new SolidColorBrush(Colors.LightGray), Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#1E1E1E")) }
                };
            }
            else
            {
                ThemeComboBox.ItemsSource = new ObservableCollection<ComboOption>
                {
                    new ComboOption { DisplayName = "ライト", Value = "0", Foreground = new SolidColorBrush(Colors.Black), Background = new SolidColorBrush(Colors.White) },
                    new ComboOption { DisplayName = "ダーク", Value = "1", Foreground = new SolidColorBrush(Colors.Black), Background = new SolidColorBrush(Colors.White) }
                };
            }

            // アイテムが生成された後にスタイルを適用するイベントを登録
            ThemeComboBox.ItemContainerGenerator.StatusChanged += (sender, e) =>
            {
                // StatusChanged can fire for several generator states, and only
                // ContainersGenerated means ComboBoxItem containers exist to be found.
                // ContainerFromItem can still return null for an item without a container, hence
                // the null check.
                if (ThemeComboBox.ItemContainerGenerator.Status == System.Windows.Controls.Primitives.GeneratorStatus.ContainersGenerated)
                {
                    // ComboBoxのItemsSourceからアイテムリストを取得して一つずつ処理
                    foreach (var item in ThemeComboBox.ItemsSource)
                    {
                        // アイテムのContainer（ComboBoxItem）を見つけて色を設定
                        var container = (ComboBoxItem)ThemeComboBox.ItemContainerGenerator.ContainerFromItem(item);
                        if (container != null)
                        {
                            if (Properties.Settings.Default.Theme == "0")
                            {
                                // ライトモードの色
                                container.Foreground = new SolidColorBrush(Colors.Black);
                                container.Background = new SolidColorBrush(Colors.White);
                            }
                            else
                            {
                                // ダークモードの色
                                container.Foreground = new SolidColorBrush(Colors.LightGray);
                                container.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#1E1E1E"));
                            }
                        }
                    }
                }
            };

            // 初期値を設定
            ThemeComboBox.SelectedValue = Properties.Settings.Default.Theme;
            ThemeComboBox.InvalidateVisual();
        }

        /// <summary>
        /// Save runs even when nothing is selected, persisting the unchanged settings, and the
        /// restart prompt is shown every time, whether or not the theme changed.
        /// </summary>
        private void ApplyButton_Click(object sender, RoutedEventArgs e)
        {
            // ユーザが変更する可能性があるのはテーマのみ
            // 選択された値をフォントと文字サイズ、テーマに保存
            if (ThemeComboBox.SelectedItem != null)
            {
                // When no option is selected, this branch is skipped and the stored theme is left
                // as it was.
                Properties.Settings.Default.Theme = ThemeComboBox.SelectedValue.ToString(); // 選択されたValueを保存
            }

            Properties.Settings.Default.Save();

            MessageBox.Show("テーマを変更した場合、設定を反映させるために再起動してください！");
            this.Close(); // ウィンドウを閉じる
        }
    }

    /// <summary>
    /// Item model for the theme combo box: DisplayName is the label, Value is the string stored in
    /// the Theme setting, and the two brush properties can only be set from within this assembly.
    /// </summary>
    public class ComboOption
    {
        public string DisplayName { get; set; }
        public string Value { get; set; }
        public object Background { get; internal set; }
        public SolidColorBrush Foreground { get; internal set; }
    }
}
