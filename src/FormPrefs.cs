/*
 * Preferences dialog for display colours, the secondary grid spacing and the opacity of inactive
 * layers, backed by Settings.Default. The constructor copies each setting into a control. Each
 * colour button keeps its current colour in its own BackColor, and btnOK_Click copies every
 * control back into Settings.Default. Cancel has no handler, so edits made before cancelling never
 * reach the settings.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MapEditor.Properties;

namespace MapEditor {
	/// <summary>
	/// 環境設定(表示色、セカンダリグリッドの間隔、非アクティブレイヤーの透明度)
	/// </summary>
	public class FormPrefs : Form {
		public FormPrefs() {
			InitializeComponent();
            // From here on each colour button's BackColor is the working copy of that setting.
            btnBackColor.BackColor = Settings.Default.BackColor;
            btnGridColor.BackColor = Settings.Default.GridColor;
            btnSecondaryGridColor.BackColor = Settings.Default.SecondaryGridColor;
            btnEndLineColor.BackColor = Settings.Default.EndLineColor;
            // Setting Value throws for a grid spacing outside 1 to 256 or an opacity outside 0 to
            // 255.
            nudSecondaryGridWidth.Value = Settings.Default.SecondaryGridSize.Width;
            nudSecondaryGridHeight.Value = Settings.Default.SecondaryGridSize.Height;
            nudInactiveAlpha.Value = Settings.Default.InactiveLayerAlpha;
		}

        /// <summary>
        /// Shared by all four colour buttons; sender is the clicked button, so the chosen colour
        /// lands on the right one.
        /// </summary>
        private void btnColor_Click(object sender, EventArgs e) {
            Button b = (Button)sender;
            using (ColorDialog cd = new ColorDialog()) {
                cd.Color = b.BackColor;
                // Cancelling the picker leaves the button's colour as it was.
                if (cd.ShowDialog() == DialogResult.OK) {
                    b.BackColor = cd.Color;
                }
            }
        }

        /// <summary>
        /// Runs during the OK click, before the modal loop closes the dialog with the OK result set
        /// on the button.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e) {
            Settings.Default.BackColor = btnBackColor.BackColor;
            Settings.Default.GridColor = btnGridColor.BackColor;
            Settings.Default.SecondaryGridColor = btnSecondaryGridColor.BackColor;
            Settings.Default.EndLineColor = btnEndLineColor.BackColor;
            // Spacing boxes of 4 and 8 store Size(4,8), counted in chips.
            Settings.Default.SecondaryGridSize = new Size((int)nudSecondaryGridWidth.Value, (int)nudSecondaryGridHeight.Value);
            // The opacity box has no minimum set, so it keeps the default of 0 and the stored
            // value stays within 0 to 255.
            Settings.Default.InactiveLayerAlpha = (int)nudInactiveAlpha.Value;
        }

        #region WindowsDesigner

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblBackColor;
        private System.Windows.Forms.Button btnBackColor;
        private System.Windows.Forms.Label lblGridColor;
        private System.Windows.Forms.Button btnGridColor;
        private System.Windows.Forms.Label lblSecondaryGridColor;
        private System.Windows.Forms.Button btnSecondaryGridColor;
        private System.Windows.Forms.Label lblEndLineColor;
        private System.Windows.Forms.Button btnEndLineColor;
        private System.Windows.Forms.Label lblSecondaryGridSize;
        private System.Windows.Forms.NumericUpDown nudSecondaryGridWidth;
        private System.Windows.Forms.NumericUpDown nudSecondaryGridHeight;
        private System.Windows.Forms.Label lblInactiveAlpha;
        private System.Windows.Forms.NumericUpDown nudInactiveAlpha;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.lblBackColor = new System.Windows.Forms.Label();
            this.btnBackColor = new System.Windows.Forms.Button();
            this.lblGridColor = new System.Windows.Forms.Label();
            this.btnGridColor = new System.Windows.Forms.Button();
            this.lblSecondaryGridColor = new System.Windows.Forms.Label();
            this.btnSecondaryGridColor = new System.Windows.Forms.Button();
            this.lblEndLineColor = new System.Windows.Forms.Label();
            this.btnEndLineColor = new System.Windows.Forms.Button();
            this.lblSecondaryGridSize = new System.Windows.Forms.Label();
            this.nudSecondaryGridWidth = new System.Windows.Forms.NumericUpDown();
            this.nudSecondaryGridHeight = new System.Windows.Forms.NumericUpDown();
            this.lblInactiveAlpha = new System.Windows.Forms.Label();
            this.nudInactiveAlpha = new System.Windows.Forms.NumericUpDown();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.nudSecondaryGridWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSecondaryGridHeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudInactiveAlpha)).BeginInit();
            this.SuspendLayout();
            // 
            // lblBackColor
            // 
            this.lblBackColor.AutoSize = true;
            this.lblBackColor.Location = new System.Drawing.Point(12, 17);
            this.lblBackColor.Name = "lblBackColor";
            this.lblBackColor.Text = "背景色";
            // 
            // btnBackColor
            // 
            this.btnBackColor.Location = new System.Drawing.Point(180, 12);
            this.btnBackColor.Name = "btnBackColor";
            this.btnBackColor.Size = new System.Drawing.Size(60, 23);
            this.btnBackColor.TabIndex = 0;
            this.btnBackColor.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // lblGridColor
            // 
            this.lblGridColor.AutoSize = true;
            this.lblGridColor.Location = new System.Drawing.Point(12, 46);
            this.lblGridColor.Name = "lblGridColor";
            this.lblGridColor.Text = "グリッドの色";
            // 
            // btnGridColor
            // 
            this.btnGridColor.Location = new System.Drawing.Point(180, 41);
            this.btnGridColor.Name = "btnGridColor";
            this.btnGridColor.Size = new System.Drawing.Size(60, 23);
            this.btnGridColor.TabIndex = 1;
            this.btnGridColor.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // lblSecondaryGridColor
            // 
            this.lblSecondaryGridColor.AutoSize = true;
            this.lblSecondaryGridColor.Location = new System.Drawing.Point(12, 75);
            this.lblSecondaryGridColor.Name = "lblSecondaryGridColor";
            this.lblSecondaryGridColor.Text = "セカンダリ グリッドの色";
            // 
            // btnSecondaryGridColor
            // 
            this.btnSecondaryGridColor.Location = new System.Drawing.Point(180, 70);
            this.btnSecondaryGridColor.Name = "btnSecondaryGridColor";
            this.btnSecondaryGridColor.Size = new System.Drawing.Size(60, 23);
            this.btnSecondaryGridColor.TabIndex = 2;
            this.btnSecondaryGridColor.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // lblEndLineColor
            // 
            this.lblEndLineColor.AutoSize = true;
            this.lblEndLineColor.Location = new System.Drawing.Point(12, 104);
            this.lblEndLineColor.Name = "lblEndLineColor";
            this.lblEndLineColor.Text = "マップ端の線の色";
            // 
            // btnEndLineColor
            // 
            this.btnEndLineColor.Location = new System.Drawing.Point(180, 99);
            this.btnEndLineColor.Name = "btnEndLineColor";
            this.btnEndLineColor.Size = new System.Drawing.Size(60, 23);
            this.btnEndLineColor.TabIndex = 3;
            this.btnEndLineColor.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // lblSecondaryGridSize
            // 
            this.lblSecondaryGridSize.AutoSize = true;
            this.lblSecondaryGridSize.Location = new System.Drawing.Point(12, 133);
            this.lblSecondaryGridSize.Name = "lblSecondaryGridSize";
            this.lblSecondaryGridSize.Text = "セカンダリ グリッドの間隔(チップ数)";
            // 
            // nudSecondaryGridWidth
            // 
            this.nudSecondaryGridWidth.Location = new System.Drawing.Point(180, 131);
            this.nudSecondaryGridWidth.Maximum = new decimal(new int[] { 256, 0, 0, 0 });
            this.nudSecondaryGridWidth.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudSecondaryGridWidth.Name = "nudSecondaryGridWidth";
            this.nudSecondaryGridWidth.Size = new System.Drawing.Size(50, 19);
            this.nudSecondaryGridWidth.TabIndex = 4;
            this.nudSecondaryGridWidth.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // nudSecondaryGridHeight
            // 
            this.nudSecondaryGridHeight.Location = new System.Drawing.Point(236, 131);
            this.nudSecondaryGridHeight.Maximum = new decimal(new int[] { 256, 0, 0, 0 });
            this.nudSecondaryGridHeight.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudSecondaryGridHeight.Name = "nudSecondaryGridHeight";
            this.nudSecondaryGridHeight.Size = new System.Drawing.Size(50, 19);
            this.nudSecondaryGridHeight.TabIndex = 5;
            this.nudSecondaryGridHeight.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // lblInactiveAlpha
            // 
            this.lblInactiveAlpha.AutoSize = true;
            this.lblInactiveAlpha.Location = new System.Drawing.Point(12, 160);
            this.lblInactiveAlpha.Name = "lblInactiveAlpha";
            this.lblInactiveAlpha.Text = "非アクティブレイヤーの不透明度(0-255)";
            // 
            // nudInactiveAlpha
            // 
            this.nudInactiveAlpha.Location = new System.Drawing.Point(236, 158);
            this.nudInactiveAlpha.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.nudInactiveAlpha.Name = "nudInactiveAlpha";
            this.nudInactiveAlpha.Size = new System.Drawing.Size(50, 19);
            this.nudInactiveAlpha.TabIndex = 6;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(130, 192);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 7;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(211, 192);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "キャンセル";
            // 
            // FormPrefs
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(298, 227);
            this.Controls.Add(this.lblBackColor);
            this.Controls.Add(this.btnBackColor);
            this.Controls.Add(this.lblGridColor);
            this.Controls.Add(this.btnGridColor);
            this.Controls.Add(this.lblSecondaryGridColor);
            this.Controls.Add(this.btnSecondaryGridColor);
            this.Controls.Add(this.lblEndLineColor);
            this.Controls.Add(this.btnEndLineColor);
            this.Controls.Add(this.lblSecondaryGridSize);
            this.Controls.Add(this.nudSecondaryGridWidth);
            this.Controls.Add(this.nudSecondaryGridHeight);
            this.Controls.Add(this.lblInactiveAlpha);
            this.Controls.Add(this.nudInactiveAlpha);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormPrefs";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "環境設定";
            ((System.ComponentModel.ISupportInitialize)(this.nudSecondaryGridWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSecondaryGridHeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudInactiveAlpha)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }
}
