using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace LanderGame
{
    /// <summary>
    /// Interaction logic for AboutWindow.xaml
    /// </summary>
    public partial class AboutWindow : Window
    {
        public AboutWindow()
        {
            InitializeComponent();

            // GetExecutingAssembly returns the assembly holding this class, so the version shown
            // is that of the game itself, formatted by Version.ToString as dot-separated parts
            // such as major.minor.build.revision.
            System.Reflection.Assembly ass = System.Reflection.Assembly.GetExecutingAssembly();
            System.Reflection.AssemblyName aname = ass.GetName();
            Version ver = aname.Version;
            Console.WriteLine("アセンブリ名: " + aname.Name);
            Console.WriteLine("バージョン: " + ver.ToString());
            textVersion.Text = ver.ToString();

            // AssemblyInfo.csから取得
            object[] objs = ass.GetCustomAttributes(false);
            // Attributes are matched by type with as, so each object fills at most one field per
            // pass, and an attribute the assembly lacks leaves its text block untouched.
            foreach (object obj in objs)
            {
                System.Reflection.AssemblyTitleAttribute at =
                    obj as System.Reflection.AssemblyTitleAttribute;
                // A title attribute only triggers this branch: the text shown is the assembly name
                // from GetName, while at.Title goes only to the console.
                if (at != null)
                {
                    Console.WriteLine("タイトル: " + at.Title);
                    textAppName.Text = aname.Name;
                }

                System.Reflection.AssemblyDescriptionAttribute ad =
                    obj as System.Reflection.AssemblyDescriptionAttribute;
                if (ad != null)
                {
                    textDescription.Text = ad.Description;
                }

                System.Reflection.AssemblyCompanyAttribute ac =
                    obj as System.Reflection.AssemblyCompanyAttribute;
                if (ac != null)
                {
                    textCompanyName.Text = ac.Company;
                }

                // The product attribute is logged only; no text block receives it.
                System.Reflection.AssemblyProductAttribute ap =
                    obj as System.Reflection.AssemblyProductAttribute;
                if (ap != null)
                {
                    Console.WriteLine("製品: " + ap.Product);
                }

                System.Reflection.AssemblyCopyrightAttribute ar =
                    obj as System.Reflection.AssemblyCopyrightAttribute;
                if (ar != null)
                {
                    textAuthor.Text = ar.Copyright;
                }
            }

            // Theme is compared as a string: exactly "0" selects the light palette, and any other
            // value, including an empty or unexpected one, falls through to the dark palette.
            if (Properties.Settings.Default.Theme == "0")
            {
                // ライトモード
                AppAboutWindow.Background = new SolidColorBrush(Colors.White);
                AppAboutWindow.Foreground = new SolidColorBrush(Colors.Black);
                AppGrid.Background = new SolidColorBrush(Colors.White);
                textAppName.Background = new SolidColorBrush(Colors.White);
                textAppName.Foreground = new SolidColorBrush(Colors.Black);
                textVersion.Background = new SolidColorBrush(Colors.White);
                textVersion.Foreground = new SolidColorBrush(Colors.Black);
                textAuthor.Background = new SolidColorBrush(Colors.White);
                textAuthor.Foreground = new SolidColorBrush(Colors.Black);
                textCompanyName.Background = new SolidColorBrush(Colors.White);
                textCompanyName.Foreground = new SolidColorBrush(Colors.Black);
                textDescription.Background = new SolidColorBrush(Colors.White);
                textDescription.Foreground = new SolidColorBrush(Colors.Black);
            }
            else
            {
                // ダークモード
                AppAboutWindow.Foreground = new SolidColorBrush(Colors.LightGray);
                // Each dark brush is parsed separately from the same hex string, so changing the
                // dark color means editing every ConvertFromString call in this branch.
                AppAboutWindow.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#1E1E1E")); // 任意のRGBカラー
                AppGrid.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#1E1E1E")); // 任意のRGBカラー
                textAppName.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#1E1E1E"));
                textAppName.Foreground = new SolidColorBrush(Colors.LightGray);
                textVersion.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#1E1E1E"));
                textVersion.Foreground = new SolidColorBrush(Colors.LightGray);
                textAuthor.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#1E1E1E"));
                textAuthor.Foreground = new SolidColorBrush(Colors.LightGray);
                textCompanyName.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#1E1E1E"));
                textCompanyName.Foreground = new SolidColorBrush(Colors.LightGray);
                textDescription.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#1E1E1E"));
                textDescription.Foreground = new SolidColorBrush(Colors.LightGray);
            }

        }

        /// <summary>
        /// Closing the window ends the ShowDialog call in MainWindow and returns control there.
        /// </summary>
        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            this.Close(); // 現在のウィンドウを閉じる
        }
    }
}
