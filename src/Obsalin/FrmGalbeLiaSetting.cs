/*
 * Shows and edits the application settings held in a shared AppSession: login, interval ranges,
 * URL filters and phone-number filters. On load, SetCfg copies Session.Cfg into the controls, and
 * only then is SdhInit set, so change handlers that fire while the controls are being filled skip
 * the phone-filter rebuild. After that, edits to phone format, the phone-only checkbox and the
 * phone-prefix filter are written straight back to Session.Cfg. SetFilterPhoneInitial cleans the
 * filter text, stores it, and builds the preview label from the current phone format.
 */
#pragma warning disable

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Obsalin
{
    public partial class FrmGalbeLiaSetting : Sunny.UI.UIEditForm
    {
        /// <summary>
        /// Its Cfg is edited in place by the handlers, so changes take effect without a separate
        /// save step here.
        /// </summary>
        private AppSession Session;

        /// <summary>
        /// Stays false until Load has filled every control, so text and selection events raised by
        /// SetCfg do not rebuild the preview from half-filled fields.
        /// </summary>
        private bool SdhInit = false;

        private System.ComponentModel.IContainer components = null;
        private Sunny.UI.UITabControl Tab1;
        private TabPage TabOptions;
        private TabPage TabFilters;
        private Sunny.UI.UITextBox FilterUrls;
        private Sunny.UI.UILabel LblFilterUrls;
        private Sunny.UI.UILabel LblSecond1;
        private Sunny.UI.UITextBox IntervalListMin;
        private Sunny.UI.UILabel LblIntervalList;
        private Sunny.UI.UILabel uiLabel11;
        private Sunny.UI.UITextBox IntervalListMax;
        private Sunny.UI.UILabel uiLabel7;
        private Sunny.UI.UITextBox IntervalNextPageMax;
        private Sunny.UI.UILabel LblSecond2;
        private Sunny.UI.UITextBox IntervalNextPageMin;
        private Sunny.UI.UILabel LblIntervalNextPage;
        private Sunny.UI.UILabel uiLabel1;
        private Sunny.UI.UITextBox IntervalDetailMax;
        private Sunny.UI.UILabel LblSecond3;
        private Sunny.UI.UITextBox IntervalDetailMin;
        private Sunny.UI.UILabel LblIntervalDetail;
        private Sunny.UI.UISymbolButton BtnReset;
        private Sunny.UI.UITextBox Password;
        private Sunny.UI.UILabel LblPassword;
        private Sunny.UI.UITextBox Username;
        private Sunny.UI.UILabel LblUsername;
        private Sunny.UI.UILabel LblLogin;
        private Sunny.UI.UILabel LblInterval;
        private Sunny.UI.UILabel LblOptions;
        private Sunny.UI.UICheckBox IsSaveOnlyHasPhone;
        private Sunny.UI.UILabel FilterPhoneInitialInfo;
        private Sunny.UI.UITextBox FilterPhoneInitial;
        private Sunny.UI.UILabel LblPhoneFormat;
        private Sunny.UI.UILabel LblFilterPhoneInitial;
        private Sunny.UI.UIComboBox PhoneFormat;

        public FrmGalbeLiaSetting(AppSession session)
        {
            InitializeComponent();

            Session = session;

            // Tab pages get the form's own background so they blend with it.
            TabOptions.BackColor = BackColor;
            TabFilters.BackColor = BackColor;

            // The form is registered in the shared App.TranslateForms collection, and its current
            // texts are applied right away.
            App.TranslateForms.Add(this);
            TranslateForm();
        }

        private void PhoneFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This runs even before SdhInit is set, so the value SetCfg selects is also written
            // back to Session.Cfg.
            Session.Cfg.PhoneFormat = PhoneFormat.Text;

            if (SdhInit) SetFilterPhoneInitial();
        }

        private void FrmGalbeLiaSetting_Load(object sender, EventArgs e)
        {
            SetCfg(Session.Cfg);

            SdhInit = true;

            SetFilterPhoneInitial();
        }

        private void BtnReset_Click(object sender, EventArgs e)
        {
            // A fresh AppSettings supplies the defaults. Only the controls are refilled here;
            // Session.Cfg picks up the values that the change handlers write back.
            AppSettings cfg = new AppSettings();
            SetCfg(cfg);
        }

        private void IsSaveOnlyHasPhone_CheckedChanged(object sender, EventArgs e)
        {
            Session.Cfg.IsSaveOnlyHasPhone = IsSaveOnlyHasPhone.Checked;
        }

        private void FilterPhoneInitial_TextChanged(object sender, EventArgs e)
        {
            if(SdhInit) SetFilterPhoneInitial();
        }

        public void SetCfg(AppSettings cfg)
        {
            Username.Text = cfg.Username;
            // The box is cleared first so that an empty stored password does not leave the
            // previous text behind, for example on reset.
            Password.Text = "";

            FilterPhoneInitial.Text = cfg.FilterPhoneInitial;

            PhoneFormat.SelectedIndex = PhoneFormat.FindStringExact(cfg.PhoneFormat);

            // The stored password is kept encrypted and is only decrypted for display.
            if (!String.IsNullOrEmpty(cfg.Password)) Password.Text = cfg.Password.DecryptRSA("SPHONE".SERT(1067540909));
            IsSaveOnlyHasPhone.Checked = cfg.IsSaveOnlyHasPhone;

            IntervalListMin.Text = cfg.IntervalListMin.ToString();
            IntervalListMax.Text = cfg.IntervalListMax.ToString();

            IntervalNextPageMin.Text = cfg.IntervalNextPageMin.ToString();
            IntervalNextPageMax.Text = cfg.IntervalNextPageMax.ToString();

            IntervalDetailMin.Text = cfg.IntervalDetailMin.ToString();
            IntervalDetailMax.Text = cfg.IntervalDetailMax.ToString();

            FilterUrls.Text = cfg.FilterUrls;
        }

        public void TranslateForm()
        {
            var ct = Sunny.UI.BaseConfig<CT>.Current;

            Text = ct.Options;

            TabOptions.Text = ct.Options;
            TabFilters.Text = ct.Filters;

            LblLogin.Text = ct.Login;
            LblUsername.Text = ct.Username;
            LblPassword.Text = ct.Password;

            LblOptions.Text = ct.Options;
            IsSaveOnlyHasPhone.Text = ct.IsSaveOnlyHasPhone;

            LblInterval.Text = ct.Interval;
            LblIntervalList.Text = ct.GetList;
            LblIntervalNextPage.Text = ct.NextPage;
            LblIntervalDetail.Text = ct.GetDetail;
            LblSecond1.Text = ct.Seconds;
            LblSecond2.Text = ct.Seconds;
            LblSecond3.Text = ct.Seconds;

            LblFilterUrls.Text = ct.FilterBlockedUrls;
            BtnReset.Text = ct.ResetDefault;
        }

        public void SetFilterPhoneInitial()
        {
            string info = "";
            try
            {
                // Assigning Text here can raise TextChanged again and re-enter this method. The
                // second pass finds nothing to remove, so the text no longer changes and the loop
                // ends.
                FilterPhoneInitial.Text = FilterPhoneInitial.Text.Replace("ᡁ".SERT(1915361382), "");
                Session.Cfg.FilterPhoneInitial = FilterPhoneInitial.Text;

                // With no format or no filter text, info stays empty and the label shows only the
                // suffix and the translated caption.
                if (!String.IsNullOrEmpty(PhoneFormat.Text) && !String.IsNullOrEmpty(FilterPhoneInitial.Text))
                {
                    // The prefix is the part of the format between two markers. For example, if
                    // the format holds prefix P between them, each filter entry F becomes P + F +
                    // a fixed suffix.
                    string frontZero = StringHelper.GetBetween(PhoneFormat.Text, "藽".SERT(293897685), "腭".SERT(967803204));
                    if (!String.IsNullOrEmpty(FilterPhoneInitial.Text))
                    {
                        // Empty entries are kept, so a trailing separator still yields an extra
                        // item made of just the prefix and suffix.
                        var arrFilter = FilterPhoneInitial.Text.Split("⥯".SERT(1300572500), StringSplitOptions.None);

                        var lsFilterPhoneInitial = new List<string>();
                        foreach (var filter in arrFilter)
                        {
                            lsFilterPhoneInitial.Add(frontZero + filter + "䦂䦂".SERT(2131970554));
                        }
                        info = String.Join("\uEFAB\uEFA7".SERT(364507015), lsFilterPhoneInitial);
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure is only logged, and the label is still updated below with whatever
                // info held.
                App.Debug(ex.Message, "萯萘萘萅萘".SERT(343114858));
            }

            info = info + "蕋蕅".SERT(223511909) + Sunny.UI.BaseConfig<CT>.Current.PhoneInitial;
            FilterPhoneInitialInfo.Text = info;
        }

        protected override void Dispose(bool disposing)
        {
            // This is the standard designer disposal of components, followed by the base form's
            // cleanup.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
