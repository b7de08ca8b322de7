/*
 * Connects one account to the host's plugin interface. The constructor builds the worker window
 * first and then the template window, which is given that worker. The other methods forward to
 * these objects.
 */
using Obsalin.GalbeLia;
using System.Threading.Tasks;

namespace Obsalin
{
    /// <summary>
    /// 插件主类必须继承IPlugin2接口
    /// </summary>
    public class AppPlugin : IPlugin2
    {
        public readonly Account Account;       //插件创建时的账号
        public readonly FrmGalbeLia FrmPlugin;   //插件对象
        public readonly FrmTemplate FrmTemplate;  //插件窗体对象

        public AppPlugin(Account account, object frmMenu)
        {
            Account = account;
            // frmMenu is cast to dynamic, so the matching constructor is chosen at run time from
            // its actual type.
            FrmPlugin = new FrmGalbeLia(account, (dynamic)frmMenu);
            // This must come after FrmPlugin because it takes that window as an argument.
            FrmTemplate = new FrmTemplate(account, (dynamic)frmMenu, FrmPlugin);
        }

        /// <summary>
        /// 返回插件名称
        /// </summary>
        /// <returns></returns>
        public string Name()
        {
            // The name is the account code and id, joined by a separator that SERT produces.
            return Account.Code + StringCoder.SERT("⯟", 1329146866) + Account.Id;
        }

        /// <summary>
        /// 返回插件的FrmTemplate窗体对象
        /// 如果不需要菜单子窗体则返回NULL
        /// </summary>
        /// <returns></returns>
        public FrmTemplate PluginForm()
        {
            return FrmTemplate;
        }

        public void Stop()
        {
            FrmPlugin.Close();
        }

        public void ResetCount()
        {
             FrmPlugin.ResetCount();
        }

        /// <summary>
        /// 开始被调用
        /// </summary>
        public async Task Start()
        {
             // Nothing here is awaited, so this runs synchronously and returns a completed task.
             FrmPlugin.Start();
        }
    }
}
