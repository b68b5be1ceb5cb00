// Stand-in for the MetroFramework (MetroModernUI) library's namespace MetroFramework: its enums,
// MetroColors, MetroFonts and MetroMessageBox. Only the members LanraTec Desktop uses are here.
using System.Drawing;
using System.Windows.Forms;

namespace MetroFramework
{
    // The size and weight enums share one order (Small, Medium, Tall; Light, Regular, Bold) so
    // that MetroFonts can map any of them through the same table.
    public enum MetroLabelSize { Small, Medium, Tall }

    public enum MetroLabelWeight { Light, Regular, Bold }

    public enum MetroTileTextSize { Small, Medium, Tall }

    public enum MetroTileTextWeight { Light, Regular, Bold }

    public enum MetroButtonSize { Small, Medium, Tall }

    public enum MetroButtonWeight { Light, Regular, Bold }

    public enum MetroTextBoxSize { Small, Medium, Tall }

    public enum MetroTextBoxWeight { Light, Regular, Bold }

    public enum MetroColorStyle { Default, Blue }

    public enum MetroThemeStyle { Default, Light }

    /// <summary>The Metro palette.</summary>
    public static class MetroColors
    {
        public static Color Blue => Color.FromArgb(0, 174, 219);
        public static Color Green => Color.FromArgb(0, 177, 89);
        public static Color Orange => Color.FromArgb(243, 119, 53);
        public static Color Red => Color.FromArgb(209, 17, 65);
        public static Color Silver => Color.FromArgb(85, 85, 85);
        public static Color White => Color.White;
    }

    /// <summary>
    /// Segoe UI fonts by size and weight, in pixels as the real library gives them (12, 14 and 18 px
    /// are 9, 10.5 and 13.5 pt at 96 dpi). Where Segoe UI is missing (Linux) the system's sans font
    /// stands in.
    /// </summary>
    public static class MetroFonts
    {
        static readonly float[] Pixels = { 12f, 14f, 18f };

        public static Font Label(MetroLabelSize size, MetroLabelWeight weight) => Get((int)size, (int)weight);

        public static Font TextBox(MetroTextBoxSize size, MetroTextBoxWeight weight) => Get((int)size, (int)weight);

        /// <param name="size">0 small, 1 medium, 2 tall.</param>
        /// <param name="weight">0 light, 1 regular, 2 bold.</param>
        internal static Font Get(int size, int weight) =>
            new Font(weight == 0 ? "Segoe UI Light" : "Segoe UI", Pixels[size],
                weight == 2 ? FontStyle.Bold : FontStyle.Regular, GraphicsUnit.Pixel);
    }

    /// <summary>The real library draws its own dialog; a standard message box gives the same answer.</summary>
    public static class MetroMessageBox
    {
        public static DialogResult Show(IWin32Window owner, string text, string caption,
            MessageBoxButtons buttons, MessageBoxIcon icon) =>
            MessageBox.Show(owner, text, caption, buttons, icon);
    }
}
