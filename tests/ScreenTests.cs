/*
 * Drives the director's justification screen the way a user would. Each test gets a fresh database
 * from DatabaseTest, opens the screen through Program.Show, and reads its private controls by
 * reflection. It then acts by setting combo values, grid cells and text, or by clicking buttons.
 * Results are checked on the controls, in the captured console output and in the database through
 * Sql. Tratar skips the screen and calls the view model directly, so the outcome rules can be
 * checked without the UI.
 */
using Example;
using Gizmox.WebGUI.Common.Resources;
using Gizmox.WebGUI.Forms;
using InovarDal;
using InovarDal.IdentOrmModel;
using InovarMais.Core.Shared;
using PedidosJustificacaoFaltas;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;

namespace Tests
{
    /// <summary>The director's jobs on the screen, hosted as the example hosts it, on the example's data.</summary>
    public class ScreenTests : DatabaseTest
    {
        /// <summary>
        /// Doenca is the first active motive in the example data. Aceitar and NaoAceitar are the
        /// values the tests put in a row's motive cell for a plain acceptance and for a refusal.
        /// </summary>
        private const int Doenca = 1, Aceitar = 88888, NaoAceitar = 99999;
        /// <summary>
        /// Open sets this field, and Get reads from it, so every test must call Open before
        /// touching a control.
        /// </summary>
        private TratarPedidosJustificacao screen;

        /// <summary>
        /// Opens as user 1 for EnsinoSecundario. Passing a request id opens the screen directly on
        /// that request, as the processed-request test does with 3.
        /// </summary>
        private void Open(int? idPedido = null) => screen = Program.Show(1, AppItem.EnsinoSecundario, idPedido);

        /// <summary>
        /// Reads a private instance field by its name. A misspelled name makes GetField return
        /// null, so the test fails with a NullReferenceException rather than an assertion.
        /// </summary>
        private T Get<T>(string name) =>
            (T)typeof(TratarPedidosJustificacao).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(screen);

        /// <summary>
        /// The combo and grid-column data sources are DataTables with "Key" and "Value" columns;
        /// this reads one of those columns in row order.
        /// </summary>
        private static List<object> Column(object dataSource, string column) =>
            ((DataTable)dataSource).Rows.Cast<DataRow>().Select(r => r[column]).ToList();

        /// <summary>
        /// Re-reads the grid on every access, so after a different request is chosen it reflects
        /// the reloaded rows.
        /// </summary>
        private List<DataGridViewRow> Rows => Get<DataGridView>("DGFalta").Rows;

        /// <summary>Chooses request 1 and sets its absences' motives, as a user does in the grid.</summary>
        private void Choose(params int[] motivos)
        {
            // Choosing request 1 fills the grid with its absences. Motives are then written to the
            // first rows in order, in cell 2, the motive column. Choose() with no arguments only
            // selects the request.
            Get<ComboBox>("cmbPedidos").SelectedValue = 1;
            for (int i = 0; i < motivos.Length; i++) Rows[i].Cells[2].Value = motivos[i];
        }

        /// <summary>Each absence's "Justificada IdMotivo", in the order of their ids.</summary>
        private static object Justificacoes() =>
            Sql.Scalar("SELECT group_concat(j, '|') FROM (SELECT Justificada || ' ' || ifnull(IdMotivo, '') AS j FROM Falta ORDER BY Id)");

        /// <summary>Treats the request through the view model, each absence with its motive.</summary>
        private static void Tratar(int idPedido, AppItem app, params int[] motivos)
        {
            // Builds the view model with user 1, the given application and the same "dt" and
            // address strings the screen test passes to Populate.
            TratarPedidosJustificacaoVM vm = new TratarPedidosJustificacaoVM(1, app, "dt", "127.0.0.1");
            vm.SetSelectedPedido(idPedido);
            List<PedidoJustificaoFaltas_Falta> faltas = vm.GetSelectedPedido().Faltas;
            // Only the first motivos.Length absences get a motive; the rest keep whatever they
            // loaded with.
            for (int i = 0; i < motivos.Length; i++) faltas[i].IdMotivoPosProcessamento = motivos[i];
            // Saves with an empty reason; the theories still expect the guardian's message to be
            // written when absences are refused.
            vm.UpdatePedido("", faltas);
        }

        /// <summary>
        /// SQLite integers come back as long, which is why callers compare with 1L and 2L.
        /// </summary>
        private static object Estado(int idPedido) => Sql.Scalar("SELECT Estado FROM PedidoJustificaoFaltas WHERE Id = @p0", idPedido);

        [Fact]
        public void OpeningForAClassListsItsPendingRequestsByDateAndTheActiveMotives()
        {
            string longo = new string('m', 60);
            // Adds a fourth, active motive whose 60-character text is the longest in the list.
            // Both motive drop-downs are then expected to be 360 wide.
            Sql.Execute("INSERT INTO MotivoJustificacao VALUES (@p0, @p1, @p2)", 4, longo, 1);
            Open();

            ComboBox pedidos = Get<ComboBox>("cmbPedidos");
            // Key 0 is the placeholder. Request 2 is listed before request 1, following the test's
            // order by date. Processed request 3 does not appear.
            Assert.Equal(new object[] { 0, 2, 1 }, Column(pedidos.DataSource, "Key"));
            List<object> textos = Column(pedidos.DataSource, "Value");
            Assert.Equal("<Selecionar pedido>", textos[0]);
            Assert.EndsWith("   Bruno Lima", (string)textos[1]);
            Assert.EndsWith("   Ana Sousa", (string)textos[2]);

            ComboBox motivos = Get<ComboBox>("cmbMotivo");
            // The expected order is a header, the active motives, a second header, and then the
            // two actions. The grid's motive column gets the same list.
            object[] esperados = { "<Motivos configurados>", "Doença", "Consulta médica", longo, "<Outras ações>", "Aceitar (sem motivo)", "Não aceitar (mantém-se a FI)" };
            Assert.Equal(esperados, Column(motivos.DataSource, "Value"));
            DataGridViewComboBoxColumn coluna = Get<DataGridViewComboBoxColumn>("dgtMotivo");
            Assert.Equal(esperados, Column(coluna.DataSource, "Value"));
            Assert.Equal(360, motivos.DropDownWidth);
            Assert.Equal(360, coluna.DropDownWidth);
        }

        [Fact]
        public void WithoutActiveMotivesTheMotiveListIsShort()
        {
            // Deactivating every motive changes the list: it gets another header and "Aceitar"
            // replaces "Aceitar (sem motivo)".
            Sql.Execute("UPDATE MotivoJustificacao SET Activo = @p0", 0);
            Open();

            Assert.Equal(new object[] { "<Selecionar motivo>", "Aceitar", "Não aceitar (mantém-se a FI)" }, Column(Get<ComboBox>("cmbMotivo").DataSource, "Value"));
        }

        [Fact]
        public void OpeningOnAProcessedRequestShowsItLockedAndReadOnly()
        {
            // Request 3 is processed, so the screen should come up locked on it, hide the
            // processed toggle and the save button, and make the grid read-only.
            Open(3);

            Assert.Equal(3, Get<ComboBox>("cmbPedidos").SelectedValue);
            Assert.False(Get<ComboBox>("cmbPedidos").Enabled);
            Assert.False(Get<CheckBox>("ckbMostrarProcessados").Visible);
            Assert.Equal("Motivo não atendível.", Get<TextBox>("txtRazao").Text);
            Assert.True(Get<Panel>("pnlRazao").Visible);
            Assert.False(Get<Button>("btGravar").Visible);
            Assert.True(Get<DataGridView>("DGFalta").ReadOnly);
            // The stored outcome of the request's single absence is shown as the refusal value.
            Assert.Equal(NaoAceitar, Rows.Single().Cells[2].Value);
        }

        [Fact]
        public void ChoosingARequestShowsItsMotiveAttachmentsAndAbsences()
        {
            // Adds a sixth absence, "Apoio a Matemática", to request 2. Switching to request 2
            // later must list it after Matemática A.
            Sql.Execute("INSERT INTO PedidoJustificaoFaltas_Falta VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10)",
                6, 2, "2026-10-30", "14:00", "14:50", 2, "", 0, 0, "Apoio a Matemática", 0);
            Open();

            Choose();
            Assert.Equal("A Ana esteve doente, com febre.", Get<TextBox>("txtMotivo").Text);
            Assert.True(Get<Button>("btAnexos").Visible);
            Assert.False(Get<Label>("lblAnexos").Visible);
            Assert.False(Get<Panel>("pnlRazao").Visible);
            Assert.True(Get<Button>("btGravar").Visible);
            Assert.False(Get<DataGridView>("DGFalta").ReadOnly);
            // The first row shows date and time, then the subject, then motive 0, meaning none
            // chosen yet.
            Assert.Equal(new[] { "02/11/2026 08:15", "Português", (object)0 }, Rows[0].Cells.Select(c => c.Value));
            Assert.Equal("Clube de Robótica", Rows[2].Cells[1].Value);

            // Switching to request 2 swaps the attachments button for the label, and reloads the
            // grid with that request's two absences.
            Get<ComboBox>("cmbPedidos").SelectedValue = 2;
            Assert.True(Get<Label>("lblAnexos").Visible);
            Assert.False(Get<Button>("btAnexos").Visible);
            Assert.Equal(new object[] { "Matemática A", "Apoio a Matemática" }, Rows.Select(r => r.Cells[1].Value));
        }

        [Fact]
        public void ChoosingAMotiveGivesItToEveryAbsenceAndMarksTheScreenEdited()
        {
            Open();
            Choose();

            // Setting the header combo copies the motive into every row and turns the save
            // button's template into the unsaved-changes alert.
            Get<ComboBox>("cmbMotivo").SelectedValue = Doenca;

            Assert.All(Rows, r => Assert.Equal(Doenca, r.Cells[2].Value));
            Assert.Equal("AlertGravarGrande", Get<Button>("btGravar").CustomTemplate);
        }

        [Fact]
        public void RefusingAnAbsenceShowsTheReasonPanel()
        {
            Open();
            // The reason panel shows while any row holds NaoAceitar, and hides once that row gets
            // another motive.
            Choose(Doenca, NaoAceitar);
            Assert.True(Get<Panel>("pnlRazao").Visible);

            Rows[1].Cells[2].Value = Doenca;
            Assert.False(Get<Panel>("pnlRazao").Visible);
        }

        [Fact]
        public void SavingStoresTheOutcomeJustifiesTheAcceptedAbsencesAndShowsTheRequestReadOnly()
        {
            Open();
            Choose(Doenca, Aceitar, NaoAceitar);
            Get<TextBox>("txtRazao").Text = "Sem comprovativo da atividade.";

            // The three absences get Doenca, Aceitar and NaoAceitar, and a refusal reason is
            // filled in, so the save passes both checks tested in the theory below.
            Get<Button>("btGravar").PerformClick();

            // After a successful save Estado is 1, while a refused save leaves it at 2.
            Assert.Equal(1L, Estado(1));
            Assert.Equal("Sem comprovativo da atividade.", Sql.Scalar("SELECT RazaoDT FROM PedidoJustificaoFaltas WHERE Id = @p0", 1));
            // Absences are listed by Id. Row 1 is justified with motive 1 (Doenca); row 2 is
            // justified with IdMotivo 0 (plain acceptance); row 3, refused, and rows 4 and 5, of
            // another request, stay unjustified with no motive.
            Assert.Equal("1 1|1 0|0 |0 |0 ", Justificacoes());
            // The guardian's message names the request date, motive and student. It then lists the
            // justified absences, the unjustified ones and the reason for refusal, with a blank
            // line between parts.
            Assert.Equal(string.Join(Environment.NewLine,
                "O pedido de justificação de faltas, submetido a 03/11/2026, com o motivo 'A Ana esteve doente, com febre.' e relativo ao aluno Ana Sousa, "
                + "foi analisado e parcialmente aceite pelo diretor de turma.", "",
                "Foram justificadas as faltas:",
                "02/11/2026, segunda-feira, 08:15 - 09:05, Português",
                "02/11/2026, segunda-feira, 09:15 - 10:05, Matemática A", "",
                "Não foram justificadas as faltas:",
                "02/11/2026, segunda-feira, 16:30 - 18:00, Clube de Robótica", "",
                "O indeferimento deve-se a:",
                "Sem comprovativo da atividade."), Sql.Scalar("SELECT Mensagem FROM MensagemAlunoApp"));
            Assert.False(Get<Button>("btGravar").Visible);
            Assert.True(Get<DataGridView>("DGFalta").ReadOnly);
        }

        [Theory]
        [InlineData(NaoAceitar, "Não preencheu a razão do indeferimento.")]
        [InlineData(0, "Para cada uma das faltas deve ser selecionado um motivo para a sua justificação.")]
        public void SavingIsRefusedWithoutAReasonForARefusalOrWithAnAbsenceWithoutMotive(int motivo, string aviso)
        {
            Open();
            // The first row gets either a refusal with an empty reason or no motive at all (0);
            // the other two get Doenca.
            Choose(motivo, Doenca, Doenca);

            Get<Button>("btGravar").PerformClick();

            // The screen's message boxes are written to the console, which the base class
            // redirects into Output.
            Assert.Contains("MessageBox: " + aviso, Output.ToString());
            // Neither refusal may change the request's state or queue a message for the guardian.
            Assert.Equal(2L, Estado(1));
            Assert.Equal(0L, Sql.Scalar("SELECT COUNT(*) FROM MensagemAlunoApp"));
        }

        [Fact]
        public void ShowingProcessedRequestsReloadsTheList()
        {
            Open();
            CheckBox processados = Get<CheckBox>("ckbMostrarProcessados");

            // Checking the box shows only processed requests (3) after the placeholder; unchecking
            // it brings back the pending list in date order.
            processados.Checked = true;
            Assert.Equal(new object[] { 0, 3 }, Column(Get<ComboBox>("cmbPedidos").DataSource, "Key"));
            processados.Checked = false;
            Assert.Equal(new object[] { 0, 2, 1 }, Column(Get<ComboBox>("cmbPedidos").DataSource, "Key"));
        }

        [Fact]
        public void DownloadingAttachmentsSendsEachFileWithItsNameAndContent()
        {
            // A fresh random folder keeps the downloaded file apart from other runs; it is deleted
            // at the end of the test.
            FileDownload.Folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Open();
            Choose();

            Get<Button>("btAnexos").PerformClick();

            Assert.Equal("Atestado médico: Ana Sousa esteve doente a 02/11/2026.", File.ReadAllText(Path.Combine(FileDownload.Folder, "atestado.txt")));
            Directory.Delete(FileDownload.Folder, true);
        }

        [Fact]
        public void AnEditInTheGridOrTheReasonWarnsOfUnsavedChangesUntilPopulate()
        {
            Open();
            Button gravar = Get<Button>("btGravar");
            Choose(Doenca);
            Assert.Equal("AlertGravarGrande", gravar.CustomTemplate);

            // Populate reloads the screen and resets the save button to its inactive template.
            screen.Populate(1, AppItem.EnsinoSecundario, "dt", "127.0.0.1");
            Assert.Equal("BtGravarGrandeInativo", gravar.CustomTemplate);

            // Re-selecting the request alone leaves the button inactive; editing only the refusal
            // reason is enough to bring the alert back.
            Choose();
            Get<TextBox>("txtRazao").Text = "Falta o atestado.";
            Assert.Equal("AlertGravarGrande", gravar.CustomTemplate);
        }
    
        [Theory]
        [InlineData(Doenca, Doenca, Doenca, "aceite")]
        [InlineData(Doenca, NaoAceitar, NaoAceitar, "parcialmente aceite")]
        [InlineData(NaoAceitar, NaoAceitar, NaoAceitar, "não aceite")]
        public void TheGuardiansMessageTellsTheOutcome(int motivo1, int motivo2, int motivo3, string resultado)
        {
            // All three accepted gives "aceite", a mix gives "parcialmente aceite", and all
            // refused gives "não aceite".
            Tratar(1, AppItem.EnsinoSecundario, motivo1, motivo2, motivo3);

            Assert.Contains("foi analisado e " + resultado + " pelo diretor de turma.", (string)Sql.Scalar("SELECT Mensagem FROM MensagemAlunoApp"));
        }

        [Fact]
        public void SubjectAbsencesAreJustifiedByEnrolmentAndActivityOnesByStudent()
        {
            // Adds an absence of enrolment 2, on the same day and hours as request 1's first
            // absence. The expected string shows this sixth absence left unjustified while the
            // request's three absences all get motive 2.
            Sql.Execute("INSERT INTO Falta (Id, IdAluno, IdMatricula, IdDisciplina, IdAtividadeExtra, Dia, HoraInicio, HoraFim) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7)",
                6, 2, 2, 1, 0, "2026-11-02", "08:15", "09:05");

            Tratar(1, AppItem.EnsinoSecundario, 2, 2, 2);

            Assert.Equal("1 2|1 2|1 2|0 |0 |0 ", Justificacoes());
        }

        [Theory]
        [InlineData(AppItem.EnsinoSecundario)]
        [InlineData(AppItem.IdentPrimeiroCicloProfissional)]
        public void TheGuardianIsLookedUpByApplication(AppItem app)
        {
            // INSERT OR IGNORE keeps the example's class 1 row if it already exists. For either
            // application the same guardian and recipient type are expected.
            Sql.Execute("INSERT OR IGNORE INTO Turma VALUES (@p0, @p1, @p2, @p3)", 1, (int)app, 2026, 10);
            Sql.Execute("UPDATE PedidoJustificaoFaltas SET Aplicacao = @p0 WHERE Id = @p1", (int)app, 2);

            Tratar(2, app, Doenca);

            Assert.Equal("jorge.lima@example.com Pai", Sql.Scalar("SELECT EmailDestinatario || ' ' || TipoDestinatario FROM MensagemAlunoApp"));
        }
    }
}
