/*
 * Loads the pending absence-justification requests of one class and the active justification
 * reasons, exposes them as Key/Value tables for selection lists, and processes one chosen request.
 * Callers pick a request with SetSelectedPedido, and UpdatePedido then works on that shared
 * current request. It marks the request processed and saves it, justifies each absence not marked
 * as refused, and saves a message built from the outcome. ReloadPedidos and LoadPedidoEspecifico
 * replace or extend the loaded list that selection searches.
 */
using InovarMais.Core.Extensions;
using InovarMais.Core.Shared;
using InovarDal;
using InovarDal.IdentOrmModel;
using InovarMais.Core;
using InovarServices;
using InovarServices.DALDTOs;
using InovarServices.EnsinoBasico;
using InovarServices.GLOBAL_;
using InovarProfissionalDAL.DAL;
using PedidosJustificacaoFaltas.DTOs;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace PedidosJustificacaoFaltas {

    public class TratarPedidosJustificacaoVM {
        private int myIdTurma;
        private AppItem myApp;
        private List<PedidoJustificaoFaltas> pedidos;
        /// <summary>
        /// Set by SetSelectedPedido; it stays null when the id is not in the loaded list, and
        /// UpdatePedido then does nothing.
        /// </summary>
        private PedidoJustificaoFaltas pedidoAtual;
        private List<DTOMotivoJustificacaoFalta> lMotivos;
        /// <summary>
        /// Sentinel key for the refuse option in the reason list; UpdatePedido justifies no absence
        /// carrying it and lists those absences as not justified in the message.
        /// </summary>
        public const int NAOACEITAR_KEY = 99999;
        /// <summary>
        /// Sentinel key for accepting without a reason; UpdatePedido turns it into reason 0 when
        /// justifying.
        /// </summary>
        private const int ACEITAR_KEY = 88888;
        private string myUser, myIP;

        public TratarPedidosJustificacaoVM(int idTurma, AppItem app, string user, string ip) {
            myIdTurma = idTurma;
            myApp = app;
            myUser = user;
            myIP = ip;
            // Only active reasons are kept; an empty result switches the reason list to its short
            // layout and makes UsaMotivos return false.
            var allMotivos = MotivoJustificacaoFaltasService.DaListaMotivos(false).ToList();
            this.lMotivos = allMotivos.FindAll(x => x.Activo);
            pedidos = DAL.Service.GetPedidos(idTurma, (int)app, (int)EstadoPedido.Pendente);
        }

        public void ReloadPedidos(EstadoPedido estado) {
            // Replaces the loaded list with requests in the given state for the same class and
            // application.
            pedidos = DAL.Service.GetPedidos(myIdTurma, (int)myApp, (int)estado);
        }

        public DataTable GetPedidosDataSource() {
            DataTable dt = new DataTable();
            dt.Columns.Add("Key", typeof(int));
            dt.Columns.Add("Value", typeof(string));
            dt.AcceptChanges();
            // Key 0 is the placeholder prompt and comes first; requests follow in date order, each
            // shown as its date, three spaces, then the student name.
            dt.Rows.Add(new object[] { 0, "<Selecionar pedido>" });
            foreach (var a in pedidos.OrderBy(x => x.Data)) {
                dt.Rows.Add(new object[] { a.Id, a.Data + "   " + a.NomeAluno });
            }
            return dt;
        }

        public void SetSelectedPedido(int idPedido) {
            this.pedidoAtual = pedidos.FirstOrDefault(x => x.Id == idPedido);
        }

        public PedidoJustificaoFaltas GetSelectedPedido() {
            return this.pedidoAtual;
        }

        public DataTable GetMotivosJustificacaoDataSource() {
            DataTable dt = new DataTable();
            dt.Columns.Add("Key", typeof(int));
            dt.Columns.Add("Value", typeof(string));
            dt.AcceptChanges();
            // With active reasons the list is a header, the reasons by their own keys, a second
            // header, then the accept and refuse sentinels; both headers share key 0. Without
            // active reasons it is just a prompt and the two sentinels.
            if (lMotivos.Any()) {
                dt.Rows.Add(new object[] { 0, "<Motivos configurados>" });
                foreach (var a in lMotivos) {
                    dt.Rows.Add(new object[] { a.PK_Motivo, a.Motivo });
                }
                dt.Rows.Add(new object[] { 0, "<Outras ações>" });
                dt.Rows.Add(new object[] { ACEITAR_KEY, "Aceitar (sem motivo)" });
                dt.Rows.Add(new object[] { NAOACEITAR_KEY, "Não aceitar (mantém-se a FI)" });
            }
            else {
                dt.Rows.Add(new object[] { 0, "<Selecionar motivo>" });
                dt.Rows.Add(new object[] { ACEITAR_KEY, "Aceitar" });
                dt.Rows.Add(new object[] { NAOACEITAR_KEY, "Não aceitar (mantém-se a FI)" });
            }
            return dt;
        }

        public bool UsaMotivos() {
            return this.lMotivos.Any();
        }

        /// <summary>
        /// razao is stored on the request and, when not empty, appended to the message. faltas
        /// replaces the request's absences, and each absence carries the chosen list key in
        /// IdMotivoPosProcessamento.
        /// </summary>
        public void UpdatePedido(string razao, List<PedidoJustificaoFaltas_Falta> faltas) {
            if (this.pedidoAtual == null) {
                return;
            }
            this.pedidoAtual.RazaoDT = razao;
            this.pedidoAtual.Faltas = faltas;
            this.pedidoAtual.Estado = (int)EstadoPedido.Processado;
            // The request is saved as processed before any absence is justified or the message is
            // saved.
            DAL.Service.SavePedido(this.pedidoAtual , "");

            //actualizar faltas do aluno
            var falService = new FaltasServiceNovoLayout();
            foreach (var fal in faltas) {
                if (fal.IdMotivoPosProcessamento == NAOACEITAR_KEY) {
                    continue;
                }

                //Se for faltar como justificadas
                bool faltarCom = false;
                // Accept maps to reason 0 and a configured reason keeps its own key. A key of 0 or
                // below, such as a header row, leaves the absence untouched. For example, 88888 is
                // justified with reason 0, while 0 is skipped.
                int motivo = fal.IdMotivoPosProcessamento == ACEITAR_KEY ? 0 : fal.IdMotivoPosProcessamento;
                if (fal.IdMotivoPosProcessamento > 0) { //Se escolheu uma das opções da tabela
                    faltarCom = true;
                }
                if (!faltarCom) {
                    continue;
                }


                // Absences tied to an extra activity are justified by student id through the
                // extra-activity service; all others go by enrolment, discipline and class.
                if (fal.IdAtividadeExtra > 0) {
                    i9.Services.AtividadesExtra.Services.FaltasService.JustificaFalta(pedidoAtual.IdAluno, fal.IdAtividadeExtra, fal.Dia, 
                        fal.HoraInicio, fal.HoraFim, motivo, this.myUser, this.myIP);
                } else {
                    falService.JustificaFalta(pedidoAtual.IdMatricula, fal.IdDisciplina,
                        fal.Dia, fal.HoraInicio, fal.HoraFim, (AppItem)this.pedidoAtual.Aplicacao, this.myUser, 
                        this.myIP, motivo, fal.GrupoApoio, fal.IdAtividadeProf, pedidoAtual.IdTurma);
                }
            }

            // enviar mensagem ao aluno da APP Consultas
            var mService = new MensagensAlunosService();
            var app = (AppItem)pedidoAtual.Aplicacao;
            // The school year and the sender both come from the request's class; the sender is
            // built from the class director's id.
            int idAnoL = AnoLetivoService.DaAnoLetivoDaTurma(pedidoAtual.IdTurma, app);
            int idDirector = TurmaService.GetIdDirectorTurma(app, pedidoAtual.IdTurma);
            var oEmissor = new MensagemAlunoAppEmissor(UtilizadoresService.GetIdUtilizador(idDirector), "", idDirector, "");
            MensagemAlunoAppDestinatario destinatario;
            // Recipient email and type are read from the professional MatriculaService for this
            // application and from the basic-education MatriculaService for any other.
            if (app == AppItem.IdentPrimeiroCicloProfissional) {
                EncarregadoEducacao ee = new EncarregadoEducacao(new InovarProfissionalDAL.DAL.MatriculaService().GetPKEncarregadoEducacao(new List<int>() { pedidoAtual.IdMatricula }).FirstOrDefault());
                destinatario = new MensagemAlunoAppDestinatario(ee.Email, ee.Tipo);
            }
            else {//secundario
                DTOEncEducacao ee = new InovarServices.EnsinoBasico.MatriculaService().DaDadosEncarregadoEducacaoPelaMatricula(pedidoAtual.IdMatricula);
                destinatario = new MensagemAlunoAppDestinatario(ee.Email, ee.Tipo);
            }
            var msg = new MensagemAlunoApp(
                    System.Guid.NewGuid().ToString(),
                    idAnoL,
                    this.pedidoAtual.IdAluno,
                    "Pedido de justificação de faltas apresentado no Inovar Consulta",
                    "",
                    "",
                    System.DateTime.Now,
                    app,
                    pedidoAtual.IdTurma,
                    oEmissor,
                    destinatario,
                    false
                );
            // For example, 3 absences with 1 refused give "parcialmente aceite" and 3 of 3 refused
            // give "não aceite". No refusals, including an empty list, leave "aceite".
            string accept = "aceite";
            if (faltas.Any(x => x.IdMotivoPosProcessamento == NAOACEITAR_KEY)) {
                int nNaoAceites = faltas.Count(x => x.IdMotivoPosProcessamento == NAOACEITAR_KEY);
                accept = faltas.Count() == nNaoAceites ? "não aceite" : "parcialmente aceite";
            }
            msg.Mensagem = "O pedido de justificação de faltas, submetido a {0}, com o motivo '{1}' e relativo ao aluno {2}, foi analisado e {3} pelo diretor de turma.".FormatWith(
                pedidoAtual.Data.To_ddmmyyyy_ZeroPadded(),
                pedidoAtual.MotivoEE,
                pedidoAtual.NomeAluno,
                accept
                );
            // Each listed absence is one line giving its date, weekday name, start and end time,
            // and discipline.
            if (faltas.Any(x => x.IdMotivoPosProcessamento != NAOACEITAR_KEY)) {
                var falsOk = faltas.FindAll(x => x.IdMotivoPosProcessamento != NAOACEITAR_KEY);
                msg.Mensagem += Environment.NewLine + Environment.NewLine + "Foram justificadas as faltas:";
                falsOk.ForEach(x => {
                    msg.Mensagem += Environment.NewLine + x.Dia.To_ddmmyyyy_ZeroPadded() + ", " + this.GetDayOfWeek(x.Dia) + ", " + x.HoraInicio + " - " + x.HoraFim + ", " + x.Disciplina;
                });
            }
            // Refused absences get their own block after the justified ones.
            if (faltas.Any(x => x.IdMotivoPosProcessamento == NAOACEITAR_KEY)) {
                var falsNOk = faltas.FindAll(x => x.IdMotivoPosProcessamento == NAOACEITAR_KEY);
                msg.Mensagem += Environment.NewLine + Environment.NewLine + "Não foram justificadas as faltas:";
                falsNOk.ForEach(x => {
                    msg.Mensagem += Environment.NewLine + x.Dia.To_ddmmyyyy_ZeroPadded() + ", " + this.GetDayOfWeek(x.Dia) + ", " + x.HoraInicio + " - " + x.HoraFim + ", " + x.Disciplina;
                });
            }
            // The reason text is appended whenever it is non-empty, whatever the outcome.
            if (!string.IsNullOrEmpty(razao)) {
                msg.Mensagem += Environment.NewLine + Environment.NewLine + "O indeferimento deve-se a:" + Environment.NewLine + razao;
            }
            // The message is saved last, after the request and the absences have been updated.
            MensagensAlunosService.SaveMensagem(msg, "", "", "");
        }

        /// <summary>
        /// Checks whether the id is among the currently loaded requests.
        /// </summary>
        public bool VerificaSePedidoCarregado(int idPedido) {
            return pedidos.Select(x => x.Id).Contains(idPedido);
        }

        /// <summary>
        /// Appends the request fetched by id without checking the list first. Calling
        /// VerificaSePedidoCarregado beforehand keeps a request from appearing twice, since
        /// SetSelectedPedido takes the first match.
        /// </summary>
        public void LoadPedidoEspecifico(int idPedido) {
            pedidos.Add(DAL.Service.GetById(idPedido));
        }

        /// <summary>
        /// Gives the Portuguese weekday name used in the message lines; every DayOfWeek value has
        /// its own case.
        /// </summary>
        private string GetDayOfWeek(System.DateTime d) {
            if (d.DayOfWeek == System.DayOfWeek.Monday) {
                return "segunda-feira";
            }
            if (d.DayOfWeek == System.DayOfWeek.Tuesday) {
                return "terça-feira";
            }
            if (d.DayOfWeek == System.DayOfWeek.Wednesday) {
                return "quarta-feira";
            }
            if (d.DayOfWeek == System.DayOfWeek.Thursday) {
                return "quinta-feira";
            }
            if (d.DayOfWeek == System.DayOfWeek.Friday) {
                return "sexta-feira";
            }
            if (d.DayOfWeek == System.DayOfWeek.Saturday) {
                return "sabado";
            }
            if (d.DayOfWeek == System.DayOfWeek.Sunday) {
                return "domingo";
            }
            return "";
        }

}



}
