/*
 * Collects leads for one account into its AppSession. The constructor loads the account's settings
 * into a new session, and the options button lets the dialog edit Session.Cfg, then saves it.
 * Start filters each fetched lead into copies of Session.Results and Logs. After each page it
 * hands them to Session.SetData and rebinds the grid through ShowData.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace Obsalin.GalbeLia
{
    /// <summary>
    /// The worker window of one account: it holds the account's session, shows its results and
    /// counts, opens the options, and runs Start, which collects leads from the listing site.
    /// </summary>
    public class FrmGalbeLia : Form
    {
        /// <summary>
        /// Listings asked for per page through _limit. With five listings, pages one and two return
        /// three and two, and page three comes back empty, ending the run.
        /// </summary>
        private const int PageSize = 3;

        public readonly AppSession Session;

        /// <summary>
        /// Code and Id joined by an underscore, e.g. test_3, which names the settings file
        /// test_3.settings.json.
        /// </summary>
        private readonly string SettingsName;
        private readonly DataGridView Grid = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true };
        private readonly Label Counts = new Label { Dock = DockStyle.Bottom };
        private readonly Random Random = new Random();

        public FrmGalbeLia(Account account, object frmMenu)
        {
            SettingsName = account.Code + "_" + account.Id;
            Session = new AppSession(account.Code, account.Id, AppSettings.Load(SettingsName));
            var options = new Button { Text = Sunny.UI.BaseConfig<CT>.Current.Options, Dock = DockStyle.Top };
            options.Click += (s, e) =>
            {
                using (var form = new FrmGalbeLiaSetting(Session)) form.ShowDialog(this);
                Session.Cfg.Save(SettingsName);
            };
            Controls.AddRange(new Control[] { Grid, Counts, options });
            ShowData();
        }

        /// <summary>
        /// Reads the listing pages and each listing's detail into leads, page by page, until
        /// TargetLimit leads are saved, the last page is read or the window is closed.
        /// </summary>
        public async void Start()
        {
            // The flag is set before the first await and cleared only at the end, so a call made
            // during a run returns here at once.
            if (Session.IsProcessing) return;
            Session.IsProcessing = true;
            AppSettings cfg = Session.Cfg;
            // These are copies, so a page is published whole by SetData below. An exception
            // mid-page drops that page's list changes, though the counters have already moved.
            var results = new List<Lead>(Session.Results);
            var logs = new List<Log>(Session.Logs);
            string frontZero = StringHelper.GetBetween(cfg.PhoneFormat, "藽".SERT(293897685), "腭".SERT(967803204));
            // Each initial gets the format's prefix so it compares with saved phones, e.g. 98 with
            // the 0 format becomes 098.
            var initials = cfg.FilterPhoneInitial.Split("⥯".SERT(1300572500), StringSplitOptions.None).Select(filter => frontZero + filter).ToArray();
            // Empty entries are dropped because Contains with an empty string matches every URL.
            var blockedUrls = cfg.FilterUrls.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            int saved = 0;
            try
            {
                // saved counts only this run's inserts and updates; ignored leads do not bring the
                // run closer to TargetLimit.
                for (Session.Page = 1; saved < Session.TargetLimit; Session.Page++)
                {
                    if (Session.Page > 1) await Wait(cfg.IntervalNextPageMin, cfg.IntervalNextPageMax);
                    await Wait(cfg.IntervalListMin, cfg.IntervalListMax);
                    // Checked after the delay, since the window may have been closed while
                    // waiting.
                    if (IsDisposed) break;
                    var list = await Get<List<LaosypComListing>>("listings?q=" + Uri.EscapeDataString(Session.SearchKeyword) + "&_page=" + Session.Page + "&_limit=" + PageSize);
                    if (list.Count == 0) break;
                    foreach (var item in list)
                    {
                        await Wait(cfg.IntervalDetailMin, cfg.IntervalDetailMax);
                        // Breaking here still publishes the page below. The for condition then
                        // ends the run at the limit, while a closed window waits once more and
                        // stops at the check above.
                        if (IsDisposed || saved >= Session.TargetLimit) break;
                        Lead lead = ToLead(await Get<LaosypComListing>("listings/" + item.id), frontZero);
                        string done;
                        if ((cfg.IsSaveOnlyHasPhone && lead.Phone == "")
                            || (cfg.FilterPhoneInitial != "" && !initials.Any(lead.Phone.StartsWith))
                            || blockedUrls.Any(lead.Url.Contains))
                        {
                            Session.JmlIgnored++;
                            done = "Ignored ";
                        }
                        else if (Session.ListIds.Contains(lead.Id))
                        {
                            // Replacing in place keeps the lead's position, so a second run leaves
                            // the order unchanged.
                            results[results.FindIndex(result => result.Id == lead.Id)] = lead;
                            Session.JmlUpdate++;
                            saved++;
                            done = "Updated ";
                        }
                        else
                        {
                            results.Add(lead);
                            Session.ListIds.Add(lead.Id);
                            Session.JmlInsert++;
                            saved++;
                            done = "Inserted ";
                        }
                        logs.Add(new Log(done + lead.Url));
                    }
                    Session.SetData(results, logs);
                    if (!IsDisposed) ShowData();
                }
            }
            catch (Exception ex)
            {
                // The error ends the run; pages already published stay in the session.
                App.Debug(ex.Message, "Start");
            }
            Session.IsProcessing = false;
        }

        public void ResetCount()
        {
            Session.JmlInsert = Session.JmlUpdate = Session.JmlIgnored = 0;
            ShowData();
        }

        private void ShowData()
        {
            // Clearing first makes the grid bind again even when Results is the same list object
            // as before.
            Grid.DataSource = null;
            Grid.DataSource = Session.Results;
            Counts.Text = $"Inserted {Session.JmlInsert}, updated {Session.JmlUpdate}, ignored {Session.JmlIgnored}";
        }

        /// <summary>
        /// Random.Next excludes its upper bound, so max + 1 makes both ends reachable: 1 and 3 give
        /// 1, 2 or 3 seconds. A min more than one above max throws, which ends the run through
        /// Start's catch.
        /// </summary>
        private Task Wait(int min, int max) => Task.Delay(Random.Next(min, max + 1) * 1000);

        private async Task<T> Get<T>(string path)
        {
            using (var web = new WebClient { Encoding = Encoding.UTF8 })
                return JsonConvert.DeserializeObject<T>(await web.DownloadStringTaskAsync(Session.Cfg.SiteUrl.TrimEnd('/') + "/" + path));
        }

        /// <summary>
        /// The site's phones are 10-digit numbers, written with or without a prefix: the last ten
        /// digits are kept, behind the prefix of the chosen phone format.
        /// </summary>
        private static Lead ToLead(LaosypComListing listing, string frontZero)
        {
            var address = listing.showroomAddress ?? new LaosypComShowroomAddress();
            // E.g. "+91 98100 11111" gives digits 919810011111, whose last ten, 9810011111, behind
            // the prefix +91 make +919810011111. A phone with no digits becomes an empty phone.
            string digits = new string((listing.phone ?? "").Where(char.IsDigit).ToArray());
            return new Lead
            {
                Id = listing.id,
                Name = listing.title,
                Url = listing.url,
                Phone = digits == "" ? "" : frontZero + digits.Substring(Math.Max(0, digits.Length - 10)),
                Address = string.Join(", ", new[] { address.addressLine1, address.addressLine2, address.locality, address.city, address.state, address.Pincode }.Where(part => !string.IsNullOrEmpty(part))),
                Image = listing.userImages?.FirstOrDefault()?.url
            };
        }
    }
}
