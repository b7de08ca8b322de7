// Stand-in for the host program that loads this plug-in: its plug-in types (IPlugin2, Account,
// FrmTemplate) and a small example host. Run it with the plug-in assembly's path: it creates the
// IPlugin2 found there for one account, shows its window with Start and Reset count buttons, and
// stops the plug-in when it closes.
using System;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;

public interface IPlugin2
{
    string Name();
    FrmTemplate PluginForm();
    Task Start();
    void ResetCount();
    void Stop();
}

public class Account
{
    public string Code { get; set; }
    public string Id { get; set; }
}

/// <summary>The host's template window: it shows the plug-in's worker window inside it.</summary>
public class FrmTemplate : Form
{
    public FrmTemplate(Account account, Form menu, Form worker) => ShowInside(this, worker);

    /// <summary>Shows form filling parent, as a control of it.</summary>
    public static void ShowInside(Control parent, Form form)
    {
        form.TopLevel = false;
        form.FormBorderStyle = FormBorderStyle.None;
        form.Dock = DockStyle.Fill;
        parent.Controls.Add(form);
        form.Show();
    }
}

static class Program
{
    [STAThread]
    static void Main(string[] args)
    {
        var type = Assembly.LoadFrom(args[0]).GetTypes().First(t => typeof(IPlugin2).IsAssignableFrom(t));
        var menu = new Form { Width = 900, Height = 600 };
        var plugin = (IPlugin2)Activator.CreateInstance(type, new Account { Code = "demo", Id = "1" }, menu);
        FrmTemplate.ShowInside(menu, plugin.PluginForm());
        var start = new Button { Text = "Start" };
        start.Click += async (s, e) => await plugin.Start();
        var reset = new Button { Text = "Reset count", AutoSize = true };
        reset.Click += (s, e) => plugin.ResetCount();
        var bar = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 32 };
        bar.Controls.AddRange(new Control[] { start, reset });
        menu.Controls.Add(bar);
        menu.Text = plugin.Name();
        menu.FormClosing += (s, e) => plugin.Stop();
        Application.Run(menu);
    }
}
