// Stand-in for Dobon.ToolStripManager2, an outside helper that is not to be had. It hands on to
// Windows Forms' own ToolStripManager, which saves and restores the places of a form's tool strips.
using System.Windows.Forms;

namespace Dobon
{
    public static class ToolStripManager2
    {
        public static void LoadSettings(Form form)
        {
            ToolStripManager.LoadSettings(form);
        }

        public static void SaveSettings(Form form)
        {
            ToolStripManager.SaveSettings(form);
        }
    }
}
