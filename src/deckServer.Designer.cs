namespace TCPtest
{
    partial class deckServer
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
            this.label1 = new System.Windows.Forms.Label();
            this.decklabel = new System.Windows.Forms.Label();
            this.shuffbutton = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.activelabel = new System.Windows.Forms.Label();
            this.startButton = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.sumlabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(238, 90);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(35, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "label1";
            // 
            // decklabel
            // 
            this.decklabel.AutoSize = true;
            this.decklabel.Location = new System.Drawing.Point(10, 44);
            this.decklabel.Name = "decklabel";
            this.decklabel.Size = new System.Drawing.Size(53, 13);
            this.decklabel.TabIndex = 1;
            this.decklabel.Text = "decklabel";
            // 
            // shuffbutton
            // 
            this.shuffbutton.Location = new System.Drawing.Point(12, 19);
            this.shuffbutton.Name = "shuffbutton";
            this.shuffbutton.Size = new System.Drawing.Size(73, 22);
            this.shuffbutton.TabIndex = 2;
            this.shuffbutton.Text = "Shuffle";
            this.shuffbutton.UseVisualStyleBackColor = true;
            this.shuffbutton.Click += new System.EventHandler(this.shuffbutton_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(238, 65);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(99, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Connected Players:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(116, 65);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(72, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Active Player:";
            // 
            // activelabel
            // 
            this.activelabel.AutoSize = true;
            this.activelabel.Location = new System.Drawing.Point(116, 90);
            this.activelabel.Name = "activelabel";
            this.activelabel.Size = new System.Drawing.Size(0, 13);
            this.activelabel.TabIndex = 5;
            // 
            // startButton
            // 
            this.startButton.Location = new System.Drawing.Point(206, 18);
            this.startButton.Name = "startButton";
            this.startButton.Size = new System.Drawing.Size(183, 22);
            this.startButton.TabIndex = 6;
            this.startButton.Text = "Start Game";
            this.startButton.UseVisualStyleBackColor = true;
            this.startButton.Click += new System.EventHandler(this.startButton_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(371, 62);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(68, 13);
            this.label4.TabIndex = 7;
            this.label4.Text = "Player Sums:";
            // 
            // sumlabel
            // 
            this.sumlabel.AutoSize = true;
            this.sumlabel.Location = new System.Drawing.Point(371, 90);
            this.sumlabel.Name = "sumlabel";
            this.sumlabel.Size = new System.Drawing.Size(48, 13);
            this.sumlabel.TabIndex = 8;
            this.sumlabel.Text = "sumlabel";
            // 
            // deckServer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(469, 552);
            this.Controls.Add(this.sumlabel);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.startButton);
            this.Controls.Add(this.activelabel);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.shuffbutton);
            this.Controls.Add(this.decklabel);
            this.Controls.Add(this.label1);
            this.Name = "deckServer";
            this.Text = "deckServer";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label decklabel;
        private System.Windows.Forms.Button shuffbutton;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label activelabel;
        private System.Windows.Forms.Button startButton;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label sumlabel;
    }
}
