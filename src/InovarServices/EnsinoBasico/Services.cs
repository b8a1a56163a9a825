using InovarDal;
using InovarMais.Core.Shared;
using InovarServices.DALDTOs;
using System;
using System.Linq;

namespace InovarServices.EnsinoBasico
{
    public class AlunoService
    {
        public string ListarNomeAluno(int idAluno)
        {
            return (string)Sql.Scalar("SELECT Nome FROM Aluno WHERE Id = @p0", idAluno);
        }
    }

    public class CurriculosService
    {
        /// <summary>The subject's name, whatever the curriculum (<paramref name="idCurriculo"/> 0).</summary>
        public string Get_NomeDisciplina(int idDisciplina, int idCurriculo)
        {
            return (string)Sql.Scalar("SELECT Nome FROM Disciplina WHERE Id = @p0", idDisciplina);
        }
    }

    public class MatriculaService
    {
        /// <summary>The contact of the enrolment's guardian; null when there is none.</summary>
        public DTOEncEducacao DaDadosEncarregadoEducacaoPelaMatricula(int idMatricula)
        {
            return Sql.Rows("SELECT e.Email, e.Tipo FROM Matricula m JOIN EncarregadoEducacao e ON e.Id = m.IdEncarregadoEducacao WHERE m.Id = @p0", idMatricula)
                .Select(r => new DTOEncEducacao { Email = (string)r[0], Tipo = (string)r[1] }).FirstOrDefault();
        }
    }

    public class FaltasServiceNovoLayout
    {
        /// <summary>Marks the enrolment's absence in that subject, day and time justified with the motive (0: accepted without motive).</summary>
        public void JustificaFalta(int idMatricula, int idDisciplina, DateTime dia, string horaInicio, string horaFim, AppItem app,
            string user, string ip, int motivo, string grupoApoio, int idAtividadeProf, int idTurma)
        {
            Sql.Execute("UPDATE Falta SET Justificada = 1, IdMotivo = @p0 WHERE IdMatricula = @p1 AND IdDisciplina = @p2 AND date(Dia) = @p3 AND HoraInicio = @p4 AND HoraFim = @p5",
                motivo, idMatricula, idDisciplina, dia.ToString("yyyy-MM-dd"), horaInicio, horaFim);
        }
    }
}
