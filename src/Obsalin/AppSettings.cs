using System;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

namespace Obsalin
{
    /// <summary>
    /// One account's options. new AppSettings() gives the defaults; Load and Save keep them in a
    /// JSON file per account beside the plug-in.
    /// </summary>
    public class AppSettings
    {
        /// <summary>
        /// The formats a lead's phone can be saved in: the prefix put before the number stands
        /// between the two marks that the options dialog and the worker look for.
        /// </summary>
        public static readonly string[] PhoneFormats = new[] { "0", "91", "+91" }
            .Select(prefix => "藽".SERT(293897685) + prefix + "腭".SERT(967803204)).ToArray();

        public string SiteUrl { get; set; } = "http://localhost:3000";

        public string Username { get; set; } = "";

        /// <summary>Base64 RSA cipher text, decrypted with the key container that the dialog names.</summary>
        public string Password { get; set; } = "";

        public string PhoneFormat { get; set; } = PhoneFormats[0];

        public string FilterPhoneInitial { get; set; } = "";

        public bool IsSaveOnlyHasPhone { get; set; } = true;

        public int IntervalListMin { get; set; } = 1;

        public int IntervalListMax { get; set; } = 3;

        public int IntervalNextPageMin { get; set; } = 3;

        public int IntervalNextPageMax { get; set; } = 6;

        public int IntervalDetailMin { get; set; } = 1;

        public int IntervalDetailMax { get; set; } = 3;

        /// <summary>One blocked URL part a line.</summary>
        public string FilterUrls { get; set; } = "";

        private static string FileOf(string account) =>
            Path.Combine(AppDomain.CurrentDomain.BaseDirectory, account + ".settings.json");

        public static AppSettings Load(string account) => File.Exists(FileOf(account))
            ? JsonConvert.DeserializeObject<AppSettings>(File.ReadAllText(FileOf(account)))
            : new AppSettings();

        public void Save(string account) => File.WriteAllText(FileOf(account), JsonConvert.SerializeObject(this, Formatting.Indented));
    }
}
