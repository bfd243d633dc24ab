namespace Renralio.Core.Extra.Properties
{
    using System.CodeDom.Compiler;
    using System.Configuration;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using System.Runtime.Versioning;

    [GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    internal sealed class Settings : ApplicationSettingsBase
    {

        #region 构造函数
        public Settings()
        {
        }
        #endregion

        #region 字段
        private static Settings defaultInstance = ((Settings)(SettingsBase.Synchronized(new Settings())));
        #endregion

        #region 属性
        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }
        #endregion
    }
}
