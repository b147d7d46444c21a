/*
 * Dialog that asks for a new width and height from 1 to 4096 each. The constructor seeds it with a
 * layer name and current size, SetMapResize rewords it for resizing every layer, and MapSize reads
 * the result.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MapEditor {
	/// <summary>
	/// レイヤー・マップのサイズ変更
	/// </summary>
	public class FormLayerResize : Form {
		public FormLayerResize(string name, Size size) {
			InitializeComponent();
            lblName.Text = "レイヤー : " + name;
            // Setting Value throws if the given size lies outside 1 to 4096.
            nudWidth.Value = size.Width;
            nudHeight.Value = size.Height;
		}

        /// <summary>
        /// Reads the controls on every access, so it returns the shown values whichever button
        /// closed the dialog.
        /// </summary>
        public Size MapSize {
            get { return new Size((int)nudWidth.Value, (int)nudHeight.Value); }
        }

        /// <summary>
        /// マップ全体のリサイズ用にする
        /// </summary>
        public void SetMapResize() {
            // Only the caption and label change; the size fields keep whatever the constructor
            // set.
            this.Text = "マップのサイズ変更";
            lblName.Text = "すべてのレイヤーのサイズを変更します。";
        }

        #region WindowsDesigner

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.Label lblSize;
        private System.Windows.Forms.NumericUpDown nudWidth;
        private System.Windows.Forms.NumericUpDown nudHeight;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.lblName = new System.Windows.Forms.Label();
            this.lblSize = new System.Windows.Forms.Label();
            this.nudWidth = new System.Windows.Forms.NumericUpDown();
            this.nudHeight = new System.Windows.Forms.NumericUpDown();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.nudWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudHeight)).BeginInit();
            this.SuspendLayout();
            // 
            // lblName
            // 
            this.lblName.AutoEllipsis = true;
            this.lblName.Location = new System.Drawing.Point(12, 12);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(250, 15);
            this.lblName.Text = "レイヤー :";
            // 
            // lblSize
            // 
            this.lblSize.AutoSize = true;
            this.lblSize.Location = new System.Drawing.Point(12, 41);
            this.lblSize.Name = "lblSize";
            this.lblSize.Text = "サイズ(幅×高さ)";
            // 
            // nudWidth
            // 
            this.nudWidth.Location = new System.Drawing.Point(130, 39);
            this.nudWidth.Maximum = new decimal(new int[] { 4096, 0, 0, 0 });
            this.nudWidth.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudWidth.Name = "nudWidth";
            this.nudWidth.Size = new System.Drawing.Size(60, 19);
            this.nudWidth.TabIndex = 0;
            this.nudWidth.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // nudHeight
            // 
            this.nudHeight.Location = new System.Drawing.Point(200, 39);
            this.nudHeight.Maximum = new decimal(new int[] { 4096, 0, 0, 0 });
            this.nudHeight.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudHeight.Name = "nudHeight";
            this.nudHeight.Size = new System.Drawing.Size(60, 19);
            this.nudHeight.TabIndex = 1;
            this.nudHeight.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(104, 72);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(185, 72);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "キャンセル";
            // 
            // FormLayerResize
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(274, 107);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.lblSize);
            this.Controls.Add(this.nudWidth);
            this.Controls.Add(this.nudHeight);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormLayerResize";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "レイヤーのサイズ変更";
            ((System.ComponentModel.ISupportInitialize)(this.nudWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudHeight)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }
}
