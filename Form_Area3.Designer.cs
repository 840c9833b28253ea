namespace QUALETRO
{
    partial class Form_Area3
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
            this.listView_Area3 = new System.Windows.Forms.ListView();
            this.SuspendLayout();
            // 
            // listView_Area3
            // 
            this.listView_Area3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView_Area3.FullRowSelect = true;
            this.listView_Area3.GridLines = true;
            this.listView_Area3.Name = "listView_Area3";
            this.listView_Area3.View = System.Windows.Forms.View.Details;
            // 
            // Form_Area3
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(420, 400);
            this.Controls.Add(this.listView_Area3);
            this.Name = "Form_Area3";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListView listView_Area3;
    }
}
