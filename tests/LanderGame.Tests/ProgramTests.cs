using System.Collections;
using System.Linq;
using System.Reflection;
using System.Resources;
using LanderGame.Properties;
using Xunit;

namespace LanderGame.Tests
{
    public class ProgramTests
    {
        private static readonly Assembly Program = typeof(Settings).Assembly;

        /// <summary>
        /// App.xaml's StartupUri "MainWindow.xaml" is found as mainwindow.baml, and the main
        /// window's Image sources as the two placeholder images.
        /// </summary>
        [Fact]
        public void StartPageAndItsImagesAreCompiledIn()
        {
            using var stream = Program.GetManifestResourceStream(Program.GetName().Name + ".g.resources");
            Assert.NotNull(stream);
            using var reader = new ResourceReader(stream!);
            var names = reader.Cast<DictionaryEntry>().Select(entry => (string)entry.Key).ToList();

            Assert.Contains("mainwindow.baml", names);
            Assert.Contains("images/ship.png", names);
            Assert.Contains("images/fire.png", names);
        }

        /// <summary>
        /// What the settings window and MainWindow.OnClosed save is what the next start reads.
        /// </summary>
        [Fact]
        public void SavedThemeAndPositionComeBackAfterReload()
        {
            var settings = Settings.Default;
            settings.Reload();
            // 保存済みの値と必ず違う値にする
            string theme = settings.Theme == "0" ? "1" : "0";
            double left = settings.Left + 1;
            double top = settings.Top + 1;

            settings.Theme = theme;
            settings.Left = left;
            settings.Top = top;
            settings.Save();
            settings.Reload();

            Assert.Equal(theme, settings.Theme);
            Assert.Equal(left, settings.Left);
            Assert.Equal(top, settings.Top);
        }

        /// <summary>
        /// The About window fills its heading, author, company and description from these.
        /// </summary>
        [Fact]
        public void AboutAttributesAreSet()
        {
            object[] attributes = Program.GetCustomAttributes(false);

            Assert.NotEmpty(attributes.OfType<AssemblyTitleAttribute>().Single().Title);
            Assert.NotEmpty(attributes.OfType<AssemblyDescriptionAttribute>().Single().Description);
            Assert.NotEmpty(attributes.OfType<AssemblyCompanyAttribute>().Single().Company);
            Assert.NotEmpty(attributes.OfType<AssemblyCopyrightAttribute>().Single().Copyright);
        }
    }
}
