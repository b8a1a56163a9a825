-- The tables the screen and Service read and write (SQLite). A stored class's table bears its name,
-- and its columns the names of its properties.
CREATE TABLE PedidoJustificaoFaltas (Id INTEGER PRIMARY KEY, IdAluno INTEGER, IdMatricula INTEGER, IdTurma INTEGER,
    Aplicacao INTEGER, Data DATETIME, MotivoEE TEXT, RazaoDT TEXT, Estado INTEGER, IdsAnexos TEXT);
CREATE TABLE PedidoJustificaoFaltas_Falta (Id INTEGER PRIMARY KEY, IdPedido INTEGER, Dia DATETIME, HoraInicio TEXT,
    HoraFim TEXT, IdDisciplina INTEGER, Disciplina TEXT, IdAtividadeExtra INTEGER, IdAtividadeProf INTEGER,
    GrupoApoio TEXT, IdMotivoPosProcessamento INTEGER);
CREATE TABLE Ficheiro (Id INTEGER PRIMARY KEY, Nome TEXT, FicheiroX BLOB);
CREATE TABLE Aluno (Id INTEGER PRIMARY KEY, Nome TEXT, DataNascimento DATETIME);
CREATE TABLE EncarregadoEducacao (Id INTEGER PRIMARY KEY, Email TEXT, Tipo TEXT);
CREATE TABLE Matricula (Id INTEGER PRIMARY KEY, IdAluno INTEGER, IdTurma INTEGER, IdEncarregadoEducacao INTEGER);
CREATE TABLE Turma (Id INTEGER, Aplicacao INTEGER, IdAnoLetivo INTEGER, IdDirectorTurma INTEGER, PRIMARY KEY (Id, Aplicacao));
CREATE TABLE Utilizador (Id INTEGER PRIMARY KEY, IdProfessor INTEGER);
CREATE TABLE Disciplina (Id INTEGER PRIMARY KEY, Nome TEXT);
CREATE TABLE AtividadeExtra (Id INTEGER PRIMARY KEY, Nome TEXT);
CREATE TABLE MotivoJustificacao (Id INTEGER PRIMARY KEY, Motivo TEXT, Activo INTEGER);
-- A student's absences: in a subject of the enrolment, or in an extra activity of the student.
CREATE TABLE Falta (Id INTEGER PRIMARY KEY, IdAluno INTEGER, IdMatricula INTEGER, IdDisciplina INTEGER,
    IdAtividadeExtra INTEGER, Dia DATETIME, HoraInicio TEXT, HoraFim TEXT, Justificada INTEGER DEFAULT 0, IdMotivo INTEGER);
-- Internal messages to the school's users, and messages for the student app.
CREATE TABLE Mensagem (Id INTEGER PRIMARY KEY, IdUtilizador INTEGER, Assunto TEXT, Texto TEXT, Dados TEXT);
CREATE TABLE MensagemAlunoApp (Id INTEGER PRIMARY KEY, Guid TEXT, IdAnoLetivo INTEGER, IdAluno INTEGER, Assunto TEXT,
    Mensagem TEXT, Link TEXT, Data DATETIME, Aplicacao INTEGER, IdTurma INTEGER, IdUtilizadorEmissor INTEGER,
    NomeEmissor TEXT, IdProfessorEmissor INTEGER, EmailEmissor TEXT, EmailDestinatario TEXT, TipoDestinatario TEXT, Lida INTEGER);
