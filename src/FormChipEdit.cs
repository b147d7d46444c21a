/*
 * Dialog for a chip's pixel size and transparent colour. SetValues copies a MapChip into the
 * controls, the user edits them, and ApplyValues writes them back. OK and Cancel only set
 * DialogResult, so nothing reaches the chip until a caller invokes ApplyValues.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MapEditor {
	/// <summary>
	/// チップのプロパティ(チップサイズ、透過色)
	/// </summary>
	public class FormChipEdit : Form {
		public FormChipEdit() {
			InitializeComponent();
		}

        public void SetValues(MapChip chip) {
            // The NumericUpDown setter throws if a size is outside the designer range of 1 to 255.
            nudChipWidth.Value = chip.ChipSize.Width;
            nudChipHeight.Value = chip.ChipSize.Height;
            chkUseColorKey.Checked = chip.UseColorKey;
            // The label's background doubles as the storage for the chosen key colour.
            lblColorKey.BackColor = chip.ColorKey;
        }

        /// <summary>
        /// Assigns through ref, so the changes reach the caller's variable whether MapChip is a
        /// class or a value type.
        /// </summary>
        public void ApplyValues(ref MapChip chip) {
            chip.ChipSize = new Size((int)nudChipWidth.Value, (int)nudChipHeight.Value);
            chip.UseColorKey = chkUseColorKey.Checked;
            chip.ColorKey = lblColorKey.BackColor;
        }

        /// <summary>
        /// Picking a colour also ticks the checkbox, since choosing a key implies using it;
        /// cancelling the picker leaves both untouched.
        /// </summary>
        private void btnColorKey_Click(object sender, EventArgs e) {
            using (ColorDialog cd = new ColorDialog()) {
                cd.Color = lblColorKey.BackColor;
                if (cd.ShowDialog() == DialogResult.OK) {
                    lblColorKey.BackColor = cd.Color;
                    chkUseColorKey.Checked = true;
                }
            }
        }

        #region WindowsDesigner

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblChipSize;
        private System.Windows.Forms.NumericUpDown nudChipWidth;
        private System.Windows.Forms.NumericUpDown nudChipHeight;
        private System.Windows.Forms.CheckBox chkUseColorKey;
        private System.Windows.Forms.Label lblColorKey;
        private System.Windows.Forms.Button btnColorKey;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.lblChipSize = new System.Windows.Forms.Label();
            this.nudChipWidth = new System.Windows.Forms.NumericUpDown();
            this.nudChipHeight = new System.Windows.Forms.NumericUpDown();
            this.chkUseColorKey = new System.Windows.Forms.CheckBox();
            this.lblColorKey = new System.Windows.Forms.Label();
            this.btnColorKey = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.nudChipWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudChipHeight)).BeginInit();
            this.SuspendLayout();
            // 
            // lblChipSize
            // 
            this.lblChipSize.AutoSize = true;
            this.lblChipSize.Location = new System.Drawing.Point(12, 15);
            this.lblChipSize.Name = "lblChipSize";
            this.lblChipSize.Text = "チップサイズ(幅×高さ)";
            // 
            // nudChipWidth
            // 
            this.nudChipWidth.Location = new System.Drawing.Point(140, 12);
            this.nudChipWidth.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.nudChipWidth.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudChipWidth.Name = "nudChipWidth";
            this.nudChipWidth.Size = new System.Drawing.Size(55, 19);
            this.nudChipWidth.TabIndex = 0;
            this.nudChipWidth.Value = new decimal(new int[] { 16, 0, 0, 0 });
            // 
            // nudChipHeight
            // 
            this.nudChipHeight.Location = new System.Drawing.Point(205, 12);
            this.nudChipHeight.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.nudChipHeight.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudChipHeight.Name = "nudChipHeight";
            this.nudChipHeight.Size = new System.Drawing.Size(55, 19);
            this.nudChipHeight.TabIndex = 1;
            this.nudChipHeight.Value = new decimal(new int[] { 16, 0, 0, 0 });
            // 
            // chkUseColorKey
            // 
            this.chkUseColorKey.AutoSize = true;
            this.chkUseColorKey.Location = new System.Drawing.Point(14, 44);
            this.chkUseColorKey.Name = "chkUseColorKey";
            this.chkUseColorKey.TabIndex = 2;
            this.chkUseColorKey.Text = "透明色を使う";
            // 
            // lblColorKey
            // 
            this.lblColorKey.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblColorKey.Location = new System.Drawing.Point(140, 42);
            this.lblColorKey.Name = "lblColorKey";
            this.lblColorKey.Size = new System.Drawing.Size(40, 21);
            // 
            // btnColorKey
            // 
            this.btnColorKey.Location = new System.Drawing.Point(185, 41);
            this.btnColorKey.Name = "btnColorKey";
            this.btnColorKey.Size = new System.Drawing.Size(75, 23);
            this.btnColorKey.TabIndex = 3;
            this.btnColorKey.Text = "色の選択...";
            this.btnColorKey.Click += new System.EventHandler(this.btnColorKey_Click);
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(104, 76);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "OK";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(185, 76);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "キャンセル";
            // 
            // FormChipEdit
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(274, 111);
            this.Controls.Add(this.lblChipSize);
            this.Controls.Add(this.nudChipWidth);
            this.Controls.Add(this.nudChipHeight);
            this.Controls.Add(this.chkUseColorKey);
            this.Controls.Add(this.lblColorKey);
            this.Controls.Add(this.btnColorKey);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormChipEdit";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "チップのプロパティ";
            ((System.ComponentModel.ISupportInitialize)(this.nudChipWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudChipHeight)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }
}
