/*
 * Calls Service the way the guardians' app does, each test on a fresh copy of the example
 * database, and checks the results through Service itself and through raw SQL. Submitting a new
 * request is expected to store it with its absences and attachment ids. It is also expected to
 * leave one JSON-carrying message for the class director's user. Other tests cover updating an
 * existing request, the attachment round trip through FilesService, and the enrolment history per
 * application. Lookup by id and state changes that write only the state are tested as well.
 */
using InovarDal;
using InovarDal.IdentOrmModel;
using InovarMais.Core.Shared;
using InovarServices.GLOBAL_;
using PedidosJustificacaoFaltas.DAL;
using PedidosJustificacaoFaltas.DTOs;
using ServiceStack;
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;
using Ficheiro = InovarServices.DALDTOs.Ficheiro;

namespace Tests
{
    /// <summary>The calls the guardians' app makes on Service, on the example's data.</summary>
    public class ServiceTests : DatabaseTest
    {
        /// <summary>
        /// A new pending request for student 2 of class 1, with one absence and attachment 7. Its
        /// Id stays 0, so saving it inserts a row.
        /// </summary>
        private static PedidoJustificaoFaltas NovoPedido() => new PedidoJustificaoFaltas
        {
            IdAluno = 2, IdMatricula = 2, IdTurma = 1, Aplicacao = (int)AppItem.EnsinoSecundario,
            Data = new DateTime(2026, 11, 10, 9, 0, 0), MotivoEE = "Esteve com febre.", Estado = (int)EstadoPedido.Pendente,
            IdsAnexos = new List<int> { 7 },
            Faltas = new List<PedidoJustificaoFaltas_Falta>
            {
                new PedidoJustificaoFaltas_Falta { Dia = new DateTime(2026, 11, 9), HoraInicio = "10:25", HoraFim = "11:15", IdDisciplina = 2 }
            }
        };

        /// <summary>
        /// COUNT(*) comes back from SQLite as a long.
        /// </summary>
        private static long Mensagens() => (long)Sql.Scalar("SELECT COUNT(*) FROM Mensagem");

        [Fact]
        public void SubmittingARequestStoresItAndMessagesTheClassDirector()
        {
            // The returned request is expected to carry its new Id and its absences' Ids, which
            // the assertions below compare with the stored copy.
            PedidoJustificaoFaltas pedido = Service.SavePedido(NovoPedido(), "encarregado");

            PedidoJustificaoFaltas guardado = Service.GetById(pedido.Id);
            Assert.Equal("Esteve com febre.", guardado.MotivoEE);
            Assert.Equal(new[] { 7 }, guardado.IdsAnexos);
            Assert.Equal(pedido.Faltas[0].Id, guardado.Faltas.Single().Id);
            Assert.Equal("Matemática A", guardado.Faltas[0].Disciplina);

            Assert.Equal(1L, Mensagens());
            // The director's message goes to user 100, and the subject is the one Service exposes
            // in AssuntoMensagemDT.
            Assert.Equal(100L, Sql.Scalar("SELECT IdUtilizador FROM Mensagem"));
            Assert.Equal(Service.AssuntoMensagemDT, Sql.Scalar("SELECT Assunto FROM Mensagem"));
            Assert.StartsWith("A 10/11/2026 foi submetido um pedido de justificação de faltas relativo ao aluno Bruno Lima.\r\n"
                + "A justificação apresentada foi: Esteve com febre.", (string)Sql.Scalar("SELECT Texto FROM Mensagem"));
            // Dados holds the request as JSON, which is read back to check its Id and its
            // absence's start time.
            PedidoJustificaoFaltas dados = ((string)Sql.Scalar("SELECT Dados FROM Mensagem")).FromJson<PedidoJustificaoFaltas>();
            Assert.Equal(pedido.Id, dados.Id);
            Assert.Equal("10:25", dados.Faltas.Single().HoraInicio);
        }

        [Fact]
        public void SavingAnExistingRequestOrOneOfAClassWithoutDirectorUserSendsNothing()
        {
            PedidoJustificaoFaltas existente = Service.GetById(2);
            existente.MotivoEE = "Consulta no dentista, com declaração.";
            // Saving request 2 again must update its motive without adding a second absence or
            // sending a message.
            Service.SavePedido(existente, "encarregado");
            Assert.Equal("Consulta no dentista, com declaração.", Service.GetById(2).MotivoEE);
            Assert.Single(Service.GetById(2).Faltas);

            // With no users left, the class has no director user. A new request is still stored,
            // but no message is expected.
            Sql.Execute("DELETE FROM Utilizador");
            PedidoJustificaoFaltas semDT = Service.SavePedido(NovoPedido(), "encarregado");
            Assert.NotNull(Service.GetById(semDT.Id));
            Assert.Equal(0L, Mensagens());
        }

        [Fact]
        public void StoredAttachmentsComeBackWithTheirNameAndContent()
        {
            byte[] conteudo = { 37, 80, 68, 70, 0, 1 };
            // The content bytes are compared as they are, byte for byte, after the round trip
            // through FilesService.
            Service.SaveAnexos(new List<Ficheiro> { new Ficheiro { ID = 42, Nome = "declaracao.pdf", File = conteudo } }, "encarregado");

            Ficheiro ficheiro = FilesService.GetFile(42);
            Assert.Equal("declaracao.pdf", ficheiro.Nome);
            Assert.Equal(conteudo, ficheiro.File);
        }

        [Theory]
        [InlineData(AppItem.EnsinoSecundario, new[] { 1, 3 }, new[] { "Português", "Matemática A", "Clube de Robótica" })]
        [InlineData(AppItem.EnsinoProfissional, new[] { 1 }, new[] { "Português", "Matemática A", null })]
        [InlineData(AppItem.IdentPrimeiroCicloProfissional, new[] { 1 }, new[] { "guardado", "guardado", "guardado" })]
        public void HistoryOfAnEnrolmentNamesItsAbsencesByApplication(AppItem app, int[] pedidos, string[] nomes)
        {
            // Every stored absence name becomes "guardado", so the assertions can tell names read
            // from storage apart from names looked up again.
            Sql.Execute("UPDATE PedidoJustificaoFaltas_Falta SET Disciplina = @p0", "guardado");
            // Only request 1's application is changed. For EnsinoSecundario request 3 is also
            // expected; for the other two applications only request 1 is.
            Sql.Execute("UPDATE PedidoJustificaoFaltas SET Aplicacao = @p0 WHERE Id = @p1", (int)app, 1);

            List<PedidoJustificaoFaltas> historico = Service.GetHistoricoMatricula(1, app);

            Assert.Equal(pedidos, historico.Select(p => p.Id).OrderBy(id => id));
            // EnsinoSecundario looks up subject and activity names. EnsinoProfissional finds the
            // subjects but gives null for the activity. IdentPrimeiroCicloProfissional keeps the
            // stored names.
            Assert.Equal(nomes, historico.Single(p => p.Id == 1).Faltas.Select(f => f.Disciplina));
        }

        [Fact]
        public void GetByIdGivesTheRequestWithItsNamesOrNull()
        {
            PedidoJustificaoFaltas pedido = Service.GetById(1);

            Assert.Equal("Ana Sousa", pedido.NomeAluno);
            Assert.Equal(new[] { "Português", "Matemática A", "Clube de Robótica" }, pedido.Faltas.Select(f => f.Disciplina));
            // An id with no request gives null rather than an exception.
            Assert.Null(Service.GetById(999));
        }

        [Fact]
        public void ChangingTheStateWritesOnlyThatRequestsState()
        {
            Service.AlterarEstadoPedido(1, EstadoPedido.Processado);
            // Changing the state of an unknown id must neither throw nor touch any other request.
            Service.AlterarEstadoPedido(999, EstadoPedido.Processado);

            PedidoJustificaoFaltas pedido = Service.GetById(1);
            Assert.Equal((int)EstadoPedido.Processado, pedido.Estado);
            // The motive and attachment ids must survive the state change, because only the Estado
            // column is written.
            Assert.Equal("A Ana esteve doente, com febre.", pedido.MotivoEE);
            Assert.Equal(new[] { 1 }, pedido.IdsAnexos);
            Assert.Equal((int)EstadoPedido.Pendente, Service.GetById(2).Estado);
        }
    }
}
