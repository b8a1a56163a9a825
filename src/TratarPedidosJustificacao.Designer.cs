using Gizmox.WebGUI.Common.Resources;
using Gizmox.WebGUI.Forms;
using System;
using System.ComponentModel;
using System.Drawing;

namespace PedidosJustificacaoFaltas
{
    partial class TratarPedidosJustificacao
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            this.DGFalta = new DataGridView();
            this.dgtData = new DataGridViewTextBoxColumn();
            this.dgtDisciplina = new DataGridViewTextBoxColumn();
            this.dgtMotivo = new DataGridViewComboBoxColumn();
            this.label1 = new Label();
            this.txtRazao = new TextBox();
            this.txtMotivo = new TextBox();
            this.label2 = new Label();
            this.cmbMotivo = new ComboBox();
            this.label3 = new Label();
            this.btGravar = new Button();
            this.panel1 = new Panel();
            this.pnlMotivo = new Panel();
            this.panel2 = new Panel();
            this.panel3 = new Panel();
            this.panel9 = new Panel();
            this.btAnexos = new Button();
            this.lblAnexos = new Label();
            this.pnlRazao = new Panel();
            this.panel4 = new Panel();
            this.label4 = new Label();
            this.panel5 = new Panel();
            this.panel7 = new Panel();
            this.panel8 = new Panel();
            this.ckbMostrarProcessados = new CheckBox();
            this.label5 = new Label();
            this.cmbPedidos = new ComboBox();
            this.toolTip1 = new ToolTip();
            this.clientStorage1 = new Gizmox.WebGUI.Forms.Client.ClientStorage();
            ((System.ComponentModel.ISupportInitialize)(this.DGFalta)).BeginInit();
            this.panel1.SuspendLayout();
            this.pnlMotivo.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel9.SuspendLayout();
            this.pnlRazao.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel7.SuspendLayout();
            this.panel8.SuspendLayout();
            this.SuspendLayout();
            // 
            // DGFalta
            // 
            this.DGFalta.AllowDrag = false;
            this.DGFalta.AllowUserToAddRows = false;
            this.DGFalta.AllowUserToDeleteRows = false;
            this.DGFalta.AllowUserToResizeColumns = false;
            this.DGFalta.AllowUserToResizeRows = false;
            this.DGFalta.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DGFalta.Columns.AddRange(new DataGridViewColumn[] {
            this.dgtData,
            this.dgtDisciplina,
            this.dgtMotivo});
            this.DGFalta.CustomTemplate = "TemporarioNovoStyle";
            this.DGFalta.Dock = DockStyle.Fill;
            this.DGFalta.Location = new Point(5, 38);
            this.DGFalta.Name = "DGFalta";
            this.DGFalta.RowTemplate.DefaultCellStyle.FormatProvider = new System.Globalization.CultureInfo("pt-PT");
            this.DGFalta.Size = new Size(554, 218);
            this.DGFalta.TabIndex = 0;
            this.DGFalta.CellValueChanged += new DataGridViewCellEventHandler(this.DGFalta_CellValueChanged);
            // 
            // dgtData
            // 
            this.dgtData.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgtData.HeaderText = "Data/Hora";
            this.dgtData.Name = "dgtData";
            this.dgtData.ReadOnly = true;
            this.dgtData.Width = 110;
            // 
            // dgtDisciplina
            // 
            this.dgtDisciplina.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.dgtDisciplina.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgtDisciplina.HeaderText = "Disciplina/Atividade";
            this.dgtDisciplina.Name = "dgtDisciplina";
            this.dgtDisciplina.ReadOnly = true;
            // 
            // dgtMotivo
            // 
            this.dgtMotivo.AutoComplete = false;
            this.dgtMotivo.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.dgtMotivo.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgtMotivo.DisplayStyleForCurrentCellOnly = true;
            this.dgtMotivo.HeaderText = "Motivo da justificação";
            this.dgtMotivo.Name = "dgtMotivo";
            // 
            // label1
            // 
            this.label1.CustomTemplate = "LegendasCEduPergunta";
            this.label1.Dock = DockStyle.Left;
            this.label1.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(323, 29);
            this.label1.TabIndex = 1;
            this.label1.Text = "Motivo apresentado pelo encarregado de educação";
            this.label1.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // txtRazao
            // 
            this.txtRazao.AllowDrag = false;
            this.txtRazao.CustomTemplate = "TemporarioTextBox";
            this.txtRazao.Dock = DockStyle.Fill;
            this.txtRazao.Location = new Point(5, 30);
            this.txtRazao.Multiline = true;
            this.txtRazao.Name = "txtRazao";
            this.txtRazao.ScrollBars = ScrollBars.Vertical;
            this.txtRazao.Size = new Size(990, 47);
            this.txtRazao.TabIndex = 2;
            // 
            // txtMotivo
            // 
            this.txtMotivo.AllowDrag = false;
            this.txtMotivo.CustomTemplate = "TemporarioTextBox";
            this.txtMotivo.Dock = DockStyle.Fill;
            this.txtMotivo.Location = new Point(0, 29);
            this.txtMotivo.Multiline = true;
            this.txtMotivo.Name = "txtMotivo";
            this.txtMotivo.ReadOnly = true;
            this.txtMotivo.ScrollBars = ScrollBars.Vertical;
            this.txtMotivo.Size = new Size(426, 222);
            this.txtMotivo.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.CustomTemplate = "LegendasCEduPergunta";
            this.label2.Dock = DockStyle.Left;
            this.label2.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new Point(5, 0);
            this.label2.Name = "label2";
            this.label2.Size = new Size(143, 25);
            this.label2.TabIndex = 1;
            this.label2.Text = "Razão do indeferimento";
            this.label2.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // cmbMotivo
            // 
            this.cmbMotivo.AllowDrag = false;
            this.cmbMotivo.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.cmbMotivo.CustomTemplate = "TemporarioComboBox";
            this.cmbMotivo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbMotivo.FormattingEnabled = true;
            this.cmbMotivo.Location = new Point(338, 5);
            this.cmbMotivo.Name = "cmbMotivo";
            this.cmbMotivo.Size = new Size(216, 21);
            this.cmbMotivo.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.label3.Location = new Point(133, 5);
            this.label3.Name = "label3";
            this.label3.Size = new Size(199, 19);
            this.label3.TabIndex = 1;
            this.label3.Text = "Motivo da justificação";
            this.label3.TextAlign = ContentAlignment.MiddleRight;
            // 
            // btGravar
            // 
            this.btGravar.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btGravar.BackColor = Color.White;
            this.btGravar.CustomTemplate = "BtGravarGrandeInativo";
            this.btGravar.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btGravar.ForeColor = Color.Blue;
            this.btGravar.Location = new Point(923, 7);
            this.btGravar.Margin = new Padding(0, 1, 0, 1);
            this.btGravar.Name = "btGravar";
            this.btGravar.Size = new Size(72, 29);
            this.btGravar.TabIndex = 0;
            this.btGravar.Text = "G";
            this.btGravar.Click += new EventHandler(this.btGravar_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.DGFalta);
            this.panel1.Controls.Add(this.pnlMotivo);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.DockPadding.All = 5;
            this.panel1.Location = new Point(436, 0);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new Padding(5);
            this.panel1.Size = new Size(564, 261);
            this.panel1.TabIndex = 4;
            // 
            // pnlMotivo
            // 
            this.pnlMotivo.Controls.Add(this.label3);
            this.pnlMotivo.Controls.Add(this.cmbMotivo);
            this.pnlMotivo.Dock = DockStyle.Top;
            this.pnlMotivo.Location = new Point(5, 5);
            this.pnlMotivo.Name = "pnlMotivo";
            this.pnlMotivo.Size = new Size(554, 33);
            this.pnlMotivo.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.panel3);
            this.panel2.Dock = DockStyle.Left;
            this.panel2.DockPadding.All = 5;
            this.panel2.Location = new Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Padding = new Padding(5);
            this.panel2.Size = new Size(436, 261);
            this.panel2.TabIndex = 4;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.txtMotivo);
            this.panel3.Controls.Add(this.panel9);
            this.panel3.Dock = DockStyle.Fill;
            this.panel3.Location = new Point(5, 5);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(426, 251);
            this.panel3.TabIndex = 4;
            // 
            // panel9
            // 
            this.panel9.Controls.Add(this.label1);
            this.panel9.Controls.Add(this.btAnexos);
            this.panel9.Controls.Add(this.lblAnexos);
            this.panel9.Dock = DockStyle.Top;
            this.panel9.Location = new Point(0, 0);
            this.panel9.Name = "panel9";
            this.panel9.Size = new Size(426, 29);
            this.panel9.TabIndex = 5;
            // 
            // btAnexos
            // 
            this.btAnexos.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btAnexos.CustomTemplate = "BtAnexar_Style";
            this.btAnexos.Location = new Point(401, 3);
            this.btAnexos.Name = "btAnexos";
            this.btAnexos.Size = new Size(25, 23);
            this.btAnexos.TabIndex = 3;
            this.btAnexos.Text = "button1";
            this.toolTip1.SetToolTip(this.btAnexos, "Descarregar anexos");
            this.btAnexos.Click += new EventHandler(this.btAnexos_Click);
            // 
            // lblAnexos
            // 
            this.lblAnexos.Dock = DockStyle.Right;
            this.lblAnexos.ForeColor = Color.Red;
            this.lblAnexos.Location = new Point(344, 0);
            this.lblAnexos.Name = "lblAnexos";
            this.lblAnexos.Size = new Size(82, 29);
            this.lblAnexos.TabIndex = 1;
            this.lblAnexos.Text = "Sem anexos";
            this.lblAnexos.TextAlign = ContentAlignment.MiddleRight;
            this.lblAnexos.Visible = false;
            // 
            // pnlRazao
            // 
            this.pnlRazao.Controls.Add(this.txtRazao);
            this.pnlRazao.Controls.Add(this.panel4);
            this.pnlRazao.Dock = DockStyle.Bottom;
            this.pnlRazao.DockPadding.All = 5;
            this.pnlRazao.Location = new Point(0, 292);
            this.pnlRazao.Name = "pnlRazao";
            this.pnlRazao.Padding = new Padding(5);
            this.pnlRazao.Size = new Size(1000, 82);
            this.pnlRazao.TabIndex = 4;
            // 
            // panel4
            // 
            this.panel4.BackColor = Color.FromArgb(((int)(((byte)(183)))), ((int)(((byte)(183)))), ((int)(((byte)(183)))));
            this.panel4.Controls.Add(this.label4);
            this.panel4.Controls.Add(this.label2);
            this.panel4.Dock = DockStyle.Top;
            this.panel4.DockPadding.Left = 5;
            this.panel4.Location = new Point(5, 5);
            this.panel4.Name = "panel4";
            this.panel4.Padding = new Padding(5, 0, 0, 0);
            this.panel4.Size = new Size(990, 25);
            this.panel4.TabIndex = 4;
            // 
            // label4
            // 
            this.label4.CustomTemplate = "already_styled";
            this.label4.Dock = DockStyle.Left;
            this.label4.Location = new Point(148, 0);
            this.label4.Name = "label4";
            this.label4.Size = new Size(300, 25);
            this.label4.TabIndex = 1;
            this.label4.Text = "(texto a enviar ao encarregado de educação)";
            this.label4.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.btGravar);
            this.panel5.Dock = DockStyle.Bottom;
            this.panel5.Location = new Point(0, 374);
            this.panel5.Name = "panel5";
            this.panel5.Size = new Size(1000, 42);
            this.panel5.TabIndex = 4;
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.panel1);
            this.panel7.Controls.Add(this.panel2);
            this.panel7.Dock = DockStyle.Fill;
            this.panel7.Location = new Point(0, 31);
            this.panel7.Name = "panel7";
            this.panel7.Size = new Size(1000, 261);
            this.panel7.TabIndex = 5;
            // 
            // panel8
            // 
            this.panel8.BackColor = Color.FromArgb(((int)(((byte)(183)))), ((int)(((byte)(183)))), ((int)(((byte)(183)))));
            this.panel8.BorderColor = new BorderColor(Color.Black);
            this.panel8.Controls.Add(this.ckbMostrarProcessados);
            this.panel8.Controls.Add(this.label5);
            this.panel8.Controls.Add(this.cmbPedidos);
            this.panel8.Dock = DockStyle.Top;
            this.panel8.DockPadding.Left = 5;
            this.panel8.Location = new Point(0, 0);
            this.panel8.Name = "panel8";
            this.panel8.Padding = new Padding(5, 0, 0, 0);
            this.panel8.Size = new Size(1000, 31);
            this.panel8.TabIndex = 6;
            // 
            // ckbMostrarProcessados
            // 
            this.ckbMostrarProcessados.CustomTemplate = "already_styled";
            this.ckbMostrarProcessados.Dock = DockStyle.Right;
            this.ckbMostrarProcessados.Location = new Point(804, 0);
            this.ckbMostrarProcessados.Name = "ckbMostrarProcessados";
            this.ckbMostrarProcessados.Size = new Size(196, 31);
            this.ckbMostrarProcessados.TabIndex = 4;
            this.ckbMostrarProcessados.Text = "Mostrar pedidos processados";
            this.ckbMostrarProcessados.CheckedChanged += new EventHandler(this.ckbMostrarProcessados_CheckedChanged);
            // 
            // label5
            // 
            this.label5.CustomTemplate = "LegendasCEduPergunta";
            this.label5.Dock = DockStyle.Left;
            this.label5.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new Point(5, 0);
            this.label5.Name = "label5";
            this.label5.Size = new Size(57, 31);
            this.label5.TabIndex = 1;
            this.label5.Text = "Pedido";
            this.label5.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // cmbPedidos
            // 
            this.cmbPedidos.AllowDrag = false;
            this.cmbPedidos.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
            | AnchorStyles.Right)));
            this.cmbPedidos.CustomTemplate = "TemporarioComboBox";
            this.cmbPedidos.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbPedidos.FormattingEnabled = true;
            this.cmbPedidos.Location = new Point(62, 5);
            this.cmbPedidos.Name = "cmbPedidos";
            this.cmbPedidos.Size = new Size(682, 21);
            this.cmbPedidos.TabIndex = 3;
            // 
            // clientStorage1
            // 
            this.clientStorage1.Description = "";
            this.clientStorage1.MajorVersion = ((ushort)(1));
            this.clientStorage1.MinorVersion = ((ushort)(0));
            // 
            // TratarPedidosJustificacao
            // 
            this.BorderColor = new BorderColor(Color.FromArgb(((int)(((byte)(183)))), ((int)(((byte)(183)))), ((int)(((byte)(183))))));
            this.BorderStyle = BorderStyle.FixedSingle;
            this.Controls.Add(this.panel7);
            this.Controls.Add(this.pnlRazao);
            this.Controls.Add(this.panel5);
            this.Controls.Add(this.panel8);
            this.Size = new Size(1000, 416);
            this.Text = "TratarPedidosJustificacao";
            this.Load += new EventHandler(this.TratarPedidosJustificacao_Load);
            ((System.ComponentModel.ISupportInitialize)(this.DGFalta)).EndInit();
            this.panel1.ResumeLayout(false);
            this.pnlMotivo.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel9.ResumeLayout(false);
            this.pnlRazao.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            this.panel8.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DataGridView DGFalta;
        private Label label1;
        private TextBox txtRazao;
        private TextBox txtMotivo;
        private Label label2;
        private ComboBox cmbMotivo;
        private Label label3;
        private Button btGravar;
        private Panel panel1;
        private Panel panel2;
        private Panel pnlRazao;
        private DataGridViewTextBoxColumn dgtData;
        private DataGridViewTextBoxColumn dgtDisciplina;
        private DataGridViewComboBoxColumn dgtMotivo;
        private Panel pnlMotivo;
        private Panel panel4;
        private Label label4;
        private Panel panel5;
        private Panel panel7;
        private Panel panel8;
        private Label label5;
        private ComboBox cmbPedidos;
        private Button btAnexos;
        private CheckBox ckbMostrarProcessados;
        private Panel panel3;
        private Panel panel9;
        private ToolTip toolTip1;
        private Label lblAnexos;
        private Gizmox.WebGUI.Forms.Client.ClientStorage clientStorage1;
    }
}
