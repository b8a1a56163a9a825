-- The example's school: class 1 of the secondary application (0), whose director, teacher 10, is user 100.
INSERT INTO Turma VALUES (1, 0, 2026, 10);
INSERT INTO Utilizador VALUES (100, 10);
INSERT INTO EncarregadoEducacao VALUES (1, 'rosa.sousa@example.com', 'Mãe'), (2, 'jorge.lima@example.com', 'Pai');
INSERT INTO Aluno VALUES (1, 'Ana Sousa', '2010-04-12'), (2, 'Bruno Lima', '2010-09-30');
INSERT INTO Matricula VALUES (1, 1, 1, 1), (2, 2, 1, 2);
INSERT INTO Disciplina VALUES (1, 'Português'), (2, 'Matemática A');
INSERT INTO AtividadeExtra VALUES (1, 'Clube de Robótica');
INSERT INTO MotivoJustificacao VALUES (1, 'Doença', 1), (2, 'Consulta médica', 1), (3, 'Atividade desportiva federada', 0);
INSERT INTO Falta (Id, IdAluno, IdMatricula, IdDisciplina, IdAtividadeExtra, Dia, HoraInicio, HoraFim) VALUES
    (1, 1, 1, 1, 0, '2026-11-02', '08:15', '09:05'),
    (2, 1, 1, 2, 0, '2026-11-02', '09:15', '10:05'),
    (3, 1, 0, 0, 1, '2026-11-02', '16:30', '18:00'),
    (4, 2, 2, 2, 0, '2026-10-30', '10:25', '11:15'),
    (5, 1, 1, 1, 0, '2026-10-14', '08:15', '09:05');
INSERT INTO Ficheiro VALUES (1, 'atestado.txt', CAST('Atestado médico: Ana Sousa esteve doente a 02/11/2026.' AS BLOB));
-- Two pending requests (state 2), the first with an attachment, and one processed request (state 1).
INSERT INTO PedidoJustificaoFaltas VALUES
    (1, 1, 1, 1, 0, '2026-11-03 19:20:00', 'A Ana esteve doente, com febre.', NULL, 2, '[1]'),
    (2, 2, 2, 1, 0, '2026-10-31 08:40:00', 'Consulta no dentista.', NULL, 2, NULL),
    (3, 1, 1, 1, 0, '2026-10-15 21:00:00', 'Ficou a dormir.', 'Motivo não atendível.', 1, NULL);
INSERT INTO PedidoJustificaoFaltas_Falta VALUES
    (1, 1, '2026-11-02', '08:15', '09:05', 1, 'Português', 0, 0, NULL, 0),
    (2, 1, '2026-11-02', '09:15', '10:05', 2, 'Matemática A', 0, 0, NULL, 0),
    (3, 1, '2026-11-02', '16:30', '18:00', 0, 'Clube de Robótica', 1, 0, NULL, 0),
    (4, 2, '2026-10-30', '10:25', '11:15', 2, 'Matemática A', 0, 0, NULL, 0),
    (5, 3, '2026-10-14', '08:15', '09:05', 1, 'Português', 0, 0, NULL, 99999);
