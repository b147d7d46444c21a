// Stand-in for OfficePickers.ColorPicker (ToolStripColorPicker), an outside control library that is
// not to be had. Only the members that src/ calls exist: a click lets the user choose a colour in
// the standard colour dialog; Color then holds it and SelectedColorChanged is raised.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace OfficePickers.ColorPicker
{
    public enum ToolStripColorPickerDisplayType { DropDownButton }

    public class ToolStripColorPicker : ToolStripButton
    {
        public ToolStripColorPickerDisplayType ButtonDisplayStyle;
        public Color Color;

        public event EventHandler SelectedColorChanged;

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            using (ColorDialog dialog = new ColorDialog())
            {
                dialog.Color = Color;
                if (dialog.ShowDialog() != DialogResult.OK)
                    return;
                Color = dialog.Color;
            }
            if (SelectedColorChanged != null)
                SelectedColorChanged(this, EventArgs.Empty);
        }
    }
}
