/*
 * Runs a one-dimensional lander game: a timer drops the ship under constant gravity, the Up key
 * burns fuel to push it upward, and the round ends when the ship reaches the ground line.
 * ResetGame sets the state and starts the timer, Timer_Tick advances the physics and updates the
 * readouts, and the key handlers either apply thrust or, after a round ends, start a new one. The
 * window also applies the saved theme and position at startup, opens the about, settings and
 * privacy dialogs, and saves its position when closed.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using System.Windows.Controls;
using System.Windows.Media;
using System.Linq;

namespace LanderGame
{
    public partial class MainWindow : Window
    {

        private DispatcherTimer timer = new DispatcherTimer();
        /// <summary>
        /// shipY and velocity use screen coordinates, so positive velocity means falling; gravity
        /// is added every tick, and thrust is negative to slow or reverse the fall.
        /// </summary>
        private double shipY = 100;
        private double velocity = 0;
        private double gravity = 0.05;
        private double thrust = -0.5;
        private double fuel = 100;
        /// <summary>
        /// Landing counts as a success only when velocity at touchdown is strictly below this
        /// value.
        /// </summary>
        private double threshold = 1;
        private const double offsetX = -50; // 小山の中心位置調整用
        private const double offsetY = 65; // 小山の上に船を配置するならここ
        private const double fireOffsetX = 45; // Fire は下側に出るので右に少しずらす
        private const double fireOffsetY = 110; // 下から出るように調整
        private bool gameEnded = false;

        public MainWindow()
        {
            InitializeComponent();
            this.Left = Properties.Settings.Default.Left;
            this.Top = Properties.Settings.Default.Top;
            // ユーザ設定しているテーマを反映
            if (Properties.Settings.Default.Theme == "0")
            {
                // ライトモード
                Menu.Background = new SolidColorBrush(Colors.White);
                Menu.Foreground = new SolidColorBrush(Colors.Black);
                AppWindow.Background = new SolidColorBrush(Colors.White);
                AppWindow.Foreground = new SolidColorBrush(Colors.Black);
                MenuItemHeader.Background = new SolidColorBrush(Colors.White);
                MenuItemHeader.Foreground = new SolidColorBrush(Colors.Black);
            }
            else
            {
                // ダークモード
                Menu.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#1E1E1E")); // 任意のRGBカラー
                Menu.Foreground = new SolidColorBrush(Colors.LightGray);
                AppWindow.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#1E1E1E")); // 任意のRGBカラー
                AppWindow.Foreground = new SolidColorBrush(Colors.LightGray);
                MenuItemHeader.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#1E1E1E"));
                MenuItemHeader.Foreground = new SolidColorBrush(Colors.LightGray);
            }
            // At 30 ms per tick the game runs about 33 steps per second, so free fall adds roughly
            // 1.67 to velocity each second.
            timer.Interval = TimeSpan.FromMilliseconds(30);
            timer.Tick += Timer_Tick;
            // ResetGame starts the timer, so play begins as soon as the window is built.
            ResetGame();
        }

        private void ResetGame()
        {
            shipY = 100;
            velocity = 0;
            fuel = 100;
            gameEnded = false;
            ShipImage.Visibility = Visibility.Visible;
            FireImage.Visibility = Visibility.Hidden;
            ScoreText.Visibility = Visibility.Hidden;
            Message.Visibility = Visibility.Hidden;

            Canvas.SetLeft(ShipImage, 140); // 適当なX座標に
            Canvas.SetTop(ShipImage, shipY + offsetY);

            // Fire画像の位置もShipに合わせる
            Canvas.SetLeft(FireImage, 140 + fireOffsetX); // Fireはちょっと右に
            Canvas.SetTop(FireImage, shipY + offsetY + fireOffsetY); // Fireは下から

            timer.Start();
        }

        private void Timer_Tick(object? sender, EventArgs e)
        {
            if (gameEnded) return;
            // Velocity is updated first and the new value moves the ship, so from rest the first
            // tick moves 0.05 and the second 0.10.
            velocity += gravity;
            shipY += velocity;
            Canvas.SetTop(ShipImage, shipY + offsetY);
            Canvas.SetTop(FireImage, shipY + offsetY + fireOffsetY); // Fire も同じ量追従

            // 地表を基準にした距離
            double distanceValue = 580 - (shipY + ShipImage.Height);
            // Score rewards leftover fuel and subtracts downward speed: fuel 80 at velocity 0.6
            // gives 800 - 60 = 740. It is recomputed every tick but shown only once the round
            // ends.
            int score = (int)(fuel * 10 - velocity * 100);
            score = Math.Max(0, score); // マイナス防止

            ScoreText.Text = $"スコア: {score}";
            FuelText.Text = $"燃料: {fuel:0}";
            VelocityText.Text = $"速度: {velocity:0.00}";
            DistanceText.Text = $"距離: {distanceValue:0.0}";

            // Like the distance readout, this test uses shipY itself rather than the drawn top
            // shipY + offsetY, with 580 as the ground line. The velocity on that tick decides the
            // outcome: 0.95 lands and 1.00 crashes.
            if (shipY + ShipImage.Height >= 580)
            {
                timer.Stop();
                gameEnded = true;

                if (velocity < threshold)
                {
                    Message.Text = "着陸成功！";
                }
                else
                {
                    Message.Text = "クラッシュ！";
                }

                ScoreText.Visibility = Visibility.Visible;
                Message.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Each KeyDown event, including auto-repeats while Up is held, applies one full thrust of
        /// -0.5 and burns 1 fuel, so 100 fuel allows 100 events.
        /// </summary>
        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Up)
            {
                // After a round the same key restarts instead of thrusting, so the first press
                // after a landing or crash only resets.
                if (gameEnded)
                {
                    ResetGame();
                    return;
                }
                if (fuel > 0)
                {
                    FireImage.Visibility = Visibility.Visible;
                    velocity += thrust;
                    fuel -= 1;
                }
            }
        }

        private void Window_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Up)
            {
                FireImage.Visibility = Visibility.Hidden;
            }
        }

        private void VersionInfoButton_Click(object sender, EventArgs e)
        {
            // Owner = this ties the dialog to the main window, and ShowDialog blocks this handler
            // until the dialog closes.
            AboutWindow AppAboutWindow = new()
            {
                Owner = this
            };
            AppAboutWindow.ShowDialog();
        }

        private void ExitButton_Click(object sender, EventArgs e)
        {
            Application.Current.Shutdown(); // アプリケーションを終了
        }

        private void SettingsButton_Click(object sender, RoutedEventArgs e)
        {
            var settingsWindow = new SettingsWindow(new TextBox());
            settingsWindow.ShowDialog();
        }

        private void PrivacyPolicyButton_Click(object sender, RoutedEventArgs e)
        {
            var privacyPolicyWindow = new PrivacyPolicyWindow();
            privacyPolicyWindow.ShowDialog();
        }
        /// <summary>
        /// Position is saved after base.OnClosed; the constructor reads these same settings back
        /// into Left and Top on the next start.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);

            // ウィンドウ位置を保存
            Properties.Settings.Default.Left = this.Left;
            Properties.Settings.Default.Top = this.Top;

            Properties.Settings.Default.Save();
        }

    }
}
