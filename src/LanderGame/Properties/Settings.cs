using System.Configuration;

namespace LanderGame.Properties
{
    /// <summary>
    /// The user's saved settings. Each value is user-scoped, so <c>Save()</c> keeps it for the
    /// next start.
    /// </summary>
    internal sealed partial class Settings : ApplicationSettingsBase
    {
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        /// <summary>
        /// "0" is light and "1" dark, the values the settings window offers.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public string Theme
        {
            get => (string)this[nameof(Theme)];
            set => this[nameof(Theme)] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("100")]
        public double Left
        {
            get => (double)this[nameof(Left)];
            set => this[nameof(Left)] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("10")]
        public double Top
        {
            get => (double)this[nameof(Top)];
            set => this[nameof(Top)] = value;
        }
    }
}
