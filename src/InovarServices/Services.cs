/*
 * Services for absence-justification motives, a class's school year and messages for the student
 * app, each a single statement through the shared Sql helper. A message is built as a
 * MensagemAlunoApp carrying a sender and a recipient part, then written as one row by
 * SaveMensagem, which spreads those parts over their own columns. AppItem values travel as ints,
 * matching the Aplicacao columns.
 */
using InovarDal;
using InovarMais.Core.Shared;
using InovarServices.DALDTOs;
using System;
using System.Collections.Generic;
using System.Linq;

namespace InovarServices
{
    public static class MotivoJustificacaoFaltasService
    {
        /// <summary>The configured motives; with <paramref name="apenasAtivos"/> false, the inactive ones too.</summary>
        public static List<DTOMotivoJustificacaoFalta> DaListaMotivos(bool apenasAtivos)
        {
            // The OR lets one query serve both cases: true binds 1, so "@p0 = 0" is false and only
            // rows with Activo = 1 pass; false binds 0 and every row passes. Rows come in Id
            // order.
            return Sql.Rows("SELECT Id, Motivo, Activo FROM MotivoJustificacao WHERE Activo = 1 OR @p0 = 0 ORDER BY Id", apenasAtivos ? 1 : 0)
                .Select(r => new DTOMotivoJustificacaoFalta { PK_Motivo = Convert.ToInt32(r[0]), Motivo = (string)r[1], Activo = Convert.ToBoolean(r[2]) })
                .ToList();
        }
    }

    public static class AnoLetivoService
    {
        public static int DaAnoLetivoDaTurma(int idTurma, AppItem app)
        {
            // Matches on both id and application, so a class id that exists only under another
            // AppItem finds no row.
            return Convert.ToInt32(Sql.Scalar("SELECT IdAnoLetivo FROM Turma WHERE Id = @p0 AND Aplicacao = @p1", idTurma, (int)app));
        }
    }

    public class MensagensAlunosService
    {
        /// <summary>Stores the message for the student app.</summary>
        public static void SaveMensagem(MensagemAlunoApp msg, string user, string ip, string origem)
        {
            // Sixteen placeholders bound in column order: App is cast to its int, and the sender's
            // four fields and the recipient's two are spread into their own columns. Emissor and
            // Destinatario must be set, because a null one throws while the arguments are
            // gathered, before anything is written.
            Sql.Execute("INSERT INTO MensagemAlunoApp (Guid, IdAnoLetivo, IdAluno, Assunto, Mensagem, Link, Data, Aplicacao, IdTurma, " +
                "IdUtilizadorEmissor, NomeEmissor, IdProfessorEmissor, EmailEmissor, EmailDestinatario, TipoDestinatario, Lida) " +
                "VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11, @p12, @p13, @p14, @p15)",
                msg.Guid, msg.IdAnoLetivo, msg.IdAluno, msg.Assunto, msg.Mensagem, msg.Link, msg.Data, (int)msg.App, msg.IdTurma,
                msg.Emissor.IdUtilizador, msg.Emissor.Nome, msg.Emissor.IdProfessor, msg.Emissor.Email,
                msg.Destinatario.Email, msg.Destinatario.Tipo, msg.Lida);
        }
    }

    /// <summary>A message for the student app.</summary>
    public class MensagemAlunoApp
    {
        public string Guid { get; }
        public int IdAnoLetivo { get; }
        public int IdAluno { get; }
        public string Assunto { get; }
        /// <summary>
        /// The only property that can change after construction, so the text can still be replaced
        /// before the message is saved.
        /// </summary>
        public string Mensagem { get; set; }
        public string Link { get; }
        public DateTime Data { get; }
        public AppItem App { get; }
        public int IdTurma { get; }
        public MensagemAlunoAppEmissor Emissor { get; }
        public MensagemAlunoAppDestinatario Destinatario { get; }
        public bool Lida { get; }

        /// <summary>
        /// Stores each argument as given, with no checks; a null sender or recipient only fails
        /// later, in SaveMensagem.
        /// </summary>
        public MensagemAlunoApp(string guid, int idAnoLetivo, int idAluno, string assunto, string mensagem, string link, DateTime data,
            AppItem app, int idTurma, MensagemAlunoAppEmissor emissor, MensagemAlunoAppDestinatario destinatario, bool lida)
        {
            Guid = guid;
            IdAnoLetivo = idAnoLetivo;
            IdAluno = idAluno;
            Assunto = assunto;
            Mensagem = mensagem;
            Link = link;
            Data = data;
            App = app;
            IdTurma = idTurma;
            Emissor = emissor;
            Destinatario = destinatario;
            Lida = lida;
        }
    }

    /// <summary>
    /// Sender part of a message; SaveMensagem writes its fields to the IdUtilizadorEmissor,
    /// NomeEmissor, IdProfessorEmissor and EmailEmissor columns.
    /// </summary>
    public class MensagemAlunoAppEmissor
    {
        public int IdUtilizador { get; }
        public string Nome { get; }
        public int IdProfessor { get; }
        public string Email { get; }

        public MensagemAlunoAppEmissor(int idUtilizador, string nome, int idProfessor, string email)
        {
            IdUtilizador = idUtilizador;
            Nome = nome;
            IdProfessor = idProfessor;
            Email = email;
        }
    }

    /// <summary>
    /// Recipient part of a message, saved as EmailDestinatario and TipoDestinatario.
    /// </summary>
    public class MensagemAlunoAppDestinatario
    {
        public string Email { get; }
        public string Tipo { get; }

        public MensagemAlunoAppDestinatario(string email, string tipo)
        {
            Email = email;
            Tipo = tipo;
        }
    }
}
