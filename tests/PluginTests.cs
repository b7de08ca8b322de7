/*
 * Starts json-server over stubs/site once for the test class and drives plug-ins against it. Each
 * plug-in gets a new account id, the site's URL and zero delays. Run calls Start and pumps the
 * message loop until Session.IsProcessing clears. Tests run one at a time, so the single server
 * port and the static account counter are used by one test at once.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Obsalin;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs the site stand-in (json-server over stubs/site/db.json) for the tests.</summary>
public sealed class Site : IDisposable
{
    public const string Url = "http://localhost:3917";
    private readonly Process server;

    public Site()
    {
        // Walks up from the output folder until it reaches one holding stubs/site.
        var root = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
        while (!Directory.Exists(Path.Combine(root.FullName, "stubs/site"))) root = root.Parent;
        string site = Path.Combine(root.FullName, "stubs/site");
        server = Process.Start(new ProcessStartInfo("node", "node_modules/json-server/lib/cli/bin.js --quiet --port 3917 db.json")
            { WorkingDirectory = site, UseShellExecute = false });
        // Polls every 200 ms. After 100 failed tries the filter no longer matches, and the
        // WebException ends the fixture.
        for (int tries = 0; ; tries++)
        {
            try { new WebClient().DownloadString(Url + "/listings"); return; }
            catch (WebException) when (tries < 100) { Thread.Sleep(200); }
        }
    }

    public void Dispose() => server.Kill();
}

public class PluginTests : IClassFixture<Site>
{
    /// <summary>
    /// A new Id per plug-in gives each its own session and settings file name.
    /// </summary>
    private static int accounts;

    private static AppPlugin NewPlugin(Action<AppSettings> set = null)
    {
        var plugin = new AppPlugin(new Account { Code = "test", Id = (++accounts).ToString() }, new Form());
        var cfg = plugin.FrmPlugin.Session.Cfg;
        cfg.SiteUrl = Site.Url;
        // Turned off here, so listing 2, which has no phone, is kept unless a test turns the
        // option on.
        cfg.IsSaveOnlyHasPhone = false;
        cfg.IntervalListMin = cfg.IntervalListMax = cfg.IntervalNextPageMin = cfg.IntervalNextPageMax = 0;
        cfg.IntervalDetailMin = cfg.IntervalDetailMax = 0;
        set?.Invoke(cfg);
        return plugin;
    }

    private static AppSession Run(AppPlugin plugin)
    {
        plugin.Start();
        var session = plugin.FrmPlugin.Session;
        // Pumps window messages while waiting and fails if the run outlasts 20 seconds.
        for (var until = DateTime.Now.AddSeconds(20); session.IsProcessing; Application.DoEvents()) Assert.True(DateTime.Now < until);
        return session;
    }

    private static string Ids(AppSession session) => string.Join(" ", session.Results.Select(lead => lead.Id));

    [Fact]
    public void Load_NameJoinsCodeAndIdAndPluginFormHoldsTheWorker()
    {
        var plugin = NewPlugin();
        string name = plugin.Name(), id = plugin.Account.Id;
        // "test" is four letters, so the length check demands something between code and id.
        Assert.True(name.StartsWith("test") && name.EndsWith(id) && name.Length > 4 + id.Length);
        Assert.Contains(plugin.FrmPlugin, plugin.PluginForm().Controls.Cast<Control>());
    }

    [Fact]
    public void Start_ReadsEveryPageIntoLeadsAndCountsThem()
    {
        // PhoneFormats[2] puts +91 before the last ten digits of each phone.
        var session = Run(NewPlugin(cfg => cfg.PhoneFormat = AppSettings.PhoneFormats[2]));
        Assert.Equal("1 2 3 4 5", Ids(session));
        Assert.Equal((5, 0, 0, 5), (session.JmlInsert, session.JmlUpdate, session.JmlIgnored, session.Logs.Count));
        var lead = session.Results[0];
        Assert.Equal(("Sharma Motors", "https://cars.example/dealer/sharma-motors/1", "+919810011111"), (lead.Name, lead.Url, lead.Phone));
        Assert.Equal(("12 MG Road, Indiranagar, Bengaluru, Karnataka, 560038", "https://cars.example/img/11.jpg"), (lead.Address, lead.Image));
        Assert.Equal(("", "+919900044444"), (session.Results[1].Phone, session.Results[4].Phone));
    }

    /// <summary>
    /// With the default 0 format, 98 becomes 098 and keeps leads 1 and 4. The phone check drops
    /// phoneless lead 2, and the URL check drops lead 4.
    /// </summary>
    [Theory]
    [InlineData(true, "", "", "1 3 4 5")]
    [InlineData(false, "98", "", "1 4")]
    [InlineData(false, "", "spam-motors", "1 2 3 5")]
    public void Start_IgnoresWhatTheFiltersExclude(bool onlyWithPhone, string phoneInitial, string blockedUrls, string saved)
    {
        var session = Run(NewPlugin(cfg =>
        {
            cfg.IsSaveOnlyHasPhone = onlyWithPhone;
            cfg.FilterPhoneInitial = phoneInitial;
            cfg.FilterUrls = blockedUrls;
        }));
        Assert.Equal(saved, Ids(session));
        // On a first run each of the five leads is either inserted or ignored.
        Assert.Equal(5 - session.JmlInsert, session.JmlIgnored);
    }

    [Fact]
    public void Start_AgainUpdatesTheLeadsItHasAndResetCountZeroesTheCounts()
    {
        var plugin = NewPlugin();
        Run(plugin);
        var session = Run(plugin);
        Assert.Equal("1 2 3 4 5", Ids(session));
        // Counts add up across runs: five inserts from the first run and five updates from the
        // second.
        Assert.Equal((5, 5), (session.JmlInsert, session.JmlUpdate));
        plugin.ResetCount();
        Assert.Equal((0, 0, 0), (session.JmlInsert, session.JmlUpdate, session.JmlIgnored));
    }

    [Fact]
    public void Start_StopsAtTargetLimit()
    {
        var plugin = NewPlugin();
        // Page one holds three listings; the third is reached after two saves and breaks the loop.
        plugin.FrmPlugin.Session.TargetLimit = 2;
        Assert.Equal("1 2", Ids(Run(plugin)));
    }

    [Fact]
    public void Stop_ClosesTheWorkerAndEndsTheRun()
    {
        // A one-second detail delay leaves time to call Stop before any lead is read. The Start
        // inside Run then returns at the IsProcessing guard, and Run waits for the first run to
        // reach the closed window.
        var plugin = NewPlugin(cfg => cfg.IntervalDetailMin = cfg.IntervalDetailMax = 1);
        plugin.Start();
        plugin.Stop();
        var session = Run(plugin);
        Assert.True(plugin.FrmPlugin.IsDisposed);
        Assert.Empty(session.Results);
    }

    [Fact]
    public void Start_EndsTheRunWhenTheSiteFails()
    {
        // Nothing listens on port 1, so the first request throws and Start's catch ends the run
        // with no leads.
        Assert.Empty(Run(NewPlugin(cfg => cfg.SiteUrl = "http://localhost:1")).Results);
    }

    [Fact]
    public void Options_ShowsTheSettingsAndChangesThem()
    {
        var session = NewPlugin(cfg =>
        {
            cfg.PhoneFormat = AppSettings.PhoneFormats[1];
            cfg.IsSaveOnlyHasPhone = true;
            cfg.IntervalDetailMax = 7;
            cfg.FilterUrls = "spam-motors";
        }).FrmPlugin.Session;
        using (var form = new FrmGalbeLiaSetting(session))
        {
            // Reads the dialog's private controls by field name, so renaming one breaks this test.
            T Field<T>(string name) => (T)typeof(FrmGalbeLiaSetting).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            // Showing the dialog raises Load, which fills the controls from Session.Cfg.
            form.Show();
            var (format, initial, check) = (Field<ComboBox>("PhoneFormat"), Field<TextBox>("FilterPhoneInitial"), Field<CheckBox>("IsSaveOnlyHasPhone"));
            Assert.Equal((AppSettings.PhoneFormats[1], true, "7", "spam-motors"),
                (format.Text, check.Checked, Field<TextBox>("IntervalDetailMax").Text, Field<TextBox>("FilterUrls").Text));

            // The handlers write each change into Session.Cfg at once, before the dialog closes.
            format.SelectedIndex = 2;
            initial.Text = "98";
            check.Checked = false;
            Assert.Equal((AppSettings.PhoneFormats[2], "98", false),
                (session.Cfg.PhoneFormat, session.Cfg.FilterPhoneInitial, session.Cfg.IsSaveOnlyHasPhone));
            Assert.Contains("+9198", Field<Label>("FilterPhoneInitialInfo").Text);

            // Reset default puts the values of a new AppSettings into both the controls and
            // Session.Cfg.
            Field<Button>("BtnReset").PerformClick();
            var defaults = new AppSettings();
            Assert.Equal((defaults.PhoneFormat, defaults.IntervalDetailMax.ToString(), "", defaults.IsSaveOnlyHasPhone),
                (format.Text, Field<TextBox>("IntervalDetailMax").Text, Field<TextBox>("FilterUrls").Text, session.Cfg.IsSaveOnlyHasPhone));
        }
    }
}
