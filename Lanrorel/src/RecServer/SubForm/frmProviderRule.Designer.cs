namespace Lanrorel.RecServer.SubForm
{
    partial class frmProviderRule
    {
        /// <summary>
        /// Variável de designer necessária.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpar os recursos que estão sendo usados.
        /// </summary>
        /// <param name="disposing">true se for necessário descartar os recursos gerenciados; caso contrário, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código gerado pelo Windows Form Designer

        /// <summary>
        /// Método necessário para suporte ao Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmProviderRule));
            this.txtOPOld = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtOPNew = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.btOK = new System.Windows.Forms.Button();
            this.btCancell = new System.Windows.Forms.Button();
            this.chPlanoSrc = new System.Windows.Forms.CheckBox();
            this.chPlanoDst = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // txtOPOld
            // 
            this.txtOPOld.Location = new System.Drawing.Point(15, 33);
            this.txtOPOld.MaxLength = 2;
            this.txtOPOld.Name = "txtOPOld";
            this.txtOPOld.Size = new System.Drawing.Size(100, 20);
            this.txtOPOld.TabIndex = 0;
            this.txtOPOld.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtOPOld_KeyPress);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(40, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(50, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Substituir";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(121, 36);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(19, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "-->";
            // 
            // txtOPNew
            // 
            this.txtOPNew.Location = new System.Drawing.Point(146, 33);
            this.txtOPNew.MaxLength = 2;
            this.txtOPNew.Name = "txtOPNew";
            this.txtOPNew.Size = new System.Drawing.Size(100, 20);
            this.txtOPNew.TabIndex = 2;
            this.txtOPNew.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtOPNew_KeyPress);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(185, 17);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(23, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Por";
            // 
            // btOK
            // 
            this.btOK.Location = new System.Drawing.Point(93, 90);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(75, 23);
            this.btOK.TabIndex = 4;
            this.btOK.Text = "OK";
            this.btOK.UseVisualStyleBackColor = true;
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // btCancell
            // 
            this.btCancell.Location = new System.Drawing.Point(179, 90);
            this.btCancell.Name = "btCancell";
            this.btCancell.Size = new System.Drawing.Size(75, 23);
            this.btCancell.TabIndex = 5;
            this.btCancell.Text = "Cancelar";
            this.btCancell.UseVisualStyleBackColor = true;
            this.btCancell.Click += new System.EventHandler(this.btCancell_Click);
            // 
            // chPlanoSrc
            // 
            this.chPlanoSrc.AutoSize = true;
            this.chPlanoSrc.Location = new System.Drawing.Point(15, 59);
            this.chPlanoSrc.Name = "chPlanoSrc";
            this.chPlanoSrc.Size = new System.Drawing.Size(53, 17);
            this.chPlanoSrc.TabIndex = 1;
            this.chPlanoSrc.Text = "Plano";
            this.chPlanoSrc.UseVisualStyleBackColor = true;
            // 
            // chPlanoDst
            // 
            this.chPlanoDst.AutoSize = true;
            this.chPlanoDst.Location = new System.Drawing.Point(146, 59);
            this.chPlanoDst.Name = "chPlanoDst";
            this.chPlanoDst.Size = new System.Drawing.Size(53, 17);
            this.chPlanoDst.TabIndex = 3;
            this.chPlanoDst.Text = "Plano";
            this.chPlanoDst.UseVisualStyleBackColor = true;
            // 
            // frmProviderRule
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(266, 125);
            this.ControlBox = false;
            this.Controls.Add(this.chPlanoDst);
            this.Controls.Add(this.chPlanoSrc);
            this.Controls.Add(this.btCancell);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtOPNew);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtOPOld);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "frmProviderRule";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Regra de Substituição";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmProviderRule_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox txtOPOld;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtOPNew;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btOK;
        private System.Windows.Forms.Button btCancell;
        private System.Windows.Forms.CheckBox chPlanoSrc;
        private System.Windows.Forms.CheckBox chPlanoDst;
    }
}
