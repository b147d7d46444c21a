/*
 * Polls shared editor state on a UI-thread Forms timer and brings the toolbar in line with it: the
 * palette check mark, the undo enabled state, the checked tool button and the unsaved marker in
 * the title. Other code can change EditEnvironment without touching these controls, and each tick
 * catches up.
 */
using System;
using System.IO; // for path

using System.Linq;
using System.Windows.Forms;
using Microsoft.DirectX.Direct3D;
using Microsoft.DirectX;
using MapEditor.Properties;

namespace MapEditor
{
    public partial class FormMain : Form
    {
        private void timerWDT_Tick(object sender, EventArgs e)
        {
            // パレットウィンドウの表示・非表示切り替えの同期
            if (EditEnvironment.paletteVisible != tsbShowPalette.Checked)
            {
                tsbShowPalette.Checked = EditEnvironment.paletteVisible;
            }

            tsbUndo.Enabled = UndoToolStripMenuItem.Enabled = EditEnvironment.map.UndoOK;


            // ToolChanged
            if (!tsbToolBoxes[(int)EditEnvironment.current_tool].Checked)
            {
                foreach (ToolStripButton tsb in tsbToolBoxes)
                {
                    tsb.Checked = ((int.Parse((string)tsb.Tag)) == (int)EditEnvironment.current_tool);
                }
            }

            if (!this.Text.Contains("*") && EditEnvironment.map.Modified)
            {
                UpdateTitleBar();
            }
        }

    }
}
