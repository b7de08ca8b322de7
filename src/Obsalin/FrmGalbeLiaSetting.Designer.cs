using System.Drawing;
using System.Windows.Forms;
using Sunny.UI;

namespace Obsalin
{
    partial class FrmGalbeLiaSetting
    {
        /// <summary>
        /// Lays the controls out on the Options and Filters tabs, with Reset default below them,
        /// and wires the handlers of FrmGalbeLiaSetting.cs.
        /// </summary>
        private void InitializeComponent()
        {
            T Put<T>(T control, Control parent, int x, int y, int width = 120) where T : Control
            {
                control.SetBounds(x, y, width, 23);
                parent.Controls.Add(control);
                return control;
            }

            Tab1 = Put(new UITabControl(), this, 8, 8, 470);
            Tab1.Height = 420;
            TabOptions = new TabPage();
            TabFilters = new TabPage();
            Tab1.TabPages.AddRange(new[] { TabOptions, TabFilters });

            LblLogin = Put(new UILabel(), TabOptions, 8, 8);
            LblUsername = Put(new UILabel(), TabOptions, 20, 36);
            Username = Put(new UITextBox(), TabOptions, 150, 36, 200);
            LblPassword = Put(new UILabel(), TabOptions, 20, 64);
            Password = Put(new UITextBox { UseSystemPasswordChar = true }, TabOptions, 150, 64, 200);

            LblOptions = Put(new UILabel(), TabOptions, 8, 100);
            LblPhoneFormat = Put(new UILabel { Text = "Phone format" }, TabOptions, 20, 128);
            PhoneFormat = Put(new UIComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, TabOptions, 150, 128, 200);
            PhoneFormat.Items.AddRange(AppSettings.PhoneFormats);
            LblFilterPhoneInitial = Put(new UILabel { Text = "Phone initials" }, TabOptions, 20, 156);
            FilterPhoneInitial = Put(new UITextBox(), TabOptions, 150, 156, 200);
            FilterPhoneInitialInfo = Put(new UILabel(), TabOptions, 150, 182, 300);
            IsSaveOnlyHasPhone = Put(new UICheckBox(), TabOptions, 20, 208, 330);

            LblInterval = Put(new UILabel(), TabOptions, 8, 244);
            LblIntervalList = Put(new UILabel(), TabOptions, 20, 272);
            IntervalListMin = Put(new UITextBox(), TabOptions, 150, 272, 50);
            uiLabel11 = Put(new UILabel { Text = "-" }, TabOptions, 205, 272, 15);
            IntervalListMax = Put(new UITextBox(), TabOptions, 225, 272, 50);
            LblSecond1 = Put(new UILabel(), TabOptions, 280, 272);
            LblIntervalNextPage = Put(new UILabel(), TabOptions, 20, 300);
            IntervalNextPageMin = Put(new UITextBox(), TabOptions, 150, 300, 50);
            uiLabel7 = Put(new UILabel { Text = "-" }, TabOptions, 205, 300, 15);
            IntervalNextPageMax = Put(new UITextBox(), TabOptions, 225, 300, 50);
            LblSecond2 = Put(new UILabel(), TabOptions, 280, 300);
            LblIntervalDetail = Put(new UILabel(), TabOptions, 20, 328);
            IntervalDetailMin = Put(new UITextBox(), TabOptions, 150, 328, 50);
            uiLabel1 = Put(new UILabel { Text = "-" }, TabOptions, 205, 328, 15);
            IntervalDetailMax = Put(new UITextBox(), TabOptions, 225, 328, 50);
            LblSecond3 = Put(new UILabel(), TabOptions, 280, 328);

            LblFilterUrls = Put(new UILabel(), TabFilters, 8, 8, 300);
            FilterUrls = Put(new UITextBox { Multiline = true, ScrollBars = ScrollBars.Vertical }, TabFilters, 8, 36, 440);
            FilterUrls.Height = 340;

            BtnReset = Put(new UISymbolButton(), this, 8, 436);
            ClientSize = new Size(486, 470);

            Load += FrmGalbeLiaSetting_Load;
            PhoneFormat.SelectedIndexChanged += PhoneFormat_SelectedIndexChanged;
            BtnReset.Click += BtnReset_Click;
            IsSaveOnlyHasPhone.CheckedChanged += IsSaveOnlyHasPhone_CheckedChanged;
            FilterPhoneInitial.TextChanged += FilterPhoneInitial_TextChanged;
        }
    }
}
