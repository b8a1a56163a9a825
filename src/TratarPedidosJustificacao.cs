/*
 * A control for reviewing a class's absence justification requests. cmbPedidos lists the requests
 * from the view model. Choosing one fills the parent's reason, the attachments and a grid of its
 * absences, each with a justification motive. Saving sends the chosen motives and any refusal
 * reason back through the view model. Populate must run before the handlers that use vm, and both
 * combo boxes have their handlers detached while they are rebound.
 */
using Gizmox.WebGUI.Common;
using InovarDal.IdentOrmModel;
using InovarMais.Core.Web;
using PedidosJustificacaoFaltas.DTOs;
using System;
using System.Collections.Generic;
using System.Linq;
using InovarMais.Core.Shared;
using InovarMais.Core.Extensions;
using Gizmox.WebGUI.Forms;
using InovarServices;
using InovarServices.DALDTOs;


namespace PedidosJustificacaoFaltas
{
    public partial class TratarPedidosJustificacao : UserControlBase
    {
        /// <summary>
        /// Replaced by each Populate call with a new view model for the given class, app, user and
        /// ip.
        /// </summary>
        private TratarPedidosJustificacaoVM vm;
        /// <summary>
        /// Load points this at the grid and the reason text box, with btGravar as the control that
        /// shows the unsaved state.
        /// </summary>
        private EnsinoBasico.WarningOnDirty dirtyWarning = new EnsinoBasico.WarningOnDirty();

        public TratarPedidosJustificacao()
        {
            InitializeComponent();
        }

        private void TratarPedidosJustificacao_Load(object sender, EventArgs e)
        {
            this.dirtyWarning.SetControlsToHandlerWhenDirty(new Control[] { DGFalta, txtRazao });
            this.dirtyWarning.SetWarningCostumeTemplate("AlertGravarGrande");
            this.dirtyWarning.SetWarningControl(btGravar, true);
        }

        public void Populate(int idTurma, AppItem app, string user, string ip)
        {
            // Warnings stay off while the data is rebound and the save button's template is reset,
            // and are turned back on at the end.
            this.dirtyWarning.SetWarningsToEnableTo(false);
            this.dirtyWarning.SetOriginalWarningControlTemplate();
            this.vm = new TratarPedidosJustificacaoVM(idTurma, app, user, ip);
            Clean();
            TrataMotivos();
            PreenchePedidos();
            this.dirtyWarning.SetWarningsToEnableTo(true);
        }

        public void Populate(int idTurma, AppItem app, int idPedido, string user, string ip)
        {
            this.dirtyWarning.SetWarningsToEnableTo(false);
            this.dirtyWarning.SetOriginalWarningControlTemplate();
            this.vm = new TratarPedidosJustificacaoVM(idTurma, app, user, ip);
            // A request that is not among the loaded ones is loaded explicitly, so it is in the
            // pedidos source that PreenchePedidos binds below.
            if (!vm.VerificaSePedidoCarregado(idPedido))
            {
                this.vm.LoadPedidoEspecifico(idPedido);
            }
            Clean();
            TrataMotivos();
            PreenchePedidos();
            // Setting SelectedValue after PreenchePedidos has reattached its handler loads the
            // chosen request's details through cmbPedidos_SelectedValueChanged.
            this.ckbMostrarProcessados.Visible = false;
            cmbPedidos.SelectedValue = idPedido;
            cmbPedidos.Enabled = false; //Não se pode trocar para outra informação enquanto o parent não atualizar o pedido
            this.dirtyWarning.SetWarningsToEnableTo(true);
        }

        /// <summary>
        /// The motives table has Key and Value columns and feeds both the header combo and the grid
        /// column. Its handler is detached so binding does not push a motive into every row.
        /// </summary>
        private void TrataMotivos()
        {
            //Neutralizar evento
            this.cmbMotivo.SelectedValueChanged -= new System.EventHandler(this.cmbMotivo_SelectedValueChanged);

            System.Data.DataTable dt = vm.GetMotivosJustificacaoDataSource();

            // Each control gets its own copy of the table rather than sharing one instance.
            this.cmbMotivo.DataSource = dt.Copy();
            this.cmbMotivo.DisplayMember = "Value";
            this.cmbMotivo.ValueMember = "Key";
            ComboBoxExtensions.TrySetAutoDropDownWidth(cmbMotivo);

            //Resolver o que o spread não faz
            this.dgtMotivo.DataSource = dt.Copy();
            this.dgtMotivo.DisplayMember = "Value";
            this.dgtMotivo.ValueMember = "Key";
            // The grid column's drop-down takes the width computed for cmbMotivo just above.
            this.dgtMotivo.DropDownWidth = cmbMotivo.DropDownWidth;

            this.cmbMotivo.SelectedValueChanged += new System.EventHandler(this.cmbMotivo_SelectedValueChanged);
        }

        private void PreenchePedidos()
        {
            //Neutralizar evento
            this.cmbPedidos.SelectedValueChanged -= new System.EventHandler(this.cmbPedidos_SelectedValueChanged);

            this.cmbPedidos.DataSource = vm.GetPedidosDataSource();
            this.cmbPedidos.DisplayMember = "Value";
            this.cmbPedidos.ValueMember = "Key";

            this.cmbPedidos.SelectedValueChanged += new System.EventHandler(this.cmbPedidos_SelectedValueChanged);
        }

        /// <summary>
        /// Clears first, so a Key of 0 leaves an empty panel. btGravar_Click also calls this
        /// directly after saving to reload the shown request.
        /// </summary>
        private void cmbPedidos_SelectedValueChanged(object sender, EventArgs e)
        {
            Clean();

            int idPedido = (int)cmbPedidos.SelectedValue;
            if (idPedido == 0) return;

            vm.SetSelectedPedido(idPedido);

            PreencheInfo();
        }

        private void Clean()
        {
            this.txtMotivo.Text = "";
            this.txtRazao.Text = "";
            this.cmbMotivo.SelectedValue = 0;
            this.DGFalta.Rows.Clear();
            btAnexos.Visible = false;
            lblAnexos.Visible = false;
            btGravar.Visible = false;
        }



        /// <summary>
        /// Row Tags keep the absence objects, which btGravar_Click reads back. The reason panel
        /// shows only if the request already has a reason. Save, reason editing and grid editing
        /// are enabled only for Pendente requests.
        /// </summary>
        private void PreencheInfo()
        {
            PedidoJustificaoFaltas p = vm.GetSelectedPedido();

            this.txtRazao.Text = p.RazaoDT;
            this.txtMotivo.Text = p.MotivoEE;

            btAnexos.Visible = p.IdsAnexos != null && p.IdsAnexos.Any();
            // A null or empty attachment list shows the "Sem anexos" label instead of the download
            // button.
            lblAnexos.Visible = p.IdsAnexos == null || p.IdsAnexos.Any() == false;
            pnlRazao.Visible = string.IsNullOrEmpty(p.RazaoDT) == false;

            bool pedidoAtivo = p.Estado == (int)EstadoPedido.Pendente;

            btGravar.Visible = pedidoAtivo;
            txtRazao.Enabled = pedidoAtivo;
            DGFalta.ReadOnly = pedidoAtivo == false;

            DGFalta.Rows.Clear();

            //Fica ordenado por default pela informação que vem da Service
            foreach (PedidoJustificaoFaltas_Falta item in p.Faltas)
            {
                DGFalta.Rows.Add(item.Dia.To_ddmmyyyy_ZeroPadded() + " " + item.HoraInicio,
                                 DAL.Service.GetNomeDisciplinaApoioAtividade(item),
                                 item.IdMotivoPosProcessamento);

                DGFalta.Rows[DGFalta.Rows.Count - 1].Tag = item;
            }
        }

        /// <summary>
        /// Copies the chosen motive into every row. The control is marked dirty only when some row
        /// held a non-null, different value: rows with motives 3 and 3 and a selection of 5 set the
        /// flag, while rows already at 5 do not.
        /// </summary>
        private void cmbMotivo_SelectedValueChanged(object sender, EventArgs e)
        {
            bool changed = false;

            int idMotivo = (int)cmbMotivo.SelectedValue;
            foreach (DataGridViewRow dataGridViewRow in DGFalta.Rows)
            {
                if (dataGridViewRow.Cells[dgtMotivo.Index].Value != null && dataGridViewRow.Cells[dgtMotivo.Index].Value.Equals(idMotivo) == false)
                    changed = true;

                dataGridViewRow.Cells[dgtMotivo.Index].Value = idMotivo;
            }

            if (changed)
                this.dirtyWarning.IsInEditMode = true;
        }

        /// <summary>
        /// Reads the motive cell back into each row's Tag object. A save is refused when the reason
        /// panel is visible with empty text, or when any absence still has motive 0.
        /// </summary>
        private void btGravar_Click(object sender, EventArgs e)
        {
            if (vm.GetSelectedPedido() == null) return;

            List<PedidoJustificaoFaltas_Falta> faltasAtualizadas = new List<PedidoJustificaoFaltas_Falta>();
            foreach (DataGridViewRow r in DGFalta.Rows)
            {
                PedidoJustificaoFaltas_Falta falta = (PedidoJustificaoFaltas_Falta)r.Tag;
                falta.IdMotivoPosProcessamento = (int)r.Cells[dgtMotivo.Index].Value;
                faltasAtualizadas.Add(falta);
            }

            if (this.pnlRazao.Visible && string.IsNullOrEmpty(this.txtRazao.Text))
            {
                EnsinoBasico.MyMsg.W("Não preencheu a razão do indeferimento.");
                return;
            }

            if (faltasAtualizadas.Any(x => x.IdMotivoPosProcessamento == 0))
            {
                EnsinoBasico.MyMsg.W("Para cada uma das faltas deve ser selecionado um motivo para a sua justificação." + Environment.NewLine
                                   + "Para recusar a justificação e manter a falta injustificada, escolher 'Não aceitar'.");
                return;
            }

            vm.UpdatePedido(this.txtRazao.Text, faltasAtualizadas);
            // Reselecting the same request reloads its details, so a processed request shows as
            // read-only.
            cmbPedidos_SelectedValueChanged(cmbPedidos, null);
        }


        /// <summary>
        /// Switches the list between processed and pending requests, clearing the details first so
        /// none from the old list remain.
        /// </summary>
        private void ckbMostrarProcessados_CheckedChanged(object sender, EventArgs e)
        {
            Clean();
            vm.ReloadPedidos(this.ckbMostrarProcessados.Checked ? EstadoPedido.Processado : EstadoPedido.Pendente);
            PreenchePedidos();
        }

        /// <summary>
        /// The refusal reason panel shows as soon as any row holds NAOACEITAR_KEY. For example,
        /// three rows with one set to that key make it visible, and changing that row back hides
        /// it.
        /// </summary>
        private void DGFalta_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            bool mostrarRazao = false;

            foreach (DataGridViewRow dataGridViewRow in DGFalta.Rows)
                if ((int)dataGridViewRow.Cells[dgtMotivo.Index].Value == TratarPedidosJustificacaoVM.NAOACEITAR_KEY)
                    mostrarRazao = true;

            pnlRazao.Visible = mostrarRazao;
        }

        /// <summary>
        /// Each attachment id is fetched from the files service and sent to the client as its own
        /// file download.
        /// </summary>
        private void btAnexos_Click(object sender, EventArgs e)
        {
            PedidoJustificaoFaltas pedido = this.vm.GetSelectedPedido();
            if (pedido == null) return;

            foreach (var idFile in pedido.IdsAnexos)
            {
                Ficheiro ficheiro = InovarServices.GLOBAL_.FilesService.GetFile(idFile);
                SendFile(ficheiro.File, ficheiro.Nome, DownloadContentType.File);
            }
        }
    }
}
