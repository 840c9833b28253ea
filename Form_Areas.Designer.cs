namespace QUALETRO
{
    partial class Form_Areas
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.listView_Areas = new System.Windows.Forms.ListView();
            this.SuspendLayout();
            // 
            // listView_Areas
            // 
            this.listView_Areas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView_Areas.FullRowSelect = true;
            this.listView_Areas.GridLines = true;
            this.listView_Areas.Name = "listView_Areas";
            this.listView_Areas.View = System.Windows.Forms.View.Details;
            // 
            // Form_Areas
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(420, 400);
            this.Controls.Add(this.listView_Areas);
            this.Name = "Form_Areas";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListView listView_Areas;
    }
}
