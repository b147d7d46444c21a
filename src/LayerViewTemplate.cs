/*
 * Renders one row of a template list box for a map layer. When the list initializes the row, it
 * fills in the layer's name and picks a lit or unlit bulb from the layer's Visible flag. Clicking
 * the bulb flips that flag and refreshes the parent list.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MapEditor
{
    public class LayerViewTemplate : WindowsControlLibrary7.TemplateItem
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblLayerName;
        private System.Windows.Forms.Button btVisible;

        public LayerViewTemplate()
        {
            InitializeComponent();
        }
        #region 初期化イベント


        private void LayerViewTemplate_CustomDataInitialization(WindowsControlLibrary7.CustomDataInitializationEventArgs e)
        {
            int n = e.ListItemIndex;

            lblLayerName.Text = EditEnvironment.map[n].Name;
            // The row's list index is kept in the button's Tag so the click handler can find the
            // same layer in EditEnvironment.map.
            btVisible.Tag = n;
            if (EditEnvironment.map[n].Visible)
            {
                btVisible.Image = global::MapEditor.Properties.Resources.lightbulb;
            }
            else
            {
                btVisible.Image = global::MapEditor.Properties.Resources.lightbulb_off;
            }
        }

        #endregion

        private void btVisible_Click(object sender, EventArgs e)
        {
            int l = (int)btVisible.Tag;
            EditEnvironment.map[l].Visible = !EditEnvironment.map[l].Visible;

            TemplateListBoxParent.Refresh();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblLayerName = new System.Windows.Forms.Label();
            this.btVisible = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblLayerName
            // 
            this.lblLayerName.AutoEllipsis = true;
            this.lblLayerName.BackColor = System.Drawing.Color.Transparent;
            this.lblLayerName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblLayerName.Location = new System.Drawing.Point(22, 0);
            this.lblLayerName.Name = "lblLayerName";
            this.lblLayerName.Size = new System.Drawing.Size(330, 23);
            this.lblLayerName.TabIndex = 1;
            this.lblLayerName.Text = "label1";
            this.lblLayerName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btVisible
            // 
            this.btVisible.Dock = System.Windows.Forms.DockStyle.Left;
            this.btVisible.Image = global::MapEditor.Properties.Resources.lightbulb;
            this.btVisible.Location = new System.Drawing.Point(0, 0);
            this.btVisible.Name = "btVisible";
            this.btVisible.Size = new System.Drawing.Size(22, 23);
            this.btVisible.TabIndex = 2;
            this.btVisible.UseVisualStyleBackColor = true;
            this.btVisible.Click += new System.EventHandler(this.btVisible_Click);
            // 
            // LayerViewTemplate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblLayerName);
            this.Controls.Add(this.btVisible);
            this.HeadingHeight = 23;
            this.Name = "LayerViewTemplate";
            this.Size = new System.Drawing.Size(352, 23);
            this.CustomDataInitialization += new WindowsControlLibrary7.TemplateItem.CustomDataInitializationEventHandler(this.LayerViewTemplate_CustomDataInitialization);
            this.ResumeLayout(false);

        }
    }
}
