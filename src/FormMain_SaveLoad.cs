/*
 * Saves and loads the whole Map object graph with BinaryFormatter as .amap files, and puts
 * ConfirmDiscardChanges in front of every action that would drop the current map. OpenMap and
 * NewMap pause the redraw timer, swap EditEnvironment.map and drawer.Map together under
 * EditEnvironment.Sync, restart the timer, then recompute scroll ranges, reset the offset and
 * reload the palette. Saving clears the map's modified flag and refreshes the title.
 */
using System;
using System.IO; // for path

using System.Windows.Forms;
using System.Threading;
using Microsoft.DirectX.Direct3D;
using Microsoft.DirectX;
using MapEditor.Properties;

namespace MapEditor
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// Returns true when the caller may go on: the map is unmodified, it was saved, or the user
        /// chose not to save. Returns false on Cancel or when the save dialog is cancelled.
        /// </summary>
        private bool ConfirmDiscardChanges()
        {
            if (EditEnvironment.map.Modified)
            {
                DialogResult ret = MessageBox.Show("編集中のマップは変更されています。変更を保存しますか？",
                    "変更されたファイルの保存",
                    MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                switch (ret)
                {
                    case DialogResult.Yes:
                        return SaveMap(); //保存したらtrue 保存キャンセルしたらfalseを返す

                    case DialogResult.No:
                        return true;

                    case DialogResult.Cancel:
                        return false;
                }
            }
            return true;
        }

        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Checked before anything is torn down, so Cancel leaves the editor fully working.
            if (!ConfirmDiscardChanges())
            {
                e.Cancel = true;
                return;
            }

            Dobon.ToolStripManager2.SaveSettings(this);

            // Disposing the timer stops new ticks but does not wait for one already running;
            // taking the lock waits for it, and viewThread's Device.Disposed check turns away any
            // later queued tick.
            UpdateTimer.Dispose();
            lock (EditEnvironment.Sync)
            {
                D3D.Release();
            }
        }

        private void tsbSave_Click(object sender, EventArgs e)
        {
            SaveMap();
        }

        /// <summary>
        /// FileMode.Create truncates an existing file before the whole Map graph is written.
        /// </summary>
        public static void SaveToBinaryFile(Map obj, string path)
        {
            using (FileStream fs = new FileStream(path, FileMode.Create, FileAccess.Write))
            {
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf =
                    new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                //オブジェクトのシリアル化（保存）
                bf.Serialize(fs, obj);
            }
        }

        public static Map LoadFromBinaryFile(string path)
        {

            // Any I/O or deserialization error propagates; OpenMap catches it and reports it.
            using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf =
                    new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                //マップファイルに保存される型だけを復元する
                bf.Binder = new MapFileBinder();
                //逆シリアル化して読み込む(マップ以外ならInvalidCastException)
                return (Map)bf.Deserialize(fs);
            }
        }

        private void tsbOpen_Click(object sender, EventArgs e)
        {
            if (ofdMapLoad.ShowDialog() == DialogResult.OK)
            {
                if (OpenMap(ofdMapLoad.FileName))
                {
                    EditEnvironment.map.FileName = ofdMapLoad.FileName;
                }
            }
        }

        private bool SaveMap()
        {
            // Prompts for a path only when the map is unnamed; the modified flag is cleared only
            // after Serialize returns.
            if (EditEnvironment.map.FileName == null || EditEnvironment.map.FileName.Length == 0)
            {
                if (sfdMapSave.ShowDialog() == DialogResult.OK)
                {
                    EditEnvironment.map.FileName = sfdMapSave.FileName;
                }
                else
                {
                    return false;
                }
            }

            SaveToBinaryFile(EditEnvironment.map, EditEnvironment.map.FileName);
            EditEnvironment.map.ClearModifiedFlag();
            UpdateTitleBar();
            return true;
        }

        private bool SaveMapAs()
        {
            // The dialog starts on the current file name.
            sfdMapSave.FileName = EditEnvironment.map.FileName;
            if (sfdMapSave.ShowDialog() == DialogResult.OK)
            {
                EditEnvironment.map.FileName = sfdMapSave.FileName;
            }
            else
            {
                return false;
            }
            SaveToBinaryFile(EditEnvironment.map, EditEnvironment.map.FileName);
            EditEnvironment.map.ClearModifiedFlag();
            UpdateTitleBar();
            return true;
        }

        private bool OpenMap(string filename)
        {
            // Returns false when the user keeps the current map or the load fails; on failure the
            // previous map stays, since the assignment never happened.
            if (!ConfirmDiscardChanges())
                return false;

            // Pauses redraws while the map is swapped.
            UpdateTimer.Change(Timeout.Infinite, 0);
            try
            {
                lock (EditEnvironment.Sync)
                {
                    EditEnvironment.map = LoadFromBinaryFile(filename);
                    EditEnvironment.map.FileName = filename;
                    // Set in the same lock as EditEnvironment.map, so no frame pairs the new map
                    // with the drawer's old one.
                    drawer.Map = EditEnvironment.map;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("マップファイルを開けませんでした。\n" + ex.Message, "マップを開く", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            finally
            {
                // Restarts the timer on both the success and failure paths.
                UpdateTimer.Change(0, UPDATE_INTERVAL);
            }

            UpdateScrollBarRange();
            drawer.SetOffset(0, 0);
            SyncScrollBarsWithDrawer();

            if (EditEnvironment.paletteVisible == true)
                frmChipMan.Reload();

            // Cleared so a freshly opened file shows no unsaved marker.
            EditEnvironment.map.ClearModifiedFlag();
            UpdateTitleBar();
            return true;
        }

        private bool NewMap()
        {
            if (!ConfirmDiscardChanges())
                return false;

            FormNewMap frm = new FormNewMap();
            frm.SetValues(EditEnvironment.map, false);

            // Only Cancel aborts; any other result builds the new map from the dialog.
            if (frm.ShowDialog() == DialogResult.Cancel)
                return false;

            UpdateTimer.Change(Timeout.Infinite, 0);
            if (frmChipMan != null && frmChipMan.IsDisposed == false)
            {
                // The palette's layer list is reset before the swap, and only when the palette
                // exists and is not disposed.
                frmChipMan.layersList_reset();
            }
            lock (EditEnvironment.Sync)
            {
                EditEnvironment.map = frm.CreateMapFromInputValues();
                drawer.Map = EditEnvironment.map;
            }
            UpdateTimer.Change(0, UPDATE_INTERVAL);

            UpdateScrollBarRange();
            drawer.SetOffset(0, 0);
            SyncScrollBarsWithDrawer();

            if (EditEnvironment.paletteVisible == true)
                frmChipMan.Reload();

            EditEnvironment.map.ClearModifiedFlag();
            UpdateTitleBar();
            return true;
        }

        private void sfdMapSave_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Both dialogs and the saved setting remember the folder of the chosen file.
            Settings.Default.lastMapDirectory = sfdMapSave.InitialDirectory = ofdMapLoad.InitialDirectory = Path.GetDirectoryName(sfdMapSave.FileName);
        }

        private void ofdMapLoad_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Settings.Default.lastMapDirectory =sfdMapSave.InitialDirectory = ofdMapLoad.InitialDirectory = Path.GetDirectoryName(ofdMapLoad.FileName);
        }
    }
}
