// Stand-in for the host application's localization service.
using System.ComponentModel.Composition;
using System.Globalization;

namespace PELVOVANCareToolkit.Localization
{
    public interface ILocalizationSupport
    {
        string GetRegionFolder();
    }

    [Export(typeof(ILocalizationSupport))]
    public class LocalizationSupport : ILocalizationSupport
    {
        /// <summary>
        /// The current UI culture's folder, such as "US\en-US".
        /// </summary>
        public string GetRegionFolder()
        {
            string name = CultureInfo.CurrentUICulture.Name;
            return name.Substring(name.LastIndexOf('-') + 1) + "\\" + name;
        }
    }
}
