// Stands in for the strongly typed class that Visual Studio's ResXFileCodeGenerator writes from
// Resources.resx; it holds only the images the forms use.
using System.Drawing;
using System.Resources;

namespace LanraTec.Desktop.Properties
{
    /// <summary>The images of Resources.resx, read from the manifest resource of the same name.</summary>
    internal class Resources
    {
        private static ResourceManager _resourceManager;

        internal static ResourceManager ResourceManager =>
            _resourceManager ?? (_resourceManager = new ResourceManager("LanraTec.Desktop.Properties.Resources", typeof(Resources).Assembly));

        // Each access returns a new Bitmap, as the generated class does, so a form may dispose its own copy.
        private static Bitmap Get(string name) => (Bitmap)ResourceManager.GetObject(name);

        internal static Bitmap about_small => Get(nameof(about_small));
        internal static Bitmap alert => Get(nameof(alert));
        internal static Bitmap alert_small => Get(nameof(alert_small));
        internal static Bitmap close_small => Get(nameof(close_small));
        internal static Bitmap download_small => Get(nameof(download_small));
        internal static Bitmap eula => Get(nameof(eula));
        internal static Bitmap eula_small => Get(nameof(eula_small));
        internal static Bitmap hand_small => Get(nameof(hand_small));
        internal static Bitmap help_small => Get(nameof(help_small));
        internal static Bitmap logo => Get(nameof(logo));
        internal static Bitmap ok_small => Get(nameof(ok_small));
        internal static Bitmap option => Get(nameof(option));
        internal static Bitmap option_small => Get(nameof(option_small));
        internal static Bitmap performance_small => Get(nameof(performance_small));
        internal static Bitmap print_small => Get(nameof(print_small));
        internal static Bitmap prompt => Get(nameof(prompt));
        internal static Bitmap prompt_small => Get(nameof(prompt_small));
        internal static Bitmap refresh_small => Get(nameof(refresh_small));
        internal static Bitmap report => Get(nameof(report));
        internal static Bitmap report_small => Get(nameof(report_small));
        internal static Bitmap save_small => Get(nameof(save_small));
        internal static Bitmap setup => Get(nameof(setup));
        internal static Bitmap setup_small => Get(nameof(setup_small));
        internal static Bitmap user_small => Get(nameof(user_small));
    }
}
