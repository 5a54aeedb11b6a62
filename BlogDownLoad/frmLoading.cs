/*
 * A borderless, topmost window centred on screen that shows one resource image stretched to fill
 * it; it holds no logic beyond building and disposing that picture box.
 */
namespace BlogDownLoad
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class frmLoading : Form
    {
        private IContainer components = null;

        private PictureBox picLoading;

        public frmLoading()
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.picLoading = new PictureBox();
            ((ISupportInitialize) this.picLoading).BeginInit();
            base.SuspendLayout();
            this.picLoading.Image = BlogDownLoad.Properties.Resources.face;
            this.picLoading.Location = new Point(-1, 3);
            this.picLoading.Name = "picLoading";
            this.picLoading.Size = new Size(0x10c, 0xed);
            this.picLoading.SizeMode = PictureBoxSizeMode.StretchImage;
            this.picLoading.TabIndex = 0;
            this.picLoading.TabStop = false;
            this.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(0x10b, 0xef);
            base.Controls.Add(this.picLoading);
            base.FormBorderStyle = FormBorderStyle.None;
            base.Name = "frmLoading";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "请等待……";
            base.TopMost = true;
            ((ISupportInitialize) this.picLoading).EndInit();
            base.ResumeLayout(false);
        }
    }
}
