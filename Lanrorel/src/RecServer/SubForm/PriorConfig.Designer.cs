namespace Lanrorel.RecServer.SubForm
{
    partial class PriorConfig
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PriorConfig));
            this.btMoveDown = new System.Windows.Forms.Button();
            this.btMoveUp = new System.Windows.Forms.Button();
            this.fpOcupacaoOperadora = new System.Windows.Forms.FlowLayoutPanel();
            this.listOpPrior = new System.Windows.Forms.ListBox();
            this.btSave = new System.Windows.Forms.Button();
            this.btCancell = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.listExcludePriority = new System.Windows.Forms.ListBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btExclude = new System.Windows.Forms.Button();
            this.btInclude = new System.Windows.Forms.Button();
            this.chOverflowProv = new System.Windows.Forms.CheckBox();
            this.chOverflowIntra = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // btMoveDown
            // 
            this.btMoveDown.Location = new System.Drawing.Point(326, 92);
            this.btMoveDown.Name = "btMoveDown";
            this.btMoveDown.Size = new System.Drawing.Size(29, 23);
            this.btMoveDown.TabIndex = 5;
            this.btMoveDown.Text = "↓";
            this.btMoveDown.UseVisualStyleBackColor = true;
            this.btMoveDown.Click += new System.EventHandler(this.btMoveDown_Click);
            // 
            // btMoveUp
            // 
            this.btMoveUp.Location = new System.Drawing.Point(326, 63);
            this.btMoveUp.Name = "btMoveUp";
            this.btMoveUp.Size = new System.Drawing.Size(29, 23);
            this.btMoveUp.TabIndex = 4;
            this.btMoveUp.Text = "↑";
            this.btMoveUp.UseVisualStyleBackColor = true;
            this.btMoveUp.Click += new System.EventHandler(this.btMoveUp_Click);
            // 
            // fpOcupacaoOperadora
            // 
            this.fpOcupacaoOperadora.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.fpOcupacaoOperadora.Location = new System.Drawing.Point(29, 292);
            this.fpOcupacaoOperadora.Name = "fpOcupacaoOperadora";
            this.fpOcupacaoOperadora.Size = new System.Drawing.Size(290, 37);
            this.fpOcupacaoOperadora.TabIndex = 51;
            // 
            // listOpPrior
            // 
            this.listOpPrior.FormattingEnabled = true;
            this.listOpPrior.Location = new System.Drawing.Point(200, 34);
            this.listOpPrior.Name = "listOpPrior";
            this.listOpPrior.Size = new System.Drawing.Size(120, 121);
            this.listOpPrior.TabIndex = 2;
            this.listOpPrior.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listOpPrior_KeyDown);
            // 
            // btSave
            // 
            this.btSave.Location = new System.Drawing.Point(182, 249);
            this.btSave.Name = "btSave";
            this.btSave.Size = new System.Drawing.Size(75, 23);
            this.btSave.TabIndex = 8;
            this.btSave.Text = "Salvar";
            this.btSave.UseVisualStyleBackColor = true;
            this.btSave.Click += new System.EventHandler(this.btSave_Click);
            // 
            // btCancell
            // 
            this.btCancell.Location = new System.Drawing.Point(268, 249);
            this.btCancell.Name = "btCancell";
            this.btCancell.Size = new System.Drawing.Size(75, 23);
            this.btCancell.TabIndex = 9;
            this.btCancell.Text = "Cancelar";
            this.btCancell.UseVisualStyleBackColor = true;
            this.btCancell.Click += new System.EventHandler(this.btCancell_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(226, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(54, 13);
            this.label1.TabIndex = 54;
            this.label1.Text = "Prioridade";
            // 
            // listExcludePriority
            // 
            this.listExcludePriority.FormattingEnabled = true;
            this.listExcludePriority.Location = new System.Drawing.Point(24, 34);
            this.listExcludePriority.Name = "listExcludePriority";
            this.listExcludePriority.Size = new System.Drawing.Size(120, 121);
            this.listExcludePriority.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(24, 18);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(112, 13);
            this.label2.TabIndex = 56;
            this.label2.Text = "Excluir das prioridades";
            // 
            // btExclude
            // 
            this.btExclude.Location = new System.Drawing.Point(154, 101);
            this.btExclude.Name = "btExclude";
            this.btExclude.Size = new System.Drawing.Size(35, 23);
            this.btExclude.TabIndex = 3;
            this.btExclude.Text = "←";
            this.btExclude.UseVisualStyleBackColor = true;
            this.btExclude.Click += new System.EventHandler(this.btExclude_Click);
            // 
            // btInclude
            // 
            this.btInclude.Location = new System.Drawing.Point(154, 63);
            this.btInclude.Name = "btInclude";
            this.btInclude.Size = new System.Drawing.Size(35, 23);
            this.btInclude.TabIndex = 1;
            this.btInclude.Text = "→";
            this.btInclude.UseVisualStyleBackColor = true;
            this.btInclude.Click += new System.EventHandler(this.btInclude_Click);
            // 
            // chOverflowProv
            // 
            this.chOverflowProv.AutoSize = true;
            this.chOverflowProv.Location = new System.Drawing.Point(15, 208);
            this.chOverflowProv.Name = "chOverflowProv";
            this.chOverflowProv.Size = new System.Drawing.Size(206, 17);
            this.chOverflowProv.TabIndex = 7;
            this.chOverflowProv.Text = "Habilitar Transbordo entre Operadoras";
            this.chOverflowProv.UseVisualStyleBackColor = true;
            // 
            // chOverflowIntra
            // 
            this.chOverflowIntra.AutoSize = true;
            this.chOverflowIntra.Location = new System.Drawing.Point(15, 185);
            this.chOverflowIntra.Name = "chOverflowIntra";
            this.chOverflowIntra.Size = new System.Drawing.Size(174, 17);
            this.chOverflowIntra.TabIndex = 6;
            this.chOverflowIntra.Text = "Habilitar Transbordo Intra-Rede";
            this.chOverflowIntra.UseVisualStyleBackColor = true;
            // 
            // PriorConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(374, 291);
            this.ControlBox = false;
            this.Controls.Add(this.btMoveUp);
            this.Controls.Add(this.btMoveDown);
            this.Controls.Add(this.listOpPrior);
            this.Controls.Add(this.chOverflowIntra);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.chOverflowProv);
            this.Controls.Add(this.btInclude);
            this.Controls.Add(this.btExclude);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.listExcludePriority);
            this.Controls.Add(this.btCancell);
            this.Controls.Add(this.btSave);
            this.Controls.Add(this.fpOcupacaoOperadora);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "PriorConfig";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Prioridade de Saída de Chamada";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PriorConfig_FormClosing);
            this.Load += new System.EventHandler(this.PriorConfig_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btMoveDown;
        private System.Windows.Forms.Button btMoveUp;
        private System.Windows.Forms.FlowLayoutPanel fpOcupacaoOperadora;
        private System.Windows.Forms.ListBox listOpPrior;
        private System.Windows.Forms.Button btSave;
        private System.Windows.Forms.Button btCancell;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ListBox listExcludePriority;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btExclude;
        private System.Windows.Forms.Button btInclude;
        private System.Windows.Forms.CheckBox chOverflowProv;
        private System.Windows.Forms.CheckBox chOverflowIntra;
    }
}
