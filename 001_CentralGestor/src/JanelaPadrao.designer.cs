namespace CentralGestor
{
    partial class JanelaPadrao
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.imgTopo = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.imgTopo)).BeginInit();
            this.SuspendLayout();
            // 
            // imgTopo
            // 
            this.imgTopo.Dock = System.Windows.Forms.DockStyle.Top;
            this.imgTopo.Image = global::CentralGestor.Properties.Resources.LOGO_GESTOR_TOPO;
            this.imgTopo.Location = new System.Drawing.Point(0, 0);
            this.imgTopo.Name = "imgTopo";
            this.imgTopo.Size = new System.Drawing.Size(600, 78);
            this.imgTopo.TabIndex = 0;
            this.imgTopo.TabStop = false;
            // 
            // JanelaPadrao
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(600, 391);
            this.Controls.Add(this.imgTopo);
            this.Name = "JanelaPadrao";
            this.Text = "JanelaPadrao";
            ((System.ComponentModel.ISupportInitialize)(this.imgTopo)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.PictureBox imgTopo;

    }
}
