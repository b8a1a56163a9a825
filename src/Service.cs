/*
 * Reads, saves and changes the state of absence-justification requests and their absence rows
 * through OrmLite connections from IdentDataConnection. On reads, each absence gets a readable
 * name chosen by the request's application. Extra-activity or curriculum names are used for
 * EnsinoSecundario, and course names for EnsinoProfissional. Saving a new request also sends an
 * in-app message to the class director, when one can be resolved. Attachments and state changes
 * are written separately from the request itself.
 */
using InovarDal;
using InovarDal.DALIMAGENS;
using InovarDal.IdentOrmModel;
using InovarMais.Core.Extensions;
using InovarMais.Core.Shared;
using InovarServices.DALDTOs;
using InovarServices.EnsinoBasico;
using InovarServices.GLOBAL_;
using InovarServices.GLOBAL_.Mensagens;
using PedidosJustificacaoFaltas.DTOs;
using ServiceStack;
using ServiceStack.OrmLite;
using ServiceStack.Text;
using SubSonic;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using galnevex.Services.AtividadesExtra.Services;


namespace PedidosJustificacaoFaltas.DAL
{
    public class Service
    {
        /// <summary>
        /// Subject line of the message that SavePedido sends to the class director.
        /// </summary>
        public const string AssuntoMensagemDT = "Pedido de justificação de faltas apresentado no Inovar Consulta";

        /// <summary>
        /// Returns every request for the enrollment in the given application, each with its
        /// absences loaded and named, but with NomeAluno left unset, unlike GetById.
        /// </summary>
        public static List<PedidoJustificaoFaltas> GetHistoricoMatricula(int idMatricula, AppItem app)
        {
            using (IDbConnection db = IdentDataConnection.DBFactory.OpenDbConnection())
            {
                // The Aplicacao column holds the enum's integer value, so the filter compares
                // against the cast.
                var appInt = ((int)app);
                var res = db.Select<PedidoJustificaoFaltas>( x => x.IdMatricula == idMatricula && x.Aplicacao == appInt );
                res.ForEach(f =>
                {
                    // One extra query per request. Requests from other applications keep their
                    // absences with Disciplina unset.
                    f.Faltas = db.Select <PedidoJustificaoFaltas_Falta>(x => x.IdPedido == f.Id);
                    if (f.Aplicacao == ((int)AppItem.EnsinoSecundario))
                    {
                        foreach (PedidoJustificaoFaltas_Falta falta in f.Faltas)
                        {
                            // An absence tied to an extra activity takes that activity's name.
                            // Otherwise, for example with IdAtividadeExtra 0, the curriculum
                            // subject name for IdDisciplina is used.
                            if (falta.IdAtividadeExtra > 0)
                            {
                                falta.Disciplina= AtividadeService.GetNomeAtividade(falta.IdAtividadeExtra);
                            }
                            else
                            {
                                falta.Disciplina = new CurriculosService().Get_NomeDisciplina(falta.IdDisciplina, 0);

                           }
                           
                        }
                    }
                    if (f.Aplicacao == ((int)AppItem.EnsinoProfissional))
                    {
                        f.Faltas.ForEach(x => x.Disciplina = new InovarProfissionalDAL.DAL.CursoService().GetNomeDisciplina(x.IdDisciplina));
                    }
                });


                return res;
            }
        }

        /// <summary>
        /// Returns null when no request has this id. Otherwise it returns the request with its
        /// absences named as in GetHistoricoMatricula, plus the student's name.
        /// </summary>
        public static PedidoJustificaoFaltas GetById(int idPedido)
        {
            using (IDbConnection db = IdentDataConnection.DBFactory.OpenDbConnection())
            {
                PedidoJustificaoFaltas f;
                f = db.FirstOrDefault<PedidoJustificaoFaltas>(x => x.Id == idPedido);
                if (f == null) return null;
                f.Faltas = db.Select<PedidoJustificaoFaltas_Falta>(x => x.IdPedido == idPedido);
                if (f.Aplicacao == ((int)AppItem.EnsinoSecundario))
                {
                    foreach (PedidoJustificaoFaltas_Falta falta in f.Faltas)
                    {
                        if (falta.IdAtividadeExtra > 0)
                        {
                            falta.Disciplina = AtividadeService.GetNomeAtividade(falta.IdAtividadeExtra);
                        }
                        else
                        {
                            falta.Disciplina = new CurriculosService().Get_NomeDisciplina(falta.IdDisciplina, 0);

                        }

                    }
                }
                if (f.Aplicacao == ((int)AppItem.EnsinoProfissional))
                {
                    f.Faltas.ForEach(x => x.Disciplina = new InovarProfissionalDAL.DAL.CursoService().GetNomeDisciplina(x.IdDisciplina));
                }

                // Only Item1, the name, is kept from the name-and-birth-date tuple.
                f.NomeAluno = new InovarServices.GLOBAL_.AlunoService().DaNomeEDataNascimentoAluno(f.IdAluno).Item1;
                return f;

            }
        }

        /// <summary>
        /// The filter query only supplies ids. Each match is then reloaded through GetById, which
        /// costs further queries per request.
        /// </summary>
        public static List<PedidoJustificaoFaltas> GetPedidos(int idTurma, int aplicacao, int estado)
        {
            using (IDbConnection db = IdentDataConnection.DBFactory.OpenDbConnection())
            {
                // Each request is filled as GetById fills one: its absences named, and the student's name.
                return db.Select<PedidoJustificaoFaltas>(x => x.IdTurma == idTurma && x.Aplicacao == aplicacao && x.Estado == estado)
                    .Select(x => GetById(x.Id)).ToList();
            }
        }

        /// <summary>
        /// Saves the request and then its absences. Only when the request arrived with Id 0 does it
        /// go on to notify the class director.
        /// </summary>
        public static PedidoJustificaoFaltas SavePedido(PedidoJustificaoFaltas pedido, string userAndIp)
        {

            // Read before saving, so it records whether the request was new on entry.
            bool save = pedido.Id == 0;

            using (IDbConnection db = IdentDataConnection.DBFactory.OpenDbConnection())
            {
                db.Save(pedido, userAndIp);

                pedido.Faltas.ForEach(f =>
                {
                    // Each absence is linked to the request's Id as it stands after the request
                    // was saved.
                    f.IdPedido = pedido.Id;
                    db.Save(f, userAndIp);
                });
                // Existing requests are only updated and trigger no message.
                if (!save) return pedido;


                

                // The director of the request's class is looked up for its application and mapped
                // to a user id. A result of 0 means there is no recipient, so the request is
                // returned without a message.
                int idUtilizadorDT = UtilizadoresService.GetIdUtilizador(InovarServices.GLOBAL_.TurmaService.GetIdDirectorTurma((AppItem)pedido.Aplicacao, pedido.IdTurma));
                if (idUtilizadorDT == 0) return pedido;

                //enviar popup p/ dt
                string nomeAluno = new InovarServices.EnsinoBasico.AlunoService().ListarNomeAluno(pedido.IdAluno);
                // The body gives the request date, student name and the reason given, and the
                // whole request is attached as JSON.
                new MensagensService().EnviaMensagemByInovar(new List<int> { idUtilizadorDT }, AssuntoMensagemDT,
                $"A {Dates.To_ddmmyyyy_ZeroPadded(pedido.Data)} foi submetido um pedido de justificação de faltas relativo ao aluno {nomeAluno}.\r\n" +
                $"A justificação apresentada foi: {pedido.MotivoEE}\r\n\r\n\r\n" +
                $"Caso tenham sido remetidos comprovativos, os mesmos constam em anexo.\r\n" +
                $"Clicar em 'Justificar faltas' fará aparecer a lista de faltas associadas ao pedido.\r\n\r\n" +
                $"Para indeferir o pedido, deve selecionar-se 'Não aceitar' como motivo e preencher a respetiva razão.",
                pedido.ToJson(), null);


                return pedido;
            }
        }

        /// <summary>
        /// Copies each attachment DTO into a Ficheiro entity, keeping its ID, and saves the
        /// entities one by one.
        /// </summary>
        public static void SaveAnexos(List<InovarServices.DALDTOs.Ficheiro> anexos,string userAndIp)
        {
            foreach(InovarServices.DALDTOs.Ficheiro f in anexos)
            {
                new InovarDal.DALIMAGENS.Ficheiro
                {
                    FicheiroX = f.File,
                    Nome = f.Nome,
                    Id = f.ID
                }.Save();
            }
        }

        /// <summary>
        /// Updates only the Estado column of the row with this id. The other fields of the new
        /// object are never written.
        /// </summary>
        public static void AlterarEstadoPedido(int idPedido, EstadoPedido estado)
        {
            PedidoJustificaoFaltas pedido = new PedidoJustificaoFaltas();
            pedido.Estado = (int)estado;
            IdentDataConnection.UpdateOnly<PedidoJustificaoFaltas, int>(pedido, p => p.Estado, p => p.Id == idPedido);
        }

        /// <summary>
        /// Plain data holder for one absence: its day, start and end times, subject, support group,
        /// activity id, status and reason.
        /// </summary>
        public class Falta
        {
            /// <summary>
            /// An unset estado reads as semPedido, the first member.
            /// </summary>
            public enum status { semPedido, rejeitado, pendente };

            public DateTime dia { get; set; }
            public string inicio { get; set; }
            public string fim { get; set; }
            public int idDisciplina { get; set; }

            public status estado { get; set; }
            public string motivo { get; set; }

            public string grupoApoio { get; set; }
            public int idAtividadeProf { get; set; }
        }


        /// <summary>
        /// Returns GrupoApoio when IdAtividadeProf is non-zero or GrupoApoio is non-empty. For
        /// example, with IdAtividadeProf 0 and GrupoApoio empty, Disciplina is returned.
        /// </summary>
        public static string GetNomeDisciplinaApoioAtividade(PedidoJustificaoFaltas_Falta pedidoJustificacaoFalta)
        {
            return (pedidoJustificacaoFalta.IdAtividadeProf != 0 || !String.IsNullOrEmpty(pedidoJustificacaoFalta.GrupoApoio)) ? pedidoJustificacaoFalta.GrupoApoio
               : pedidoJustificacaoFalta.Disciplina;
        }


    }
}
