/*
 * Serves as both the new-map dialog and the map properties dialog. SetValues loads a map and
 * enables one group of fields by mode: sizes for a new map, export path and comments when editing.
 * CreateMapFromInputValues builds a fresh Map from the four size fields alone, while ApplyValues
 * writes back only the export path and comments. As a result, a map's sizes never change through
 * this dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MapEditor {
	/// <summary>
	/// 新規マップ・マップのプロパティ
	/// </summary>
	public class FormNewMap : Form {
		public FormNewMap() {
			InitializeComponent();
		}

        /// <summary>
        /// マップの値を表示する。editingがtrueの時はサイズを変更できない(マップのリサイズで行う)。
        /// 新規作成の時はエクスポート先とコメントは新しいマップに引き継がない。
        /// </summary>
        public void SetValues(Map map, bool editing) {
            // Setting Value throws for map sizes outside 1 to 4096 or chip sizes outside 1 to 255.
            nudMapWidth.Value = map.MapSize.Width;
            nudMapHeight.Value = map.MapSize.Height;
            nudChipWidth.Value = map.ChipSize.Width;
            nudChipHeight.Value = map.ChipSize.Height;
            txtExportPath.Text = map.Exportpath;
            txtComments.Text = map.Comments;

            // The chained assignment gives all four size boxes the same value, !editing.
            nudMapWidth.Enabled = nudMapHeight.Enabled = nudChipWidth.Enabled = nudChipHeight.Enabled = !editing;
            // In new-map mode these boxes still show the source map's text, but greyed out, and
            // CreateMapFromInputValues ignores them.
            txtExportPath.Enabled = txtComments.Enabled = editing;
            if (editing) {
                // Outside editing the designer title for a new map stays.
                this.Text = "マップのプロパティ";
            }
        }

        public Map CreateMapFromInputValues() {
            // With the designer defaults this builds new Map(Size(50,50), Size(16,16)).
            return new Map(GetNewMapSize(), new Size((int)nudChipWidth.Value, (int)nudChipHeight.Value));
        }

        public Size GetNewMapSize() {
            return new Size((int)nudMapWidth.Value, (int)nudMapHeight.Value);
        }

        /// <summary>
        /// Copies only the two text fields; the size boxes are ignored here.
        /// </summary>
        public void ApplyValues(ref Map map) {
            map.Exportpath = txtExportPath.Text;
            map.Comments = txtComments.Text;
        }

        #region WindowsDesigner

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblMapSize;
        private System.Windows.Forms.NumericUpDown nudMapWidth;
        private System.Windows.Forms.NumericUpDown nudMapHeight;
        private System.Windows.Forms.Label lblChipSize;
        private System.Windows.Forms.NumericUpDown nudChipWidth;
        private System.Windows.Forms.NumericUpDown nudChipHeight;
        private System.Windows.Forms.Label lblExportPath;
        private System.Windows.Forms.TextBox txtExportPath;
        private System.Windows.Forms.Label lblComments;
        private System.Windows.Forms.TextBox txtComments;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.lblMapSize = new System.Windows.Forms.Label();
            this.nudMapWidth = new System.Windows.Forms.NumericUpDown();
            this.nudMapHeight = new System.Windows.Forms.NumericUpDown();
            this.lblChipSize = new System.Windows.Forms.Label();
            this.nudChipWidth = new System.Windows.Forms.NumericUpDown();
            this.nudChipHeight = new System.Windows.Forms.NumericUpDown();
            this.lblExportPath = new System.Windows.Forms.Label();
            this.txtExportPath = new System.Windows.Forms.TextBox();
            this.lblComments = new System.Windows.Forms.Label();
            this.txtComments = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.nudMapWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMapHeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudChipWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudChipHeight)).BeginInit();
            this.SuspendLayout();
            // 
            // lblMapSize
            // 
            this.lblMapSize.AutoSize = true;
            this.lblMapSize.Location = new System.Drawing.Point(12, 14);
            this.lblMapSize.Name = "lblMapSize";
            this.lblMapSize.Text = "マップサイズ(幅×高さ、チップ数)";
            // 
            // nudMapWidth
            // 
            this.nudMapWidth.Location = new System.Drawing.Point(200, 12);
            this.nudMapWidth.Maximum = new decimal(new int[] { 4096, 0, 0, 0 });
            this.nudMapWidth.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudMapWidth.Name = "nudMapWidth";
            this.nudMapWidth.Size = new System.Drawing.Size(60, 19);
            this.nudMapWidth.TabIndex = 0;
            this.nudMapWidth.Value = new decimal(new int[] { 50, 0, 0, 0 });
            // 
            // nudMapHeight
            // 
            this.nudMapHeight.Location = new System.Drawing.Point(270, 12);
            this.nudMapHeight.Maximum = new decimal(new int[] { 4096, 0, 0, 0 });
            this.nudMapHeight.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudMapHeight.Name = "nudMapHeight";
            this.nudMapHeight.Size = new System.Drawing.Size(60, 19);
            this.nudMapHeight.TabIndex = 1;
            this.nudMapHeight.Value = new decimal(new int[] { 50, 0, 0, 0 });
            // 
            // lblChipSize
            // 
            this.lblChipSize.AutoSize = true;
            this.lblChipSize.Location = new System.Drawing.Point(12, 41);
            this.lblChipSize.Name = "lblChipSize";
            this.lblChipSize.Text = "チップサイズ(幅×高さ、ピクセル)";
            // 
            // nudChipWidth
            // 
            this.nudChipWidth.Location = new System.Drawing.Point(200, 39);
            this.nudChipWidth.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.nudChipWidth.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudChipWidth.Name = "nudChipWidth";
            this.nudChipWidth.Size = new System.Drawing.Size(60, 19);
            this.nudChipWidth.TabIndex = 2;
            this.nudChipWidth.Value = new decimal(new int[] { 16, 0, 0, 0 });
            // 
            // nudChipHeight
            // 
            this.nudChipHeight.Location = new System.Drawing.Point(270, 39);
            this.nudChipHeight.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.nudChipHeight.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudChipHeight.Name = "nudChipHeight";
            this.nudChipHeight.Size = new System.Drawing.Size(60, 19);
            this.nudChipHeight.TabIndex = 3;
            this.nudChipHeight.Value = new decimal(new int[] { 16, 0, 0, 0 });
            // 
            // lblExportPath
            // 
            this.lblExportPath.AutoSize = true;
            this.lblExportPath.Location = new System.Drawing.Point(12, 68);
            this.lblExportPath.Name = "lblExportPath";
            this.lblExportPath.Text = "エクスポート先";
            // 
            // txtExportPath
            // 
            this.txtExportPath.Location = new System.Drawing.Point(100, 66);
            this.txtExportPath.Name = "txtExportPath";
            this.txtExportPath.Size = new System.Drawing.Size(230, 19);
            this.txtExportPath.TabIndex = 4;
            // 
            // lblComments
            // 
            this.lblComments.AutoSize = true;
            this.lblComments.Location = new System.Drawing.Point(12, 95);
            this.lblComments.Name = "lblComments";
            this.lblComments.Text = "コメント";
            // 
            // txtComments
            // 
            this.txtComments.Location = new System.Drawing.Point(100, 93);
            this.txtComments.Multiline = true;
            this.txtComments.Name = "txtComments";
            this.txtComments.Size = new System.Drawing.Size(230, 60);
            this.txtComments.TabIndex = 5;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(174, 165);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 6;
            this.btnOK.Text = "OK";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(255, 165);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "キャンセル";
            // 
            // FormNewMap
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(342, 200);
            this.Controls.Add(this.lblMapSize);
            this.Controls.Add(this.nudMapWidth);
            this.Controls.Add(this.nudMapHeight);
            this.Controls.Add(this.lblChipSize);
            this.Controls.Add(this.nudChipWidth);
            this.Controls.Add(this.nudChipHeight);
            this.Controls.Add(this.lblExportPath);
            this.Controls.Add(this.txtExportPath);
            this.Controls.Add(this.lblComments);
            this.Controls.Add(this.txtComments);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormNewMap";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "新規マップ";
            ((System.ComponentModel.ISupportInitialize)(this.nudMapWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMapHeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudChipWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudChipHeight)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }
}
