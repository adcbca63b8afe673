namespace TCPtest
{
    partial class Launch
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
            this.servbutton = new System.Windows.Forms.Button();
            this.clientbutton = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // servbutton
            // 
            this.servbutton.Location = new System.Drawing.Point(10, 12);
            this.servbutton.Name = "servbutton";
            this.servbutton.Size = new System.Drawing.Size(71, 26);
            this.servbutton.TabIndex = 0;
            this.servbutton.Text = "Start Server";
            this.servbutton.UseVisualStyleBackColor = true;
            this.servbutton.Click += new System.EventHandler(this.servbutton_Click);
            // 
            // clientbutton
            // 
            this.clientbutton.Location = new System.Drawing.Point(87, 12);
            this.clientbutton.Name = "clientbutton";
            this.clientbutton.Size = new System.Drawing.Size(78, 26);
            this.clientbutton.TabIndex = 1;
            this.clientbutton.Text = "Start Client";
            this.clientbutton.UseVisualStyleBackColor = true;
            this.clientbutton.Click += new System.EventHandler(this.clientbutton_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(171, 12);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(94, 26);
            this.button1.TabIndex = 2;
            this.button1.Text = "Start AI Client";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // Launch
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(274, 46);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.clientbutton);
            this.Controls.Add(this.servbutton);
            this.Name = "Launch";
            this.Text = "Launch";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button servbutton;
        private System.Windows.Forms.Button clientbutton;
        private System.Windows.Forms.Button button1;
    }
}
