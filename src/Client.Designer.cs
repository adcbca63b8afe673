namespace TCPtest
{
    partial class Client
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
            this.components = new System.ComponentModel.Container();
            this.label1 = new System.Windows.Forms.Label();
            this.hitbutton = new System.Windows.Forms.Button();
            this.holdbutton = new System.Windows.Forms.Button();
            this.handlabel = new System.Windows.Forms.Label();
            this.enemylabel = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(35, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "label1";
            // 
            // hitbutton
            // 
            this.hitbutton.Enabled = false;
            this.hitbutton.Location = new System.Drawing.Point(15, 40);
            this.hitbutton.Name = "hitbutton";
            this.hitbutton.Size = new System.Drawing.Size(71, 26);
            this.hitbutton.TabIndex = 1;
            this.hitbutton.Text = "Hit";
            this.hitbutton.UseVisualStyleBackColor = true;
            this.hitbutton.Click += new System.EventHandler(this.hitbutton_Click);
            // 
            // holdbutton
            // 
            this.holdbutton.Enabled = false;
            this.holdbutton.Location = new System.Drawing.Point(92, 40);
            this.holdbutton.Name = "holdbutton";
            this.holdbutton.Size = new System.Drawing.Size(71, 26);
            this.holdbutton.TabIndex = 2;
            this.holdbutton.Text = "Hold";
            this.holdbutton.UseVisualStyleBackColor = true;
            this.holdbutton.Click += new System.EventHandler(this.holdbutton_Click);
            // 
            // handlabel
            // 
            this.handlabel.AutoSize = true;
            this.handlabel.Location = new System.Drawing.Point(15, 80);
            this.handlabel.Name = "handlabel";
            this.handlabel.Size = new System.Drawing.Size(0, 13);
            this.handlabel.TabIndex = 3;
            // 
            // enemylabel
            // 
            this.enemylabel.AutoSize = true;
            this.enemylabel.Location = new System.Drawing.Point(150, 80);
            this.enemylabel.Name = "enemylabel";
            this.enemylabel.Size = new System.Drawing.Size(0, 13);
            this.enemylabel.TabIndex = 4;
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // Client
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(300, 400);
            this.Controls.Add(this.enemylabel);
            this.Controls.Add(this.handlabel);
            this.Controls.Add(this.holdbutton);
            this.Controls.Add(this.hitbutton);
            this.Controls.Add(this.label1);
            this.Name = "Client";
            this.Text = "Player";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button hitbutton;
        private System.Windows.Forms.Button holdbutton;
        private System.Windows.Forms.Label handlabel;
        private System.Windows.Forms.Label enemylabel;
        private System.Windows.Forms.Timer timer1;

    }
}
